/*
 * Tests IntelHex16's reading and writing of Intel HEX text, and PathUtil's conversion between
 * relative and absolute paths. Hex holds one 16-byte data record at address 0x0100 followed by the
 * end-of-file record. The hex tests check a byte-for-byte round trip and the exception messages
 * for a bad checksum and for characters that are not hex digits.
 */
using System;
using System.IO;
using Utility;
using Xunit;

namespace YAABStudio.Tests
{
    public class UtilityTests
    {
        const string Hex = ":10010000214601360121470136007EFE09D2190140\r\n:00000001FF\r\n";

        [Fact]
        public void IntelHexIsReadAndWrittenBack()
        {
            IntelHex16 hex = new IntelHex16();
            hex.ParseHex(Hex);

            // RelativeLength counts the 16 data bytes, not the 0x100 start address.
            Assert.Equal(16, hex.RelativeLength);
            // Positions in bytes are absolute addresses, so 0x100 is the record's first data byte.
            hex.bytes.Position = 0x100;
            Assert.Equal(0x21, hex.bytes.ReadByte());
            MemoryStream output = hex.GetHex();
            // Writing back must reproduce the input exactly, CRLF line ends included.
            Assert.Equal(Hex, System.Text.Encoding.UTF8.GetString(output.ToArray()));
        }

        [Fact]
        public void IntelHexWithBadChecksumIsRefused()
        {
            IntelHex16 hex = new IntelHex16();
            IntelHexException e = Assert.Throws<IntelHexException>(() => hex.ParseHex(Hex.Replace("0140\r", "0141\r")));
            Assert.Contains("Line 1: Invalid checksum", e.Message);
        }

        [Fact]
        public void IntelHexWithNonHexCharactersIsRefused()
        {
            IntelHex16 hex = new IntelHex16();
            // "G" is not a hex digit, so one byte pair of the record cannot be read.
            IntelHexException e = Assert.Throws<IntelHexException>(() => hex.ParseHex(":10010000214601360121470136007EFE09D21901G0\r\n"));
            Assert.Contains("1 invalid bytes", e.Message);
        }

        [Fact]
        public void RelativePathClimbsOutOfTheOtherFolder()
        {
            // The result climbs out of baz to foo and then into bar; paths on different drives
            // have no relative form and throw ArgumentException.
            Assert.Equal(@"..\bar\file.c", PathUtil.RelativePath(@"C:\foo\bar\file.c", @"C:\foo\baz\"));
            Assert.Throws<ArgumentException>(() => PathUtil.RelativePath(@"C:\foo\file.c", @"D:\foo"));
        }

        [Fact]
        public void AbsolutePathResolvesAgainstTheWorkFolder()
        {
            string work = Path.GetTempPath();
            // A relative path is joined to the full form of the work folder.
            Assert.Equal(Path.Combine(Path.GetFullPath(work), "src", "main.c"), PathUtil.AbsolutePath(Path.Combine("src", "main.c"), work));
        }
    }
}
