/*
 * Holds one path record: its label, the number of points along it and a cache of point results.
 * Lookups that miss the cache ask PathResultDataFileSection for that point of this record by the
 * stored record index. AddPoint fills the cache.
 */
using System.Collections.Generic;

using Syrofen.Calculations.Hammer.HOFReader;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	/// <summary>
	/// Summary description for HammerPathResultData.
	/// </summary>
	public class HammerPathResultData : IHammerPathResultData
	{
		#region Constructors
		/// <summary>
		/// numberOfPoints is reported by GetNumberOfPoints and used as the cache capacity; point
		/// indices are not checked against it.
		/// </summary>
		public HammerPathResultData( PathResultDataFileSection pathResultDataFileSection, int recordIndex, int numberOfPoints)
		{
			this.m_pathResultDataFileSection = pathResultDataFileSection;
			this.m_recordIndex = recordIndex;
			this.m_numberOfPoints = numberOfPoints;
		}
		#endregion Constructors

		#region IHammerPathResultData Members
		public string Label
		{
			get
			{
				return this.m_label;
			}
			set
			{
				this.m_label = value;
			}
		}

		public int GetNumberOfPoints()
		{
			return this.NumberOfPoints;
		}

		/// <summary>
		/// Cached points are returned without reading the file; otherwise the section is asked with
		/// this record's index.
		/// </summary>
		public IHammerPathPointsResultData GetPathPointsDataItem( int index)
		{
			if( this.PathPoints.ContainsKey( index))
			{
				return this.PathPoints[index];
			}

			return this.PathResultDataFileSection.GetPathPointsDataItem( this.RecordIndex, index);
		}
		#endregion IHammerPathResultData Members

		#region Public Methods
		/// <summary>
		/// Replaces any entry already stored at index.
		/// </summary>
		public void AddPoint( int index, IHammerPathPointsResultData hammerPathPointsResultData)
		{
			this.PathPoints[ index] = hammerPathPointsResultData;
		}
		#endregion Public Methods

		#region Private Properties
		private PathResultDataFileSection PathResultDataFileSection
		{
			get
			{
				return this.m_pathResultDataFileSection;
			}
		}

		private int RecordIndex
		{
			get
			{
				return this.m_recordIndex;
			}
		}

		private int NumberOfPoints
		{
			get
			{
				return this.m_numberOfPoints;
			}
		}

		/// <summary>
		/// Created on first access, with NumberOfPoints as the capacity hint.
		/// </summary>
		private Dictionary<int, IHammerPathPointsResultData> PathPoints
		{
			get
			{
				if( this.m_pathPoints == null)
				{
					this.m_pathPoints = new Dictionary<int, IHammerPathPointsResultData>( this.NumberOfPoints);
				}

				return this.m_pathPoints;
			}
		}
		#endregion Private Properties
		
		#region Private Fields
		private string m_label;
		private PathResultDataFileSection	m_pathResultDataFileSection;
		private	int m_recordIndex;
		private int m_numberOfPoints;
		private Dictionary<int, IHammerPathPointsResultData> m_pathPoints;
		#endregion Private Fields
	}
}
