/*
 * Holds a memory image that is loaded from, and written back as, Intel HEX text. A flag array
 * marks which addresses hold defined data, so gaps, including the 0xFF prefill of basesize bytes,
 * are left out when GetHex regenerates records. ParseHex acts on data, end-of-file and extended
 * segment address records. GetHex emits data records of up to maxlinesize bytes and adds an
 * extended segment record whenever the address crosses into a new 64 KiB bank. Addresses must stay
 * below MaxSize, the size of the flag array.
 */
using System;
using System.Text;
using System.IO;

namespace Utility
{
    class IntelHexException : Exception
    {
        public IntelHexException() : base()
        {}
        public IntelHexException(string excstr)
            : base(excstr)
        { }
    }

    class IntelHex16
    {
        protected MemoryStream _bytes;
        public long LengthBytes {get{return _bytes.Length;}}

        public MemoryStream bytes
        {
            get { return _bytes; }
        }

        /// <summary>
        /// One flag per address; only flagged bytes are emitted by GetHex.
        /// </summary>
        protected bool[] spotWritten = null;
        const int MaxSize = 0x80000;

        /// <summary>
        /// Lowest written address; 0xFFFFFFFF means nothing has been written, and GetHex then emits
        /// only the end-of-file record.
        /// </summary>
        protected uint startAddress = 0xFFFFFFFF;
        public int RelativeLength
        {
            get { return length; }
        }
        /// <summary>
        /// Sum of the data-record byte counts seen by ParseHex; WriteBytes does not add to it.
        /// </summary>
        protected int length = 0;

        /// <summary>
        /// The prefilled bytes stay unflagged, so they only fill space between records.
        /// </summary>
        public IntelHex16(string filename, int basesize)
        {
            FileStream source = new FileStream(filename, FileMode.Open);
            StreamReader reader = new StreamReader(source);

            _bytes = new MemoryStream();
            spotWritten = new bool[MaxSize];

            for (int i = 0; i < basesize; i++)
                _bytes.WriteByte(0xFF);
            _bytes.Seek(0, SeekOrigin.Begin);

            string data = reader.ReadToEnd();

            reader.Close();
            source.Close();

            ParseHex(data);
        }

        public IntelHex16() : this(0)
        { }
        public IntelHex16(int basesize)
        {
            _bytes = new MemoryStream();
            spotWritten = new bool[MaxSize];

            for (int i = 0; i < basesize; i++)
                _bytes.WriteByte(0xFF);
            _bytes.Seek(0, SeekOrigin.Begin);
        }

        /** wraps above Filename code   */
        public void ParseHex(string hexstr)
        {
            int linenr = 0;
            int offset = 0;

            // Parsing stops at the end-of-file record, so lines after it are never checked.
            string[] hex_lines = hexstr.Split('\n');

            foreach (string hex_line in hex_lines)
            {
                linenr++;

                string line = hex_line;
                line = line.Replace("\r", "");
                line = line.Replace("\n", "");
                line = line.Trim();

                if (line.Substring(0, 1) != ":")
                {
                    throw new IntelHexException("Line " + linenr.ToString() + ": Start code incorrect. Found " + line.Substring(0, 1) + " Expected :");
                }

                int errnr;
                byte[] bytes = HexEncoding.GetBytes(line.Substring(1), out errnr);

                if (errnr != 0)
                {
                    throw new IntelHexException("Line " + linenr.ToString() + ": " + errnr.ToString() + " invalid bytes found in string");
                }

                // The checksum is correct when the two's complement of the sum of all the other
                // bytes equals the last byte.
                if (!(ChecksumLine(bytes, bytes.Length - 1) == bytes[bytes.Length - 1]))
                {
                    throw new IntelHexException("Line " + linenr.ToString() + ": Invalid checksum");
                }

                switch (bytes[3])
                {
                    // Data
                    case 0:
                        ushort address;
                        ushort bytecount;

                        // Record layout after the colon: byte count, 16-bit big-endian address,
                        // record type, data, checksum.
                        bytecount = bytes[0];
                        address = (ushort)(bytes[2] | (bytes[1] << 8));

                        // Writing past the stream's end extends it and zero-fills any gap; those
                        // gap bytes stay unflagged.
                        _bytes.Position = offset + address;

                        if (_bytes.Position < startAddress)
                            startAddress = (uint)_bytes.Position;

                        length += bytecount;

                        for (int j = offset + address; j < (offset + address + bytecount); j++)
                        {
                            spotWritten[j] = true;
                        }

                        _bytes.Write(bytes, 4, bytecount);

                        continue;

                    // End of file
                    case 1:
                        return;

                    // Extended Segment address
                    case 2:
                        // The segment value times 16 is added to every later data address.
                        // Example: segment 0x1000 gives an offset of 0x10000.
                        offset = (bytes[4] * 256 + bytes[5]) * 0x10;

                        continue;

                    // ignore unknown 
                    default:
                        continue;
                }
            }
        }

        /** Calculate the 2's complement of the bytes sum */
        protected byte ChecksumLine(byte[] bytes, int count)
        {
            // Byte arithmetic wraps modulo 256. Example: 02 00 00 02 10 00 sums to 0x14, which
            // gives a checksum of 0xEC.
            byte ret = 0;
            int index = 0;

            for (index = 0; index < count; index++)
            {
                ret += bytes[index];
            }

            // 2's complement F(x) = ~x + 1 

            ret = (byte)(~ret + 1);

            // just to be sure!
            ret &= 0xFF;

            return ret;
        }

        public MemoryStream GetHex()
        {
            return GetHex(16);
        }

        /// <summary>
        /// Marks the written range and lowers startAddress if needed, so GetHex includes these
        /// bytes; address plus length must stay below MaxSize.
        /// </summary>
        public void WriteBytes(uint address, byte[] bytes)
        {
            this._bytes.Seek(address, SeekOrigin.Begin);
            this._bytes.Write(bytes, 0, bytes.Length);

            for (uint i = address; i < address + bytes.Length; i++)
            {
                spotWritten[i] = true;
            }
            
            if (startAddress > address)
            {
                startAddress = address;
            }
        }

        public MemoryStream GetHex(int maxlinesize)
        {
            MemoryStream ms = new MemoryStream();
            StreamWriter output = new StreamWriter(ms);

            uint i;
            uint offset = 0;

            MemoryStream linestring = new MemoryStream();

            if (startAddress == 0xFFFFFFFF)
            {
                output.Write(":00000001FF\r\n");
                output.Flush();
                return ms;
            }


            // Bytes below the first written address are skipped; the loop then visits every
            // address from there to the end of the image.
            _bytes.Seek(startAddress, SeekOrigin.Begin);

            // A data record is closed when it holds maxlinesize bytes, when a 64 KiB boundary is
            // crossed or when an unwritten byte is reached. The unwritten byte starts a new gap.
            for (i = startAddress; i < _bytes.Length; i++)
            {
                // flush stringbuffer to output
                if ((linestring.Length >= maxlinesize || ((i & 0xFFFF0000) != ((offset * 0x10) & 0xFFFF0000))) || !spotWritten[i])
                {
                    // Flushing before the segment check below writes the buffered run under the
                    // segment it belongs to.
                    if (linestring.Length > 0)
                    {
                        // buffer line and calculate checksum
                        MemoryStream lineout = new MemoryStream();
                        lineout.WriteByte((byte)(linestring.Length)); // length 
                        // i minus the buffered length is the run's start address. Its low 16 bits
                        // are byte-swapped so that BitConverter, on a little-endian host, writes
                        // them high byte first. Example: 0x1234 becomes 0x3412 and is written as
                        // 12 34.
                        ushort address = (ushort)((((ushort)(i - linestring.Length) & 0xFF) << 8) | ((ushort)(i - linestring.Length) >> 8 & 0xFF)); // offset
                        lineout.Write(BitConverter.GetBytes(address), 0, 2);
                        lineout.WriteByte(0); // type

                        lineout.Write(linestring.ToArray(), 0, (int)linestring.Length);

                        // The checksum covers count, address, type and data, and is appended as
                        // the last byte.
                        lineout.WriteByte(ChecksumLine(lineout.ToArray(), (int)lineout.Length));

                        // move to next buffer;
                        linestring = new MemoryStream();

                        output.Write(":" + HexEncoding.ToString(lineout.ToArray()) + "\r\n");
                    }
                }

                // check if we need to increase address offset
                if ((i & 0xFFFF0000) != ((offset * 0x10) & 0xFFFF0000))
                {
                    // Extended segment record: count 2, address 0, type 2, then the segment, high
                    // byte first. Example: i = 0x10000 gives segment 0x1000 and the line
                    // :020000021000EC.
                    MemoryStream lineout = new MemoryStream();

                    lineout.WriteByte(2);
                    lineout.WriteByte(0);
                    lineout.WriteByte(0);
                    lineout.WriteByte(2);

                    // Dividing the bank base by 16 gives the segment; the comparison above
                    // multiplies it back by 16 to detect the next bank change.
                    offset = (i & 0xFFFF0000) / 0x10;

                    lineout.WriteByte((byte)(offset >> 8));
                    lineout.WriteByte((byte)(offset & 0xFF));

                    lineout.WriteByte(ChecksumLine(lineout.ToArray(), (int)lineout.Length));

                    output.Write(":" + HexEncoding.ToString(lineout.ToArray()) + "\r\n");
                }

                // add bytes to buffer
                if (spotWritten[i])
                {
                    linestring.WriteByte((byte)_bytes.ReadByte());
                }
                else
                {
                    // Unwritten bytes are read only to keep the stream position in step with i.
                    _bytes.ReadByte();
                }
            }

            // if there is a next line, write it as well!
            if (linestring.Length > 0)
            {
                // buffer line and calculate checksum
                MemoryStream lineout = new MemoryStream();
                lineout.WriteByte((byte)(linestring.Length)); // length 

                // After the loop, i equals the image length, so this is the start address of the
                // final run.
                ushort address = (ushort)((((ushort)(i - linestring.Length) & 0xFF) << 8) | ((ushort)(i - linestring.Length) >> 8 & 0xFF)); // offset

                lineout.Write(BitConverter.GetBytes(address), 0, 2);
                lineout.WriteByte(0); // type

                lineout.Write(linestring.ToArray(), 0, (int)linestring.Length);

                lineout.WriteByte(ChecksumLine(lineout.ToArray(), (int)lineout.Length));

                // move to next buffer;
                linestring = new MemoryStream();

                output.Write(":" + HexEncoding.ToString(lineout.ToArray()) + "\r\n");
            }

            output.Write(":00000001FF\r\n");

            output.Flush();

            return ms;
        }
    }
}
