using System;
using System.IO;
using System.Text;

using Syrofen.Support.Support;

namespace Syrofen.Calculations.Hammer.Support
{
    /// <summary>
    /// Service class responsible for reading various data types from
    /// a HAMMER binary file.
    /// </summary>
    public class HammerFileIOReader
    {
        /// <summary>
        /// Null after Close, so any read made after closing fails because the reader is gone.
        /// </summary>
        private BinaryReader m_Reader;

        public HammerFileIOReader(BinaryReader reader)
        {
            m_Reader = reader;
        }

        #region Methods

        /// <summary>
        /// Close the reader stream.
        /// </summary>
        public void Close()
        {
            if (m_Reader != null)
            {
                m_Reader.Close();
                m_Reader = null;
            }
        }

        /// <summary>
        /// Seek to some position in the file.
        /// </summary>
        /// <returns>The new position in the file.</returns>
        public long Seek(int offset, System.IO.SeekOrigin origin)
        {
            // The offset is an int, so a single seek can move at most about 2 GB in either
            // direction.
            return Reader.BaseStream.Seek(offset, origin);
        }

        /// <summary>
        /// Skip to the position after a block header.
        /// </summary>
        public void SkipBlockHeader()
        {
            // A block header is a type code followed by a length stored as a typed long, nine
            // bytes in all, so 1 + 9 = 10 bytes are consumed here.
            ReadCode(); // block type
            ReadLong(); // block length
        }

        /// <summary>
        /// Skip to the position after the current block.
        /// </summary>
        public void SkipBlock()
        {
            ReadCode(); // block type

            // The length is narrowed to int; a block longer than int.MaxValue would wrap to a
            // negative value here.
            int iBlockLength = (int)ReadLong(); // block length

            // The extra byte skips the block end code that follows the block body.
            Seek(iBlockLength + 1, SeekOrigin.Current);
        }

        /// <summary>
        /// Skip to the position after the next property/value
        /// in the current block.
        /// </summary>
        public void SkipNextValueInFile()
        {
            // read the value type

            byte valueType = Reader.ReadByte();

            // HAMMER_TP_PARAMTABLE and unknown codes fall through without reading anything, which
            // leaves the stream positioned just after the type byte.
            switch (valueType)
            {
                case HAMMERConstants.HAMMER_TP_INT:

                    Reader.ReadInt32();
                    break;

                case HAMMERConstants.HAMMER_TP_LONG:

                    Reader.ReadInt64();
                    break;

                case HAMMERConstants.HAMMER_TP_FLOAT:

                    Reader.ReadSingle();
                    break;

                case HAMMERConstants.HAMMER_TP_DOUBLE:

                    Reader.ReadDouble();
                    break;

                case HAMMERConstants.HAMMER_TP_BOOLEAN:

                    // BinaryReader.ReadBoolean consumes exactly one byte, so no byte swap is
                    // needed here.
                    Reader.ReadBoolean();
                    break;

                case HAMMERConstants.HAMMER_TP_STRING:

                    ReadRawString();
                    break;

                case HAMMERConstants.HAMMER_TP_OTHER:

                    // read the block length

                    long blockLength = ReadLong();

                    // Unlike SkipBlock, the end code is read separately below rather than added
                    // into the seek offset.
                    Reader.BaseStream.Seek(blockLength, SeekOrigin.Current);

                    // skip the block end code

                    ReadCode();

                    break;
            }
        }

        /// <summary>
        /// Read a single byte from the HAMMER file.
        /// </summary>
        /// <returns>A single byte.</returns>
        public byte ReadCode()
        {
            // A single byte has no byte order, so it is returned as it is.
            return Reader.ReadByte();
        }

        /// <summary>
        /// Skip the type code and read an 8-byte integer from the current stream.
        /// </summary>
        /// <returns>An 8-byte integer read from the current stream.</returns>
        public long ReadLong()
        {
            // This discards the type code without checking it, so the value is read as a long
            // whatever type the file says it is.
            Reader.ReadByte();

            return ReadRawLong();
        }

        /// <summary>
        /// Skip the type code and read a 4-byte integer from the current stream.
        /// </summary>
        /// <returns>A 4-byte integer read from the current stream.</returns>
        public int ReadInt()
        {
            // The type byte is not checked against HAMMER_TP_INT.
            Reader.ReadByte();

            return ReadRawInt32();
        }

        /// <summary>
        /// Skip the type code and read a 4-byte floating number from the current stream.
        /// </summary>
        /// <returns>A 4-byte floating number read from the current stream.</returns>
        public float ReadFloat()
        {
            Reader.ReadByte();

            return ReadRawFloat();
        }

        /// <summary>
        /// Skip the type code and read an 8-byte floating number from the current stream.
        /// </summary>
        /// <returns>An 8-byte floating number read from the current stream.</returns>
        public double ReadDouble()
        {
            Reader.ReadByte();

            return ReadRawDouble();
        }

        /// <summary>
        /// Skip the type code and read a string from the current stream.
        /// </summary>
        /// <returns>A string read from the current stream.</returns>
        public string ReadString()
        {
            Reader.ReadByte();

            return ReadRawString();
        }

        /// <summary>
        /// Skip the type code and read a boolean from the current stream.
        /// </summary>
        /// <returns>A boolean read from the current stream.</returns>
        public bool ReadBoolean()
        {
            Reader.ReadByte();

            return Reader.ReadBoolean();
        }

        /// <summary>
        /// Read one long value from the current stream advancing the current position of the 
        /// stream by eight bytes.
        /// </summary>
        /// <returns>A long read from the current stream.</returns>
        public long ReadRawLong()
        {
            // If the stream ends early, fewer than 8 bytes come back and BitConverter throws.
            byte[] bytes = Reader.ReadBytes(8);

            // flip the bytes (since the bytes have been written in reverse order)

            Array.Reverse(bytes);

            // The file stores values big-endian; after the reverse this matches a little-endian
            // machine. For example, the bytes 00 00 00 00 00 00 01 00 become 256.
            return BitConverter.ToInt64(bytes, 0);
        }

        /// <summary>
        /// Read one int value from the current stream advancing the current position of the 
        /// stream by four bytes.
        /// </summary>
        /// <returns>An int read from the current stream.</returns>
        public int ReadRawInt32()
        {
            byte[] bytes = Reader.ReadBytes(4);

            // flip the bytes (since the bytes have been written in reverse order)

            Array.Reverse(bytes);

            // For example, the bytes 00 00 01 02 become 0x0102, which is 258.
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// Read one unsigned int value from the current stream advancing 
        /// the current position of the stream by four bytes.
        /// </summary>
        /// <returns>An unsigned int read from the current stream.</returns>
        public uint ReadRawUInt32()
        {
            byte[] bytes = Reader.ReadBytes(4);

            // flip the bytes (since the bytes have been written in reverse order)

            Array.Reverse(bytes);

            return BitConverter.ToUInt32(bytes, 0);
        }

        /// <summary>
        /// Read one unsigned long value from the current stream advancing the current position of the 
        /// stream by eight bytes.
        /// </summary>
        /// <returns>An unsigned long read from the current stream.</returns>
        public ulong ReadRawUInt64()
        {
            byte[] bytes = Reader.ReadBytes(8);

            // flip the bytes (since the bytes have been written in reverse order)

            Array.Reverse(bytes);

            return BitConverter.ToUInt64(bytes, 0);
        }

        /// <summary>
        /// Read one float value from the current stream advancing the current position of the 
        /// stream by four bytes.
        /// </summary>
        /// <returns>A float read from the current stream.</returns>
        public float ReadRawFloat()
        {
            byte[] bytes = Reader.ReadBytes(4);

            // flip the bytes (since the bytes have been written in reverse order)

            Array.Reverse(bytes);

            // The four IEEE 754 bytes are reversed before conversion; a little-endian host is
            // assumed.
            return BitConverter.ToSingle(bytes, 0);
        }

        /// <summary>
        /// Read one double value from the current stream advancing the current position of the 
        /// stream by eight bytes.
        /// </summary>
        /// <returns>A double read from the current stream.</returns>
        public double ReadRawDouble()
        {
            byte[] bytes = Reader.ReadBytes(8);

            // flip the bytes (since the bytes have been written in reverse order)

            Array.Reverse(bytes);

            return BitConverter.ToDouble(bytes, 0);
        }

        /// <summary>
        /// Read a short value from the current stream and advances the current 
        /// position of the stream by two bytes.
        /// </summary>
        /// <returns>A 2-byte signed integer read from the current stream.</returns>
        public short ReadRawInt16()
        {
            byte[] bytes = Reader.ReadBytes(2);

            // flip the bytes (since the bytes have been written in reverse order)

            Array.Reverse(bytes);

            // For example, the bytes 00 05 give 5; a value of 0x8000 or more comes out negative.
            return BitConverter.ToInt16(bytes, 0);
        }

        /// <summary>
        /// Read a string from the current stream and appends each byte in the 
        /// string to a StringBuilder object.
        /// </summary>
        /// <returns>The string read from the current stream.</returns>
        public string ReadRawString()
        {
            // The length prefix counts encoded bytes, not characters, and is unsigned, so strings
            // of 32768 to 65535 bytes keep their length.
            int nBytes = (ushort)ReadRawInt16();

            // read all the bytes in the string

            byte[] bytes = Reader.ReadBytes(nBytes);

            // The capacity is a byte count, which is at least the number of characters produced.
            StringBuilder str = new StringBuilder(nBytes);

            for (int i = 0; i < bytes.Length; i++)
            {
                byte chr = bytes[i];

                // 0xxxxxxx = 1 byte 7 bit (original ascii)

                if ((chr & 0x80) == 0x00)
                {
                    // A zero byte passes through here as the character U+0000.
                    str.Append((char)chr);
                }

                    // 110xxxxx 10xxxxxx = 2 byte 11 bit
                    // ***correct according to the UTF-8 definition

                else if ((0xc0 & chr) == 0xc0 && (0x20 & chr) == 0x00)
                {
                    // A lead byte in the last position has no room for its continuation byte.
                    if (i >=(bytes.Length-1))
                    {
                        throw new ApplicationException(TextManager.Current["hch.InvalidUTFStringFormat"]);
                    }

                    chr = bytes[++i];
                    // This check rejects only bytes that have both the top bit clear and some
                    // other bit set; the byte 0x00 passes.
                    if ((0x80 & chr) != 0x80 && (0xbf & chr) != 0)
                    {
                        throw new ApplicationException(TextManager.Current["hch.InvalidUTFStringFormat"]);
                    }

                    // For example, C3 A9 gives (0x03 << 6) | 0x29, which is 0xE9. The overlong
                    // pair C0 80 yields U+0000, as modified UTF-8 allows.
                    str.Append((char)(((bytes[i-1] & 0x1f) << 6) | (chr & 0x3f)));
                }

                    // 1110xxxx 10xxxxxx 10xxxxxx = 3 byte 16 bits - 1 bit (new format)
                    // ***correct according to the UTF-8 definition

                else if ((0xe0 & chr) == 0xe0 && (0x10 & chr) == 0x00)
                {
                    // Both continuation bytes have to fit inside the buffer.
                    if (i >= (bytes.Length - 2))
                    {
                        throw new ApplicationException(TextManager.Current["hch.InvalidUTFStringFormat"]);
                    }

                    byte byte2 = bytes[++i];
                    byte byte3 = bytes[++i];
                    if ((0x80 & byte2) != 0x80 && (0xbf & byte2) != 0)
                    {
                        throw new ApplicationException(TextManager.Current["hch.InvalidUTFStringFormat"]);
                    }
                    if ((0x80 & byte3) != 0x80 && (0xbf & byte3) != 0)
                    {
                        throw new ApplicationException(TextManager.Current["hch.InvalidUTFStringFormat"]);
                    }
                    // For example, E2 82 AC gives (0x2 << 12) | (0x02 << 6) | 0x2C, which is
                    // 0x20AC. The result is one UTF-16 unit, so characters above U+FFFF arrive as
                    // two three-byte surrogate sequences.
                    str.Append((char)(((chr & 0x0f) << 12) | ((byte2 & 0x3f) << 6) | (byte3 & 0x3f)));
                }

                    // 11110xxx/11111xxx = non-supported 

                else if (chr == 0xff || ((0x80 & chr) == 0x80 && (0x40 & chr) == 0x00))
                {
                    // This rejects a stray continuation byte (10xxxxxx) and 0xFF. Lead bytes F0 to
                    // FE match no branch and are dropped without an error.
                    throw new ApplicationException(TextManager.Current["hch.InvalidUTFStringFormat"]);
                }
            }

            return str.ToString();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Current position of the stream.
        /// </summary>
        public int Position
        {

            // Positions beyond int.MaxValue wrap when narrowed to int.
            get { return (int)Reader.BaseStream.Position; }
        }

        /// <summary>
        /// BinaryReader stream object.
        /// </summary>
        private BinaryReader Reader
        {
            get { return m_Reader; }
        }

        #endregion
    }
}
