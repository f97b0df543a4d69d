/*
 * Holds one animation record: its time, the point count announced for it and a lazily filled cache
 * of point results. Point lookups check the cache first. On a miss they ask
 * AnimationResultDataFileSection for that point of this record, passing the stored record index.
 */
using System.Collections.Generic;

using Syrofen.Calculations.Hammer.HOFReader;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	/// <summary>
	/// Summary description for HammerAnimationResultData.
	/// </summary>
	public class HammerAnimationResultData : IHammerAnimationResultData
	{
		#region Constructors
		/// <summary>
		/// numberOfPoints is only reported by GetNumberOfPoints and used as the cache capacity;
		/// point indices are not checked against it.
		/// </summary>
		public HammerAnimationResultData( AnimationResultDataFileSection animationResultDataFileSection, int recordIndex, int numberOfPoints)
		{
			this.m_animationResultDataFileSection = animationResultDataFileSection;
			this.m_recordIndex = recordIndex;
			this.m_numberOfPoints = numberOfPoints;
		}
		#endregion Constructors

		#region IHammerAnimationResultData Members
		public float Time
		{
			get
			{
				return this.m_time;
			}
			set
			{
				this.m_time = value;
			}
		}

		/// <summary>
		/// Returns the constructor's count, not the number of points cached so far.
		/// </summary>
		public int GetNumberOfPoints()
		{
			return this.NumberOfPoints;
		}

		public IHammerPointAnimationResultData GetPointAnimationDataItem( int index)
		{
			if( this.AnimationPoints.ContainsKey( index))
			{
				return this.AnimationPoints[index];
			}

			return this.AnimationResultDataFileSection.GetPointAnimationDataItem( this.RecordIndex, index);
		}
		#endregion IHammerAnimationResultData Members

		#region Public Methods
		/// <summary>
		/// Overwrites any point already stored at index.
		/// </summary>
		public void AddPoint( int index, IHammerPointAnimationResultData hammerPointAnimationResultData)
		{
			this.AnimationPoints[ index] = hammerPointAnimationResultData;
		}
		#endregion Public Methods

		#region Private Properties
		private AnimationResultDataFileSection AnimationResultDataFileSection
		{
			get
			{
				return this.m_animationResultDataFileSection;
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
		private Dictionary<int, IHammerPointAnimationResultData> AnimationPoints
		{
			get
			{
				if( this.m_animationPoints == null)
				{
					this.m_animationPoints = new Dictionary<int, IHammerPointAnimationResultData>( this.NumberOfPoints);
				}

				return this.m_animationPoints;
			}
		}
		#endregion Private Properties

		#region Private Fields
		private float m_time;
		private AnimationResultDataFileSection m_animationResultDataFileSection;
		private Dictionary<int, IHammerPointAnimationResultData>  m_animationPoints;

		private int m_recordIndex;
		private int m_numberOfPoints;
		#endregion Private Fields		
	}
}
