/*
 * Holds one history record: pipe and node numbers, its time-step count and a cache of time steps
 * read so far. Lookups that miss the cache ask HistoryResultDataFileSection for that time step of
 * this record, using the record index given at construction. AddTimeStep is how entries get into
 * the cache.
 */
using System.Collections.Generic;

using Syrofen.Calculations.Hammer.HOFReader;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	/// <summary>
	/// Summary description for HammerHistoryResultData.
	/// </summary>
	public class HammerHistoryResultData : IHammerHistoryResultData
	{
		#region Constructors
		/// <summary>
		/// numberOfTimeSteps is reported by GetNumberOfTimesteps and sizes the cache; indices are
		/// not checked against it.
		/// </summary>
		public HammerHistoryResultData( HistoryResultDataFileSection historyResultDataFileSection, int recordIndex, int numberOfTimeSteps)
		{
			this.m_historyResultDataFileSection = historyResultDataFileSection;
			this.m_recordIndex = recordIndex;
			this.m_numberOfTimeSteps = numberOfTimeSteps;
		}
		#endregion Constructors

		#region IHammerHistoryResultData Members
		public int Pipe
		{
			get
			{
				return this.m_pipe;
			}
			set
			{
				this.m_pipe = value;
			}
		}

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

		public int GetNumberOfTimesteps()
		{
			return this.NumberOfTimeSteps;
		}

		/// <summary>
		/// A cached step is returned without touching the file; otherwise the section is asked.
		/// </summary>
		public IHammerHistoryTimestepResultData GetHistoryTimestepDataItem( int index)
		{
			if( this.TimeSteps.ContainsKey( index))
			{
				return this.TimeSteps[index];
			}

			return this.HistoryResultDataFileSection.GetHistoryTimestepDataItem( this.RecordIndex, index);
		}
		#endregion IHammerHistoryResultData Members

		#region Public Methods
		/// <summary>
		/// Replaces any entry already stored under index.
		/// </summary>
		public void AddTimeStep( int index, IHammerHistoryTimestepResultData hammerHistoryTimestepResultData)
		{
			this.TimeSteps[ index] = hammerHistoryTimestepResultData;
		}
		#endregion Public Methods

		#region Private Properties
		private HistoryResultDataFileSection HistoryResultDataFileSection
		{
			get
			{
				return this.m_historyResultDataFileSection;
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

		/// <summary>
		/// Created on first access, with NumberOfTimeSteps as the capacity hint.
		/// </summary>
		private Dictionary<int, IHammerHistoryTimestepResultData> TimeSteps
		{
			get
			{
				if( this.m_timeSteps == null)
				{
					this.m_timeSteps = new Dictionary<int, IHammerHistoryTimestepResultData>( this.NumberOfTimeSteps);
				}

				return this.m_timeSteps;
			}
		}
		#endregion Private Properties

		#region Private Fields
		private int m_pipe;
		private int m_node;
		private HistoryResultDataFileSection	m_historyResultDataFileSection;
		private int m_recordIndex;
		private int m_numberOfTimeSteps;
		private Dictionary<int, IHammerHistoryTimestepResultData> m_timeSteps;
		#endregion Private Fields
	}
}
