using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace MemoryIO
{
    /// <summary>
    /// Wraps the WinIo library, which is loaded and initialized in the constructor, and reads or
    /// writes physical memory in 4-byte words. The error text below says administrative privileges
    /// are needed.
    /// </summary>
    public class MemoryAccess
    {
        #region DllImports
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string DllName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string ProcName);

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool FreeLibrary(IntPtr hModule);
        #endregion

        #region Function prototypes
        /// <summary>
        /// These delegates use StdCall to match the WinIo exports, and each Bool return is
        /// marshalled as a 4-byte Win32 BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private delegate bool InitializeWinIoType();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private delegate bool ShutdownWinIoType();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private unsafe delegate bool GetPhysLongType(IntPtr PhysAddr, uint* pPhysVal);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private delegate bool SetPhysLongType(IntPtr PhysAddr, uint PhysVal);
        #endregion

        IntPtr hMod = IntPtr.Zero;

        int OSbit = 32;

        public MemoryAccess()
        {
            // The DLL must match the process bitness, because a 64-bit process cannot load a
            // 32-bit DLL. OSbit stays 32 if IntPtr.Size is neither 4 nor 8.
            if (IntPtr.Size == 4)
            {
                hMod = LoadLibrary("WinIo32.dll");
                OSbit = 32;
            }
            else if (IntPtr.Size == 8)
            {
                hMod = LoadLibrary("WinIo64.dll");
                OSbit = 64;
            }


            if (hMod == IntPtr.Zero)
            {
                System.Windows.Forms.MessageBox.Show("Can't find WinIo dll.\nMake sure the WinIo library files are located in the same directory as your executable file.", "Warning!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                freeWinIO();
            }

            IntPtr functionPointer = GetProcAddress(hMod, "InitializeWinIo");
            if (functionPointer != IntPtr.Zero)
            {
                InitializeWinIoType InitializeWinIoDelegate = (InitializeWinIoType)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(InitializeWinIoType));

                unsafe
                {
                    if (!InitializeWinIoDelegate())
                    {
                        System.Windows.Forms.MessageBox.Show("Error returned from InitializeWinIo.\nMake sure you are running with administrative privileges and that the WinIo library files are located in the same directory as your executable file.",
                            "Memory Access Test", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        FreeLibrary(hMod);
                        hMod = IntPtr.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// There is no Dispose, so ShutdownWinIo runs only when the garbage collector finalizes
        /// this object.
        /// </summary>
        ~MemoryAccess()
        {
            freeWinIO();
        }

        private void freeWinIO()
        {
            IntPtr functionPointer = GetProcAddress(hMod, "ShutdownWinIo");
            if (functionPointer != IntPtr.Zero)
            {
                ShutdownWinIoType ShutdownWinIoDelegate = (ShutdownWinIoType)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(ShutdownWinIoType));
                ShutdownWinIoDelegate();
                FreeLibrary(hMod);
            }
        }

        public string Read(UInt64 address, UInt64 length)
        {
            if (OSbit == 32)
            {
                // The casts keep only the low 32 bits of address and length.
                return Read32((uint)address, (uint)length);
            }
            else
                return Read64(address, length);
        }
        public unsafe string Read64(UInt64 address, UInt64 length)
        {
            IntPtr functionPointer = GetProcAddress(hMod, "GetPhysLong");
            if (functionPointer != IntPtr.Zero)
            {
                UInt32 pPhysVal;

                GetPhysLongType GetPhysLongDelegate = (GetPhysLongType)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(GetPhysLongType));

                string strOut = "";

                UInt64 step = 0x04;
                // length is in bytes and is read as length / 4 words, so leftover bytes are
                // ignored and a length below 4 returns "". For example, address 0x1000 with length
                // 8 reads 0x1000 and 0x1004 and gives "0000ABCD 12345678".
                for (UInt64 i = 0; i < length / 4; i++)
                {
                    UInt64 pAddr = address + step * i;

                    // Casting through UIntPtr and a pointer keeps the address unsigned, so in a
                    // 32-bit process an address from 2 GB to 4 GB fits into IntPtr too.
                    if (GetPhysLongDelegate((IntPtr)(void*)(UIntPtr)pAddr, &pPhysVal))
                    {
                        // Each word becomes 8 uppercase hex digits, and words are separated by
                        // single spaces.
                        strOut += pPhysVal.ToString("X").PadLeft(8, '0');
                        if (i != length / 4 - 1)
                            strOut += " ";
                    }
                    else
                    {
                        // A failed word is left out of the output, and the loop goes on with the
                        // next address.
                        System.Windows.Forms.MessageBox.Show("Error returned from GetPhysLong", "Warning!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                return strOut;
            }
            return "Can't load GetPhysLong!";
        }
        public unsafe string Read32(uint address, uint length)
        {
            IntPtr functionPointer = GetProcAddress(hMod, "GetPhysLong");
            if (functionPointer != IntPtr.Zero)
            {
                UInt32 pPhysVal;

                GetPhysLongType GetPhysLongDelegate = (GetPhysLongType)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(GetPhysLongType));

                string strOut = "";

                uint step = 0x04;
                for (UInt32 i = 0; i < length / 4; i++)
                {
                    UInt32 pAddr = address + step * i;

                    if (GetPhysLongDelegate((IntPtr)(void*)pAddr, &pPhysVal))
                    {
                        strOut += pPhysVal.ToString("X").PadLeft(8, '0');
                        if (i != length / 4 - 1)
                            strOut += " ";
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Error returned from GetPhysLong", "Warning!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                return strOut;
            }
            return "Can't load GetPhysLong!";
        }

        public unsafe void Write(UInt64 address, UInt64 length, string valueToWrite)
        {
            IntPtr functionPointer = GetProcAddress(hMod, "SetPhysLong");
            if (functionPointer != IntPtr.Zero)
            {
                UInt32 pHexValue;

                SetPhysLongType SetPhysLongDelegate = (SetPhysLongType)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(SetPhysLongType));

                UInt64 step = 0x04;

                string[] d = valueToWrite.Split(' ');

                // The value string must hold exactly length / 4 words separated by single spaces.
                // Otherwise nothing is written, and a double space also adds an empty entry.
                if (d.Length != (long)(length / 4))
                {
                    System.Windows.Forms.MessageBox.Show("Value string length is not equal to value length!", "Warning!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                for (UInt64 i = 0; i < length / 4; i++)
                {
                    UInt64 pAddr = address + step * i;
                    // An entry that is not valid hex or has more than 8 digits throws here, after
                    // the earlier words have already been written.
                    pHexValue = UInt32.Parse(d[i], System.Globalization.NumberStyles.HexNumber);

                    if (!SetPhysLongDelegate((IntPtr)(void*)(UIntPtr)pAddr, pHexValue))
                    {
                        System.Windows.Forms.MessageBox.Show("Error returned from SetPhysLong", "Warning!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
