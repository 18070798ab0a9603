/*
 * Runs a single-instance window that polls a memory value and the system power state, and shows
 * the results in two scrolling charts, a text readout and a tray icon. Window_Loaded checks a
 * named mutex, builds the tray icon and both charts, seeds each chart with 60 points and starts a
 * 500 ms DispatcherTimer. Each tick reads a hex string through m_MemIO and may latch m_bHpStatus.
 * Every second tick refreshes the AC and battery state, appends a CPU sample and an on/off sample,
 * and then clears the latch. HPStatus swaps the on/off text, the tray icon and the window icon
 * only when the combined state changes.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

using System.Windows.Forms.DataVisualization.Charting;

namespace Hybrid_Power
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /*--- variable ---*/
        private const UInt32 MEMORY_START_ADDRESS_08C6 = 0xFC0008C6;
        private const UInt32 MEMORY_START_ADDRESS_0EC6 = 0xFC000EC6;
        /// <summary>
        /// This initial value is replaced with MEMORY_START_ADDRESS_08C6 in Window_Loaded before
        /// the timer starts, so every read uses that address.
        /// </summary>
        private UInt32 MEMORY_START_ADDRESS = 193 + 4;
        private const UInt32 MEMORY_READ_WRITE_LENGTH = 4;
        /// <summary>
        /// Created in Window_Loaded only after the single-instance check passes, and first used by
        /// the timer, so the tick handler never sees it null.
        /// </summary>
        private MemoryIO.MemoryAccess m_MemIO = null;
        /// <summary>
        /// ECRAM, sC6, iC6 and signbit are scratch values that each tick overwrites. They are
        /// fields only so that the tick handler can reuse them; all access happens on the
        /// dispatcher thread.
        /// </summary>
        private string ECRAM = "";
        private double value = 0;
        private string sC6 = "";
        private int iC6 = 0;
        private int signbit = 0;
        const string categoryName = "Processor";
        const string counterName = "% Processor Time";
        const string instanceName = "_Total";
        /// <summary>
        /// Reads total CPU time for all processors. Its first NextValue call has no earlier sample
        /// to compare against, so the first plotted CPU point is usually 0.
        /// </summary>
        private System.Diagnostics.PerformanceCounter cpuPerformanceCounter = new System.Diagnostics.PerformanceCounter(categoryName, counterName, instanceName);
        private NotifyIcon notifyIcon = new NotifyIcon();
        private System.Drawing.Icon m_iconTrayOn;
        private System.Drawing.Icon m_iconTrayOff;
        private Uri m_uTrayIconOn = new Uri("Resources/tray_on.ico" , UriKind.RelativeOrAbsolute);
        private Uri m_uTrayIconOff = new Uri("Resources/tray_off.ico" , UriKind.RelativeOrAbsolute);

        /// <summary>
        /// Lets the message window be shown at most once per run, even if Window_Loaded were raised
        /// again.
        /// </summary>
        private bool m_bShowMsgOnStartup = true;

        private bool m_bAcStatus = false;
        private bool m_bBatteryStatus = false;
        private bool m_bHpStatus = false;
        /// <summary>
        /// Toggles between 0 and 1 on each 500 ms tick, so the status and chart update in
        /// dispatcherTimerTick runs once per second.
        /// </summary>
        private int m_iTimerFlag = 0;
        /// <summary>
        /// Starts false to match the tray icon, which InitTrayIcon sets to the off image, so
        /// HPStatus(false) on the first update does nothing.
        /// </summary>
        private bool m_bPreviousHpStatus = false;
        
        /// <summary>
        /// HP_ON and HP_OFF are the plotted heights on the 0–100 Y axis of the hybrid power chart:
        /// a high band for on, a low band for off.
        /// </summary>
        private const int HP_ON = 95;
        private const int HP_OFF = 5;
        private System.Windows.Forms.DataVisualization.Charting.ChartArea hpChartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        private System.Windows.Forms.DataVisualization.Charting.ChartArea cpuChartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        private System.Windows.Forms.DataVisualization.Charting.Series hpChartSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
        private System.Windows.Forms.DataVisualization.Charting.Series cpuChartSeries = new System.Windows.Forms.DataVisualization.Charting.Series();

        private PowerInfo m_PwrInfo = null;
        private MsgWindow m_MsgWnd = new MsgWindow();

        /// <summary>
        /// Kept in a static field so the named mutex handle stays open for the life of the process;
        /// a later instance then sees it as already existing.
        /// </summary>
        private static Mutex mutex = null;
        private bool bIsAlreadyRun = false;
        /*--- function ---*/
        public MainWindow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets up single-instance checking, the tray icon, charts, the poll timer and the startup
        /// message. A duplicate instance closes both of its windows and leaves before the memory
        /// reader, charts and timer are created, so it ends.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            bIsAlreadyRun = IsAlreadyRunning();
            
            if (bIsAlreadyRun)
            {
                Window_Close();
                return;
            }
            else
            {
                this.InitTrayIcon();
            }

            m_MemIO = new MemoryIO.MemoryAccess();


            // Must be set before the timer starts, because the tick handler reads from this
            // address.
            this.MEMORY_START_ADDRESS = MEMORY_START_ADDRESS_08C6;

            this.InitHpChart();
            this.InitCpuChart();
            // Pre-fills both series with 60 points, one for each X position on the 60-wide axis.
            // This makes the charts scroll from the first sample: each added point pushes the
            // count to 61 and the oldest point is removed.
            for (int iTemp = 0; iTemp < 60; iTemp++)
            {
                this.cpuChart.Series["Series_CpuUsage"].Points.AddY(0);
                this.hpChart.Series["Series_HybridPower"].Points.AddY(HP_OFF);
            }

            m_PwrInfo = new PowerInfo();

            DispatcherTimer dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimerTick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            dispatcherTimer.Start();

            // The message window opens only when the saved showMsg setting is on and the window is
            // not already enabled. Setting IsEnabled to true also stops a second Show from this
            // path.
            if ((Properties.Settings.Default.showMsg) && (m_MsgWnd.IsEnabled == false) && m_bShowMsgOnStartup)
            {
                m_bShowMsgOnStartup = false;
                m_MsgWnd.IsEnabled = true;
                m_MsgWnd.Show();
            }
        }
        //單一執行, 並檢查是否有相同程式執行, 如果有就結束當前進行
        private static bool IsAlreadyRunning()
        {
            // The mutex name comes from the executable's file name, so copies of the program with
            // a different file name do not detect each other.
            string strLoc = Assembly.GetExecutingAssembly().Location;

            FileSystemInfo fileInfo = new FileInfo(strLoc);
            string sExeName = fileInfo.Name;
            bool bCreatedNew;

            // The "Global\" prefix makes the name visible across sessions. The creator asks for
            // initial ownership and then releases it at once; only the existence of the named
            // mutex matters, and bCreatedNew is false when another process already holds a handle
            // to it.
            mutex = new Mutex(true, "Global\\" + sExeName, out bCreatedNew);
            if (bCreatedNew)
                mutex.ReleaseMutex();

            return !bCreatedNew;
        }
        private void InitTrayIcon()
        {
            System.Windows.Resources.StreamResourceInfo info = null;

            // Both icons are loaded from the application's resources. The off icon is shown first,
            // and HPStatus switches between the two.
            info = System.Windows.Application.GetResourceStream(m_uTrayIconOn);
            m_iconTrayOn = new System.Drawing.Icon(info.Stream);

            info = System.Windows.Application.GetResourceStream(m_uTrayIconOff);
            m_iconTrayOff = new System.Drawing.Icon(info.Stream);

            this.notifyIcon.BalloonTipTitle = "Please do not remove AC adapter and battery when turn on Hybrid Power function, it will caused shut down and uncertain risk.";
            this.notifyIcon.BalloonTipIcon = ToolTipIcon.None;
            this.notifyIcon.Text = "Please do not remove AC adapter and battery.";
            this.notifyIcon.Icon = m_iconTrayOff;

            this.notifyIcon.DoubleClick += new EventHandler(notifyIcon_DoubleClick);
            this.notifyIcon.Visible = true;
            // The tray menu has a single Exit item, which goes through Window_Close like the close
            // button. Double-clicking the icon brings back a hidden window.
            System.Windows.Forms.ContextMenu contextMenu = new System.Windows.Forms.ContextMenu();
            System.Windows.Forms.MenuItem menuItem = new System.Windows.Forms.MenuItem();
            menuItem.Index = 0;
            menuItem.Text = "Exit";
            menuItem.Click += new EventHandler(miTrayIconItem_Exit_Click);

            contextMenu.MenuItems.Add(menuItem);
            this.notifyIcon.ContextMenu = contextMenu;
        }

        private void InitHpChart()
        {
            // The background image is registered under the name "BackgroundImage", and BackImage
            // refers to it by that name.
            System.Windows.Forms.DataVisualization.Charting.NamedImage namedImage = new System.Windows.Forms.DataVisualization.Charting.NamedImage("BackgroundImage", Hybrid_Power.Properties.Resources.bg_hpChart);
            this.hpChart.Images.Add(namedImage);
            this.hpChart.BackImage = "BackgroundImage";

            // The series is drawn on the secondary axes, so they are configured here with labels
            // and ticks off. X is fixed to 60 points and Y to 0–100, which matches both
            // HP_ON/HP_OFF and the CPU percentage.
            this.hpChartArea.AxisX2.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            this.hpChartArea.AxisX2.IsMarginVisible = false;
            this.hpChartArea.AxisX2.LabelStyle.Enabled = false;
            this.hpChartArea.AxisX2.MajorTickMark.Enabled = false;
            this.hpChartArea.AxisX2.Maximum = 60;
            this.hpChartArea.AxisX2.MajorGrid.LineColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.hpChartArea.AxisY2.MajorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.None;
            this.hpChartArea.AxisY2.IsMarginVisible = false;
            this.hpChartArea.AxisY2.LabelStyle.Enabled = false;
            this.hpChartArea.AxisY2.MajorTickMark.Enabled = false;
            this.hpChartArea.AxisY2.Maximum = 100;
            this.hpChartArea.AxisY2.Minimum = 0;
            this.hpChartArea.AxisY2.MajorGrid.LineColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.hpChartArea.BackColor = System.Drawing.Color.Transparent;
            // Turning off automatic layout and using 100% sizes makes the plot fill the whole
            // chart control over its background image.
            this.hpChartArea.InnerPlotPosition.Auto = false;
            this.hpChartArea.InnerPlotPosition.Height = 100F;
            this.hpChartArea.InnerPlotPosition.Width = 100F;
            this.hpChartArea.Position.Auto = false;
            this.hpChartArea.Position.Height = 100F;
            this.hpChartArea.Position.Width = 100F;
            this.hpChartArea.Name = "ChartArea1_HybridPower";

            this.hpChart.ChartAreas.Add(this.hpChartArea);

            this.hpChart.Dock = System.Windows.Forms.DockStyle.Top;
            this.hpChart.Location = new System.Drawing.Point(0, 0);
            this.hpChart.Name = "HybridPowerChart";
            this.hpChartSeries.ChartArea = "ChartArea1_HybridPower";
            this.hpChartSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            this.hpChartSeries.Color = System.Drawing.Color.FromArgb(247,222,23);
            // The tick handler and Window_Loaded look up this series by the string
            // "Series_HybridPower", so a rename must be made in all three places.
            this.hpChartSeries.Name = "Series_HybridPower";
            this.hpChartSeries.XAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.hpChartSeries.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.hpChart.Series.Add(this.hpChartSeries);

            this.hpChart.SuppressExceptions = true;
            this.hpChart.TabIndex = 1;
            this.hpChart.Text = "Hybrid Power";
        }
        private void InitCpuChart()
        {
            // Same layout as InitHpChart, but this series is a two-pixel line instead of a filled
            // area.
            System.Windows.Forms.DataVisualization.Charting.NamedImage namedImage = new System.Windows.Forms.DataVisualization.Charting.NamedImage("BackgroundImage", Hybrid_Power.Properties.Resources.bg_cpuChart);
            this.cpuChart.Images.Add(namedImage);
            this.cpuChart.BackImage = "BackgroundImage";

            this.cpuChartArea.AxisX2.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            this.cpuChartArea.AxisX2.IsMarginVisible = false;
            this.cpuChartArea.AxisX2.LabelStyle.Enabled = false;
            this.cpuChartArea.AxisX2.MajorTickMark.Enabled = false;
            this.cpuChartArea.AxisX2.Maximum = 60;
            this.cpuChartArea.AxisX2.MajorGrid.LineColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.cpuChartArea.AxisY2.MajorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.None;
            this.cpuChartArea.AxisY2.IsMarginVisible = false;
            this.cpuChartArea.AxisY2.LabelStyle.Enabled = false;
            this.cpuChartArea.AxisY2.MajorTickMark.Enabled = false;
            this.cpuChartArea.AxisY2.Maximum = 100;
            this.cpuChartArea.AxisY2.Minimum = 0;
            this.cpuChartArea.AxisY2.MajorGrid.LineColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.cpuChartArea.BackColor = System.Drawing.Color.Transparent;
            this.cpuChartArea.InnerPlotPosition.Auto = false;
            this.cpuChartArea.InnerPlotPosition.Height = 100F;
            this.cpuChartArea.InnerPlotPosition.Width = 100F;
            this.cpuChartArea.Position.Auto = false;
            this.cpuChartArea.Position.Height = 100F;
            this.cpuChartArea.Position.Width = 100F;
            this.cpuChartArea.Name = "ChartArea1_CpuUsage";

            this.cpuChart.ChartAreas.Add(this.cpuChartArea);

            this.cpuChart.Dock = System.Windows.Forms.DockStyle.Top;
            this.cpuChart.Location = new System.Drawing.Point(0, 0);
            this.cpuChart.Name = "CpuUsageChart";
            this.cpuChartSeries.ChartArea = "ChartArea1_CpuUsage";
            this.cpuChartSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            this.cpuChartSeries.Color = System.Drawing.Color.FromArgb(247, 222, 23);
            // Looked up by this exact name in Window_Loaded and dispatcherTimerTick.
            this.cpuChartSeries.Name = "Series_CpuUsage";
            this.cpuChartSeries.BorderWidth = 2;
            this.cpuChartSeries.XAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.cpuChartSeries.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.cpuChart.Series.Add(this.cpuChartSeries);

            this.cpuChart.SuppressExceptions = true;
            this.cpuChart.TabIndex = 1;
            this.cpuChart.Text = "Cpu Usage";

        }
        private void dispatcherTimerTick(object sender, EventArgs e)
        {
            // Runs every 500 ms on the dispatcher thread. The odd ticks only sample the memory
            // value; the even ticks also refresh everything that is displayed.
            ECRAM = m_MemIO.Read(MEMORY_START_ADDRESS, MEMORY_READ_WRITE_LENGTH);
            // Takes characters 6–7 of the returned string as one hex byte. A string shorter than
            // eight characters makes Substring throw, and non-hex text makes Convert throw.
            sC6 = ECRAM.Substring(6, 2);
            iC6 = Convert.ToInt16(sC6, 16);
            signbit = iC6 >> 7;
            iC6 &= ~(iC6 & (1 << 7));
            if (iC6 > 0)
            {
                // m_bHpStatus is only ever set here and is cleared after each one-second update,
                // so one hit on either of its two half-second reads counts for that update.
                if (signbit == 1)
                    m_bHpStatus = true;
            }

            if (m_iTimerFlag == 1)
            {
                m_iTimerFlag = 0;
                // The AC and battery flags are refreshed before being combined below, so each
                // update uses the current power state together with the memory latch collected
                // over the last two ticks.
                checkAcAndBatteryStatus();
                    
                
                value = cpuPerformanceCounter.NextValue();
                // Clamped to 0–100 to match the chart's Y range. The text shows the truncated
                // integer, so 57.9 is displayed as "57".
                if (value < 0) value = 0;
                if (value > 100) value = 100;
                tb_cpuUsageVal.Text = ((int)value).ToString();

                this.cpuChart.Series["Series_CpuUsage"].Points.AddY(value);
                // Each point is one second. Because the series was seeded with 60 points, this
                // removes exactly one point per update and keeps a 60-second window.
                if (this.cpuChart.Series["Series_CpuUsage"].Points.Count > 60) // 畫面只能畫出60個Y格子, 多的資料就只是儲存資料而已
                {
                    this.cpuChart.Series["Series_CpuUsage"].Points.RemoveAt(0);
                }

                // The chart and the on/off display show "on" only when all three conditions hold:
                // the memory latch, AC ready and battery ready.
                HPStatus(m_bHpStatus && m_bAcStatus && m_bBatteryStatus);
                if (m_bHpStatus && m_bAcStatus && m_bBatteryStatus)
                {
                    this.hpChart.Series["Series_HybridPower"].Points.AddY(HP_ON);
                }
                else
                    this.hpChart.Series["Series_HybridPower"].Points.AddY(HP_OFF);
                m_bHpStatus = false;

                if (this.hpChart.Series["Series_HybridPower"].Points.Count > 60) // 畫面只能畫出60個Y格子, 多的資料就只是儲存資料而已
                {
                    this.hpChart.Series["Series_HybridPower"].Points.RemoveAt(0);
                }
            }
            else
                m_iTimerFlag = 1; // 降低更新頻率, 1/2
        }

        /// <summary>
        /// Sets m_bAcStatus and m_bBatteryStatus for the tick handler and switches each pair of
        /// ready and unready icons and labels, so exactly one of each pair is visible.
        /// </summary>
        private void checkAcAndBatteryStatus()  // 更新AC and Battery狀態
        {

            // Any AC line value other than 1 counts as not ready.
            if (m_PwrInfo.getACLineStatus() == 1)
            {
                m_bAcStatus = true;
                acStatus_icon_ready.Visibility = Visibility.Visible;
                acStatus_ready.Visibility = Visibility.Visible;
                acStatus_icon_unready.Visibility = Visibility.Hidden;
                acStatus_unready.Visibility = Visibility.Hidden;
            }
            else
            {
                m_bAcStatus = false;
                acStatus_icon_ready.Visibility = Visibility.Hidden;
                acStatus_ready.Visibility = Visibility.Hidden;
                acStatus_icon_unready.Visibility = Visibility.Visible;
                acStatus_unready.Visibility = Visibility.Visible;
            }

            // The battery is ready only at 30% to 100% and when the battery flag is neither 128
            // nor 255. The percent and the flag are each read twice from m_PwrInfo.
            if ((m_PwrInfo.getBatteryLifePercent() >= 30) &&
                (m_PwrInfo.getBatteryLifePercent() <= 100) && 
                (m_PwrInfo.getBatteryFlag() != 128 ) && 
                (m_PwrInfo.getBatteryFlag() != 255) )
            {
                m_bBatteryStatus = true;
                batteryStatus_icon_ready.Visibility = Visibility.Visible;
                batteryStatus_ready.Visibility = Visibility.Visible;
                batteryStatus_icon_unready.Visibility = Visibility.Hidden;
                batteryStatus_unready.Visibility = Visibility.Hidden;
            }
            else
            {
                m_bBatteryStatus = false;
                batteryStatus_icon_ready.Visibility = Visibility.Hidden;
                batteryStatus_ready.Visibility = Visibility.Hidden;
                batteryStatus_icon_unready.Visibility = Visibility.Visible;
                batteryStatus_unready.Visibility = Visibility.Visible;
            }
        }

        private void HPStatus(bool status)
        {
            // Acts only on a change of state, so the window icon is rebuilt at most once per
            // transition and not every second.
            if (m_bPreviousHpStatus != status) // 有偵測到頭狀態改變才執行
            {
                if (status)
                {
                    tb_on.Visibility = Visibility.Visible;
                    tb_off.Visibility = Visibility.Hidden;

                    notifyIcon.Icon = m_iconTrayOn;

                    MemoryStream imStreamIcon = new MemoryStream();
                    System.Windows.Media.ImageSourceConverter isc = new System.Windows.Media.ImageSourceConverter();
                    // The WPF Icon property needs an ImageSource, so the bitmap resource is
                    // written as PNG into memory and converted. The stream is disposed after
                    // ConvertFrom returns.
                    Hybrid_Power.Properties.Resources.ON_128.Save(imStreamIcon, System.Drawing.Imaging.ImageFormat.Png);
                    this.Icon = (System.Windows.Media.ImageSource)isc.ConvertFrom(imStreamIcon);
                    imStreamIcon.Dispose(); //關閉檔案串流，釋放資源
                }
                else
                {
                    tb_on.Visibility = Visibility.Hidden;
                    tb_off.Visibility = Visibility.Visible;

                    notifyIcon.Icon = m_iconTrayOff;

                    MemoryStream imStreamIcon = new MemoryStream();
                    System.Windows.Media.ImageSourceConverter isc = new System.Windows.Media.ImageSourceConverter();
                    Hybrid_Power.Properties.Resources.Off_128.Save(imStreamIcon, System.Drawing.Imaging.ImageFormat.Png);
                    this.Icon = (System.Windows.Media.ImageSource)isc.ConvertFrom(imStreamIcon);
                    imStreamIcon.Dispose(); //關閉檔案串流，釋放資源
                }

                // Recorded only after a change is applied, so a repeated value on the next update
                // does nothing.
                m_bPreviousHpStatus = status;
            }
        }

        private void miTrayIconItem_Exit_Click(object sender, EventArgs e)
        {
            Window_Close();
        }

        private void miTrayIconItem_Setting_Click(object sender, EventArgs e)
        {
            Window_Min(false);
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            Window_Min(false);
        }
        /// <summary>
        /// Disposes the tray icon on any close, so closing the window by other means also removes
        /// it from the tray. Window_Close disposes it as well before it calls Close.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.notifyIcon.Dispose();
        }
        /// <summary>
        /// true hides the window, and false shows it again. A hidden window can still be reached
        /// through a double-click on the tray icon.
        /// </summary>
        private void Window_Min(bool status)
        {
            if (status == true) // minimize
            {
                this.Hide();
            }
            else
            {
                this.Show();
            }
        }
        /// <summary>
        /// Closes the message window too, so both windows close together. A duplicate instance also
        /// uses this path from Window_Loaded.
        /// </summary>
        private void Window_Close()
        {
            this.notifyIcon.Dispose();
            this.m_MsgWnd.Close();
            this.Close();
        }
        private void background_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is called only for the left button, because it needs the left button to be
            // down.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }
        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            Window_Close();
        }

        private void btn_min_Click(object sender, RoutedEventArgs e)
        {
            // The minimize button hides the window instead of minimizing it, so only the tray icon
            // remains.
            Window_Min(true);
        }
    }
}
