using Xunit;

namespace MemoryIO.Tests
{
    /// <summary>
    /// Runs MemoryAccess through the WinIo and kernel32 stand-ins of stubs/. Each test uses its
    /// own addresses, since the stand-in keeps its words for the whole process.
    /// </summary>
    public class MemoryAccessTests
    {
        [Fact]
        public void Read_GivesBackWrittenWordsAsHex()
        {
            MemoryAccess memIO = new MemoryAccess();
            memIO.Write(0x1000, 8, "ABCD 12345678");

            Assert.Equal("0000ABCD 12345678", memIO.Read(0x1000, 8));
        }

        [Fact]
        public void Read_IgnoresBytesLeftOver()
        {
            MemoryAccess memIO = new MemoryAccess();
            memIO.Write(0x2000, 8, "0000ABCD 12345678");

            Assert.Equal("0000ABCD 12345678", memIO.Read(0x2000, 11));
            Assert.Equal("", memIO.Read(0x2000, 3));
        }

        [Fact]
        public void Read32_GivesTheSameTextAsRead()
        {
            MemoryAccess memIO = new MemoryAccess();
            memIO.Write(0x3000, 8, "C5 80");

            Assert.Equal(memIO.Read(0x3000, 8), memIO.Read32(0x3000, 8));
        }
    }
}
