/*
 * Holds one force history record: its node number, its time-step count and a cache of time steps
 * read so far. ForceHistoryDataFileSectionBase creates it while reading a record and fills the
 * cache through AddTimeStep when it reads a time step. Lookups that miss the cache go back to that
 * section with this record's index.
 */
using System.Collections.Generic;

using Syrofen.Calculations.Hammer.HOFReader;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	/// <summary>
	/// Summary description for HammerForceHistoryResultData.
	/// </summary>
	public class HammerForceHistoryResultData : IHammerForceHistoryResultData
	{
		#region Constructors
		/// <summary>
		/// numberOfTimeSteps is 0 for the placeholder the section returns when it is absent.
		/// </summary>
		public HammerForceHistoryResultData( ForceHistoryDataFileSectionBase forceHistoryDataFileSection, int recordIndex, int numberOfTimeSteps)
		{
			this.m_forceHistoryDataFileSection = forceHistoryDataFileSection;
			this.m_recordIndex = recordIndex;
			this.m_numberOfTimeSteps = numberOfTimeSteps;
		}
		#endregion Constructors

		#region IHammerForceHistoryResultData Members
		public int Node
		{
			get
			{
				return this.m_node;
			}
			set
			{
				this.m_node = value;
			}
		}

		/// <summary>
		/// Count from the constructor, independent of how many time steps are cached.
		/// </summary>
		public int GetNumberOfTimesteps()
		{
			return this.NumberOfTimeSteps;
		}

		/// <summary>
		/// On a miss, the section reads the step, adds it here through AddTimeStep and calls this
		/// method again, which then hits the cache.
		/// </summary>
		public IHammerForceHistoryTimestepResultData GetForceHistoryTimestepDataItem( int index)
		{
			if( this.TimeSteps.ContainsKey( index))
			{
				return this.TimeSteps[index];
			}

			return this.ForceHistoryDataFileSection.GetForceHistoryTimestepDataItem( this.RecordIndex, index);
		}
		#endregion IHammerForceHistoryResultData Members

		#region Public Methods
		/// <summary>
		/// A later call for the same index replaces the earlier entry.
		/// </summary>
		public void AddTimeStep( int index, IHammerForceHistoryTimestepResultData hammerForceHistoryTimestepResultData)
		{
			this.TimeSteps[ index] = hammerForceHistoryTimestepResultData;
		}
		#endregion Public Methods

		#region Private Properties		
		private ForceHistoryDataFileSectionBase ForceHistoryDataFileSection
		{
			get
			{
				return this.m_forceHistoryDataFileSection;
			}
		}

		private int RecordIndex
		{
			get
			{
				return this.m_recordIndex;
			}
		}

		private int NumberOfTimeSteps
		{
			get
			{
				return this.m_numberOfTimeSteps;
			}
		}

		private Dictionary<int, IHammerForceHistoryTimestepResultData> TimeSteps
		{
			get
			{
				if( this.m_timeSteps == null)
				{
					this.m_timeSteps = new Dictionary<int, IHammerForceHistoryTimestepResultData>( this.NumberOfTimeSteps);
				}

				return this.m_timeSteps;
			}
		}
		#endregion Private Properties
		
		#region Private Fields
		private int m_node;
		private ForceHistoryDataFileSectionBase	m_forceHistoryDataFileSection;
		private int m_recordIndex;
		private int m_numberOfTimeSteps;
		private Dictionary<int, IHammerForceHistoryTimestepResultData> m_timeSteps;
		#endregion Private Fields
	}
}
