/*
 * Reads one tagged section of a binary results file through a shared BinaryReader. It decides at
 * construction whether the section is present and reads its size. It then offers tag-checked
 * primitive reads that derived sections use to walk their records. Each typed read first consumes
 * a one-byte type tag and throws if it differs (1 int32, 2 uint64, 3 float, 4 double, 5 boolean, 6
 * string), then reads the raw value through a HammerFileIOReader wrapping the same reader. Layout
 * properties are virtual so derived sections can move where records start, and StartOfNextSection
 * lets sections be chained. Every read moves the shared stream position, so seek before reading.
 */
using System;
using System.IO;

using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	/// <summary>
	/// Summary description for FileSectionBase.
	/// </summary>
	public abstract class FileSectionBase
	{
		// Fields
		private long m_sectionOffset;

		/// <summary>
		/// Payload size read from the start block; stays 0 when the section is absent.
		/// </summary>
		private long m_sectionSize;

		private BinaryReader m_binaryReader;

		private Stream m_stream;

		private HammerFileIOReader			m_hammerFileIOReader;

		/// <summary>
		/// Records parsed so far, keyed by record index.
		/// </summary>
		private System.Collections.Hashtable m_sectionData;

		private bool m_sectionExists;

		// Constants
		protected const int INT32_SIZE = 5;// (i4) byte(1) + int32(4) = 5

		protected const int FLOAT_SIZE = 5;// (f4) byte(1) + float(4) = 5

		protected const int DOUBLE_SIZE = 9;// (f8) byte(1) + double(8) = 9

		protected const int BOOLEAN_SIZE = 2;// (b) byte(1) + boolean(1) = 2

		/// <summary>
		/// SectionCode is virtual and read here, so an override runs before the derived constructor
		/// body and must not depend on fields that body sets.
		/// </summary>
		public FileSectionBase( long sectionOffset, BinaryReader binaryReader)
		{
			m_sectionOffset = sectionOffset;

			m_binaryReader = binaryReader;

			this.Stream.Seek( this.SectionOffset, System.IO.SeekOrigin.Begin);

			// The short-circuit matters: with SectionCode 0 no byte is consumed and the section
			// counts as present; otherwise one byte is read, e.g. a section with code 9 exists
			// only if the byte at sectionOffset is 9.
			if ( ( this.SectionCode == 0)
				|| this.CheckByteCodeSafe( this.SectionCode))
			{
				m_sectionExists = true;
		
				this.ReadMainSectionSize(); // sets sectionsize
			}
			else
			{
				// An absent section keeps size 0, and StartOfNextSection then returns this same
				// offset, so the next section probes the same byte.
				m_sectionExists = false;
			}
		}
		#region Protected Methods
		
		/// <summary>
		/// Presizes the table only if neither this nor SectionData has created it yet, so call it
		/// before the first SectionData access for the capacity to count.
		/// </summary>
		protected void InitializeSectionDataSize( int numberOfRecords)
		{
			if( this.m_sectionData == null)
			{
				this.m_sectionData = new System.Collections.Hashtable( numberOfRecords);
			}
		}

		/// <summary>
		/// Absolute seek; with the default layout this is 1 + 10 + 0 = 11 bytes past the section
		/// offset.
		/// </summary>
		protected void SeekToStartOfFirstSectionRecord()
		{
			this.Stream.Seek( this.SectionOffset + this.StartOfFirstSectionRecord , System.IO.SeekOrigin.Begin);
		}

		protected void SeekForwardBy( int byteCount)
		{
			this.Stream.Seek( this.Stream.Position + byteCount, System.IO.SeekOrigin.Begin);
		}

		/// <summary>
		/// Consumes one byte either way and throws InvalidOperationException naming the expected
		/// code on a mismatch.
		/// </summary>
		protected void ReadAndCompareByteCode( byte hammerConstant)
		{
			if( this.Reader.ReadByte() != hammerConstant)
			{
				throw new InvalidOperationException( "Failed to read byte code: " + hammerConstant.ToString());
			}
		}

		/// <summary>
		/// Same check without the exception; the byte is consumed whether or not it matches.
		/// </summary>
		protected bool CheckByteCodeSafe( byte hammerConstant)
		{
			if( this.Reader.ReadByte() != hammerConstant)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Peeks by reading one byte and seeking back one, leaving the position unchanged.
		/// </summary>
		protected bool PreviewByteCode( byte hammerConstant)
		{
			byte readedByte = this.Reader.ReadByte();
			
			this.Stream.Seek( -1, SeekOrigin.Current);
			
			if( readedByte == hammerConstant)
			{
				return true;
			}
			
			return false;
		}

		protected bool GetSectionSizeCanBeRead()
		{
			return true;
		}

		/// <summary>
		/// Seeks to an absolute offset from the start of the stream, then reads the size block
		/// there.
		/// </summary>
		protected long ReadSectionSize( long offset, SeekOrigin seekOrigin)
		{
			this.Stream.Seek( offset, SeekOrigin.Begin);

			return this.ReadSectionSize();
		}

		/// <summary>
		/// A size block is tag 0 followed by a tagged UInt64 (tag 2), returned cast to long.
		/// </summary>
		protected long ReadSectionSize()
		{
			this.ReadAndCompareByteCode( (byte)0);

			return (long)this.ReadUInt64();
		}

		protected string ReadString()
		{
			this.ReadAndCompareByteCode( 6);

			return this.IOReader.ReadRawString();
		}

		protected float ReadFloat()
		{
			this.ReadAndCompareByteCode( 3);

			return this.IOReader.ReadRawFloat();
		}

		protected double ReadDouble()
		{
			this.ReadAndCompareByteCode( 4);

			return this.IOReader.ReadRawDouble();
		}

		protected int ReadInt32()
		{
			this.ReadAndCompareByteCode( 1);

			return this.IOReader.ReadRawInt32();
		}

		protected ulong ReadUInt64()
		{
			this.ReadAndCompareByteCode( 2);

			return this.IOReader.ReadRawUInt64();
		}

		protected bool ReadBoolean()
		{
			this.ReadAndCompareByteCode( 5);

			return this.Reader.ReadBoolean();
		}
		
		/// <summary>
		/// Reads four bytes from startIndex as big-endian: on a little-endian host they are
		/// reversed before conversion, e.g. 00 00 01 02 gives 258. Needs startIndex + 4 &lt;=
		/// bytes.Length, or the copy throws IndexOutOfRangeException.
		/// </summary>
		protected int GetInt32FromBytes( byte[] bytes, int startIndex)
		{
			byte[] buffer = new byte[4];
			
			for( int i = 0; i < 4; i++)
			{
				buffer[i] = bytes[i + startIndex];
			}
			
			if( BitConverter.IsLittleEndian)
			{
				Array.Reverse( buffer);
			}
		
			return BitConverter.ToInt32( buffer, 0);
		}

		/// <summary>
		/// Same big-endian handling as GetInt32FromBytes, producing a single-precision float.
		/// </summary>
		protected float GetSingleFromBytes( byte[] bytes, int startIndex)
		{
			byte[] buffer = new byte[4];
			
			for( int i = 0; i < 4; i++)
			{
				buffer[i] = bytes[i + startIndex];
			}
			
			if( BitConverter.IsLittleEndian)
			{
				Array.Reverse( buffer);
			}
		
			return BitConverter.ToSingle( buffer, 0);
		}
		#endregion Protected Methods

		private void ReadMainSectionSize()
		{
			this.m_sectionSize = this.ReadSectionSize( this.SectionOffset + this.StartBlockOffset, SeekOrigin.Begin);
		}

		#region Public Properties
		/// <summary>
		/// Example: offset 100 and size 50 give SectionEnd 100 + 50 + 10 + 1 = 161, so the next
		/// section starts at 162.
		/// </summary>
		public long StartOfNextSection
		{
			get
			{
				if( !this.SectionExists)
				{
					return this.SectionOffset;
				}

				return this.SectionEnd + 1;
			}
		}

		public bool SectionExists
		{
			get
			{
				return this.m_sectionExists;
			}
		}

		/// <summary>
		/// Offset plus payload plus the 10-byte start block plus 1 for the section code byte; 0
		/// when absent.
		/// </summary>
		public virtual long SectionEnd
		{
			get
			{
				if( !this.SectionExists)
				{
					return 0;
				}

				return this.SectionOffset + this.SectionSize + this.StartBlockSize + 1;
			}
		}

		protected virtual byte SectionCode
		{
			get
			{
				return (byte)0;
			}
		}

		/// <summary>
		/// Distance from SectionOffset to the size block; 1 skips the section code byte.
		/// </summary>
		protected virtual long StartBlockOffset
		{
			get
			{
				return 1;
			}
		}

		protected virtual long PostStartBlockDataSize
		{
			get
			{
				return 0;
			}
		}
		#endregion PublicProperties

		#region Protected Properties		
		protected long StartOfFirstSectionRecord
		{
			get
			{
				return this.StartBlockOffset + this.StartBlockSize + this.PostStartBlockDataSize;
			}
		}

		/// <summary>
		/// Matches the block ReadSectionSize reads: tag 0, tag 2 and the size value, taking the raw
		/// UInt64 as eight bytes (1 + 1 + 8).
		/// </summary>
		protected long StartBlockSize
		{
			get
			{
				return 10;
			}
		}

		protected long SectionOffset
		{
			get
			{
				return this.m_sectionOffset;
			}
		}

		protected long SectionSize
		{
			get
			{
				return this.m_sectionSize;
			}
		}

		protected long Position
		{
			get
			{
				return this.Stream.Position;
			}
		}

		protected BinaryReader Reader
		{
			get
			{
				return this.m_binaryReader;
			}
		}

		protected Stream Stream
		{
			get
			{
				if( this.m_stream == null)
				{
					this.m_stream = this.Reader.BaseStream;
				}

				return this.m_stream;
			}
		}

		protected HammerFileIOReader IOReader
		{
			get
			{
				if( this.m_hammerFileIOReader == null)
				{
					this.m_hammerFileIOReader = new HammerFileIOReader( this.Reader);
				}

				return this.m_hammerFileIOReader;
			}
		}

		/// <summary>
		/// Created without a capacity when InitializeSectionDataSize has not run first.
		/// </summary>
		protected System.Collections.Hashtable SectionData
		{
			get
			{
				if( this.m_sectionData == null)
				{
					this.m_sectionData = new System.Collections.Hashtable();
				}

				return this.m_sectionData;
			}
		}
		#endregion Protected Properties
	}
}
