namespace Syrofen.Calculations.Hammer.Support
{
    using System;
    using System.Text;
    using System.IO;

    /// <summary>
    ///  This class replicates the HammerFileIOWriter from the C++ codebase.
    ///  Where C# is strict about types, many of the methods accept an object
    ///  since 'long *' type will be automatically upcast when passed as an object 
    /// </summary>
    public class HammerFileIOWriter
    {
        /// <summary>
        /// Low level buffer to store all of the bytes.   The HammerFileIO version of this class 
        /// will rotate different 1MB chunks of memory in and out of RAM when memory couldn't
        /// contain the entire file.   This is faster on x64 systems with lots of memory since
        /// it will always grab RAM -> RAM instead of having to access disk.   This also 
        /// makes it easier to port into C# since there is no disk streaming to deal with.   
        /// </summary>
        private byte[] m_Buffer = new byte[16 * 1024];

        ///  Set the Threshold so that it always has space left over for a record.   
        ///  The largest record is a string with size 64K bytes
        private int m_BufferFilledThreshold = (int)(14 * 1024);

        /// <summary>
        /// Binary writer for the output file
        /// </summary>
        private BinaryWriter m_Writer;

        /// <summary>
        /// Variable to keep track of the serialization stream position
        /// </summary>
        private long m_Position;

        /// <summary>
        /// Location of the anchor for the buffer in the file
        /// </summary>
        private long m_BufferAnchor;

        /// <summary>
        /// Number of bytes used in the buffer
        /// </summary>
        private int m_BufferUsedByteCount;

        /// <summary>
        /// Offset from the beginning of the buffer to 
        /// the writer's current position
        /// </summary>
        private int m_BufferOffset;

        private static readonly int SIZEOF_BOOL = 1;
        private static readonly int SIZEOF_INT = 4;
        private static readonly int SIZEOF_UINT = 4;
        private static readonly int SIZEOF_SHORT = 2;
        private static readonly int SIZEOF_LONG = 8;
        private static readonly int SIZEOF_FLOAT = 4;
        private static readonly int SIZEOF_DOUBLE = 8;
        // Note that unlike the C++ Version, there is no HAMMER_BLOCK_WRITTEN
        // because no disk streaming is needed

        /// <summary>
        /// Handle to a .NET binary writer
        /// </summary>
        private BinaryWriter Writer
        {
            get { return m_Writer; }
        }
    
        /// <summary>
        /// Access the current position in the serialization file
        /// </summary>
        public long Position
        {
            get { return m_Position; }
        }
    
        /// <summary>
        /// Close the file and clean up the resources
        /// </summary>
        public void Close()
        {
            // Calling Close again is a no-op because the writer is cleared after the first close.
            if (m_Writer != null)
            {
                // Buffered bytes exist only in memory until flushed, so closing without this flush
                // would drop them.
                this.ForceFlush();
                m_Writer.Close();
                m_Writer = null;
            }
        }
    
        /// <summary>
        /// Open source from a filename
        /// </summary>
        /// <returns>true if successful, false otherwise</returns>
        public bool Open(string filenameToCreate)
        {
            FileStream fileStream = new FileStream
                (filenameToCreate,
                FileMode.Create, FileAccess.Write, FileShare.Read);
                
            if (fileStream == null)
            {
                return false;
            }
    
            m_Writer = new BinaryWriter
                (fileStream,
                System.Text.Encoding.ASCII);
    
            // A newly created file starts at 0, so this matches the anchor of 0 set next.
            m_Position = this.Writer.BaseStream.Position;
            m_BufferAnchor = 0;
            m_BufferUsedByteCount = m_BufferOffset = 0;
            return true;
        }
    
        /// <summary>
        /// Change the current position (seek) to the specified offset based on the origin.
        /// Note that this doesn't always write to disk, since it may be moving into 
        /// another position in the buffer
        /// </summary>
        /// <param name="offset">offset to move.</param>
        /// <param name="origin">anchoring point</param>
        public void Seek(int offset, SeekOrigin origin)
        {
            bool flushed = false;
            // The offset is made absolute first, so the range test against the buffer anchor and
            // the tracked position hold for every origin. The end of the file is the end of the
            // buffered data when that lies past the stream's length.
            if (origin == SeekOrigin.Current)
            {
                offset = (int)(m_Position + offset);
            }
            else if (origin == SeekOrigin.End)
            {
                offset = (int)(Math.Max(this.Writer.BaseStream.Length, m_BufferAnchor + m_BufferUsedByteCount) + offset);
            }

            // An offset exactly at anchor plus used count counts as inside, so seeking to the end
            // of buffered data never flushes.
            if (offset < m_BufferAnchor || offset > m_BufferAnchor + m_BufferUsedByteCount)
            {
                // Offset is outside the buffer.   Have to flush & seek
                this.ForceFlush();
                flushed = true;
                // The flush must come before the stream seek so buffered bytes land at the anchor
                // they were recorded against, not at the new position.
                this.Writer.Seek(offset, SeekOrigin.Begin);
            }

            m_Position = offset;

            if (flushed)
            {
                m_BufferAnchor = m_Position;
                m_BufferOffset = 0;
            }
            else
            {
                // New offset is within the buffer, update
                // m_BufferOffset but don't touch disk
                m_BufferOffset = (int)(m_Position - m_BufferAnchor);
            }
        }
    
        /// <summary>
        /// Write a control code to the stream
        /// </summary>
        public void Write(byte code)
        {
            // Every write but a string's stores bytes at the current offset with no bounds check,
            // so the threshold must leave room for the largest of them.
            m_Buffer[m_BufferOffset] = code;
            this.UpdateFilePosition(HammerFileIOWriter.SIZEOF_BOOL);
        }
    
        /// <summary>
        /// Write an integer to the stream
        /// </summary>
        public void Write(int val)
        {
            this.Write((byte)1);
            this.WriteRawInt(val);
        }
    
        /// <summary>
        /// Write a long/unsigned long to the stream
        /// </summary>
        public void Write(ulong val)
        {
            this.Write((byte)2);
            this.WriteRawLong(val);
        }
    
        /// <summary>
        /// Write a float/double to the stream - C# has no built in transform for double word float pt
        /// </summary>
        public void Write(float val)
        {
            this.Write((byte)3);
            this.WriteRawFloat(val);
        }

        /// <summary>
        /// Write a float/double to the stream - C# has no built in transform for double word float pt
        /// </summary>
        public void Write(double val)
        {
            this.Write((byte)4);
            this.WriteRawDouble(val);
        }
    
        /// <summary>
        /// Write a boolean to the stream as a single byte (0x1 / 0x0)
        /// </summary>
        public void Write(bool val)
        {
            this.Write((byte)5);
            // The value byte follows the type code 5, so a boolean record is two bytes, e.g. true
            // writes 05 01.
            m_Buffer[m_BufferOffset] = val ? (byte)1 : (byte)0;
            this.UpdateFilePosition(HammerFileIOWriter.SIZEOF_BOOL);
        }
    
        /// <summary>
        /// Write a string to the stream
        /// </summary>
        public void Write(string val)
        {
            this.Write((byte)6);
            byte[] vs = Encoding.UTF8.GetBytes(val);
            // The length prefix is the UTF-8 byte count, not the character count, in two bytes
            // that the reader takes as unsigned, so it describes strings up to 65535 bytes; the
            // string record then carries code 6, two length bytes and the raw bytes.
            this.WriteRawShort((short)vs.Length);
            // A string longer than the space left in the buffer grows the buffer, since the flush
            // check runs only after the copy.
            if (m_BufferOffset + vs.Length > m_Buffer.Length)
            {
                Array.Resize(ref m_Buffer, m_BufferOffset + vs.Length);
            }
            Array.Copy(vs, 0, m_Buffer, m_BufferOffset, vs.Length);
            this.UpdateFilePosition(vs.Length);
        }
    
        /// <summary>
        /// Write raw interger to the stream
        /// </summary>
        public void WriteRawInt(int val)
        {
            byte[] vs = BitConverter.GetBytes(val);
            // BitConverter yields machine byte order; reversing gives big-endian output on
            // little-endian hosts, e.g. 1 becomes 00 00 00 01.
            Array.Reverse(vs);
            Array.Copy(vs, 0, m_Buffer, m_BufferOffset, HammerFileIOWriter.SIZEOF_INT);
            this.UpdateFilePosition(HammerFileIOWriter.SIZEOF_INT);
        }

        /// <summary>
        /// Write raw unsigned integer to the stream
        /// </summary>
        public void WriteRawUInt(uint val)
        {
            byte[] vs = BitConverter.GetBytes(val);
            Array.Reverse(vs);
            Array.Copy(vs, 0, m_Buffer, m_BufferOffset, HammerFileIOWriter.SIZEOF_UINT);
            this.UpdateFilePosition(HammerFileIOWriter.SIZEOF_UINT);
        }

        /// <summary>
        /// Write raw short to the stream
        /// </summary>
        public void WriteRawShort(short val)
        {
            byte[] vs = BitConverter.GetBytes(val);
            Array.Reverse(vs);
            Array.Copy(vs, 0, m_Buffer, m_BufferOffset, HammerFileIOWriter.SIZEOF_SHORT);
            this.UpdateFilePosition(HammerFileIOWriter.SIZEOF_SHORT);

        }
    
        /// <summary>
        /// Write raw long to the stream
        /// </summary>
        public void WriteRawLong(ulong val)
        {
            byte[] vs = BitConverter.GetBytes(val);
            Array.Reverse(vs);
            Array.Copy(vs, 0, m_Buffer, m_BufferOffset, HammerFileIOWriter.SIZEOF_LONG);
            this.UpdateFilePosition(HammerFileIOWriter.SIZEOF_LONG);
        }
    
        /// <summary>
        /// Write raw float to the stream
        /// </summary>
        public void WriteRawFloat(float val)
        {
            byte[] vs = BitConverter.GetBytes(val);
            Array.Reverse(vs);
            Array.Copy(vs, 0, m_Buffer, m_BufferOffset, HammerFileIOWriter.SIZEOF_FLOAT);
            this.UpdateFilePosition(HammerFileIOWriter.SIZEOF_FLOAT);
        }
    
        /// <summary>
        /// Write raw double to the stream (use C# float & C++ float64 due to delineation)
        /// </summary>
        public void WriteRawDouble(double val)
        {
            byte[] vs = BitConverter.GetBytes(val);
            Array.Reverse(vs);
            Array.Copy(vs, 0, m_Buffer, m_BufferOffset, HammerFileIOWriter.SIZEOF_DOUBLE);
            this.UpdateFilePosition(HammerFileIOWriter.SIZEOF_DOUBLE);
        }
    
        /// <summary>
        /// See if there is anything that needs to be written to the file
        /// </summary>
        private void FlushIfNeeded()
        {
            // The test is strictly greater, so the buffer flushes only once more than 14K bytes
            // are in use, leaving at most about 2K for the next record.
            if (m_BufferUsedByteCount > m_BufferFilledThreshold)
            {
                this.ForceFlush();
            }
        }

        /// <summary>
        /// Write the used part of the buffer to disk and reset the buffer
        /// </summary>
        private void ForceFlush()
        {
            // With nothing buffered the stream is left untouched but the anchor and offsets are
            // still reset.
            if (m_BufferUsedByteCount > 0)
            {
                this.Writer.Write(this.m_Buffer, 0, m_BufferUsedByteCount);
            }

            // Position already includes the bytes just written, so the new anchor is the file
            // offset right after the flushed data.
            m_BufferAnchor = this.Position;
            m_BufferOffset = 0;
            m_BufferUsedByteCount = 0;
        }

        /// <summary>
        /// Index into the buffer for the amount of size requested;
        /// if the filled threshold is exceeded, force a write out to disk.   
        /// </summary>
        private void UpdateFilePosition(int size)
        {
            m_Position += size;

            // if the write runs past the end of used buffer, increase used amount
            if (m_BufferOffset + size > m_BufferUsedByteCount)
            {
                // A write that starts inside earlier data and runs past the end grows the used
                // count too, so its trailing bytes are flushed.
                m_BufferUsedByteCount = m_BufferOffset + size;
            }

            m_BufferOffset += size;
            // The flush check follows every field, including a type code, so a record may be split
            // across two disk writes.
            FlushIfNeeded();
        }
    
    }
}
