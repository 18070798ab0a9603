using System.Windows;

namespace Hybrid_Power
{
    /// <summary>
    /// The startup warning. It starts disabled, so that MainWindow's Window_Loaded shows it only
    /// once, after enabling it.
    /// </summary>
    public partial class MsgWindow : Window
    {
        public MsgWindow()
        {
            InitializeComponent();
        }

        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
