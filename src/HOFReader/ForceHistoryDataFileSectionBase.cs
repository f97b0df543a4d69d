/*
 * Parses force history records on top of the nested record logic of NestedDynamicFileSection. Each
 * record is a node number followed by a series of time steps. Records are kept in SectionData and
 * their time steps inside HammerForceHistoryResultData, so the file is read only for items not yet
 * cached. When the section is absent, both lookups return empty objects instead of reading.
 */
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	/// <summary>
	/// Summary description for ForceHistoryDataFileSectionBase.
	/// </summary>
	public abstract class ForceHistoryDataFileSectionBase : NestedDynamicFileSection
	{
		public ForceHistoryDataFileSectionBase( long sectionOffset, BinaryReader binaryReader) : base( sectionOffset, binaryReader)
		{
		}

		#region Public Methods
		/// <summary>
		/// After ReadSectionRecord the entry is taken from SectionData; the cast yields null if
		/// nothing is stored under index.
		/// </summary>
		public IHammerForceHistoryResultData GetForceHistoryData( int index)
		{
			if( !this.SectionExists)
			{
				return new HammerForceHistoryResultData( this, index, 0);
			}

			this.ReadSectionRecord( index);
			
			return (IHammerForceHistoryResultData)this.SectionData[ index];
		}

		/// <summary>
		/// Loads the parent record first because ReadNestedRecord fetches it from SectionData to
		/// attach the step. Afterwards the record answers from its own cache instead of calling
		/// back here.
		/// </summary>
		public IHammerForceHistoryTimestepResultData GetForceHistoryTimestepDataItem( int historyIndex, int timeStepIndex)
		{
			if( !this.SectionExists)
			{
				return (IHammerForceHistoryTimestepResultData)new HammerForceHistoryTimestepResultData();
			}

			IHammerForceHistoryResultData hammerForceHistoryResultData = this.GetForceHistoryData( historyIndex);
			
			this.ReadNestedSectionRecord( historyIndex, timeStepIndex);

			return hammerForceHistoryResultData.GetForceHistoryTimestepDataItem( timeStepIndex);
		}
		#endregion Public Methods

		#region Protected Methods
		protected override void ReadRecord( int recordIndex)
		{
			base.ReadRecord( recordIndex);

			// The base call runs first; NestedRecordCounts then supplies this record's time-step
			// count.
			HammerForceHistoryResultData hammerForceHistoryResultData = new HammerForceHistoryResultData( this, recordIndex, (int)this.NestedRecordCounts[ recordIndex]);
			
			this.ReadAndCompareByteCode( 2);
			
			hammerForceHistoryResultData.Node = this.ReadInt32();
		
			this.SectionData[ recordIndex] = hammerForceHistoryResultData;
		}

		/// <summary>
		/// Skips exactly what ReadRecord reads after the base call: the field byte (1) plus a
		/// tagged int32 (INT32_SIZE 5) = 6 bytes.
		/// </summary>
		protected override void FastSeekRecord()
		{
			this.SeekForwardBy( 6);
		}

		/// <summary>
		/// Each of the five values is a field number 1 to 5 followed by a tagged float, so one time
		/// step is 5 × (1 + FLOAT_SIZE) = 30 bytes. A field out of order throws from
		/// ReadAndCompareByteCode.
		/// </summary>
		protected override void ReadNestedRecord( int recordIndex, int nestedRecordIndex)
		{
			HammerForceHistoryTimestepResultData hammerForceHistoryTimestepResultData = new HammerForceHistoryTimestepResultData();

			this.ReadAndCompareByteCode( 1);

			hammerForceHistoryTimestepResultData.Time = this.ReadFloat();

			this.ReadAndCompareByteCode( 2);

			hammerForceHistoryTimestepResultData.X = this.ReadFloat();

			this.ReadAndCompareByteCode( 3);

			hammerForceHistoryTimestepResultData.Y = this.ReadFloat();

			this.ReadAndCompareByteCode( 4);

			hammerForceHistoryTimestepResultData.Z = this.ReadFloat();

			this.ReadAndCompareByteCode( 5);

			hammerForceHistoryTimestepResultData.Magnitude = this.ReadFloat();

			// The parent record must already be in SectionData; otherwise the cast yields null and
			// AddTimeStep throws NullReferenceException.
			HammerForceHistoryResultData hammerForceHistoryResultData = (HammerForceHistoryResultData)this.SectionData[ recordIndex];
			
			hammerForceHistoryResultData.AddTimeStep( nestedRecordIndex, (IHammerForceHistoryTimestepResultData)hammerForceHistoryTimestepResultData);
		}		
		#endregion Protected Methods

		#region ForceHistoryDataFileSectionBase abstract and virtual property implementations
		protected override byte RecordByteCode
		{
			get
			{
				return 1;
			}
		}
		
		protected override byte NestedRecordByteCode
		{
			get
			{
				return 1;
			}
		}
		#endregion ForceHistoryDataFileSectionBase abstract and virtual property implementations
	}
}
