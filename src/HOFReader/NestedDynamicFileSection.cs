/*
 * Extends a record-based section so that each record carries a run of nested blocks. On first
 * need, it walks every record, uses FastSeekRecord to step over the record header, and caches the
 * stream position of each nested block that starts with NestedRecordByteCode, counting them per
 * record. Reading a nested item seeks to its cached position, checks the block marker, skips the
 * start block and hands over to the subclass's ReadNestedRecord. That method expects the parent
 * record to be in SectionData already.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public abstract class NestedDynamicFileSection : DynamicFileSection
	{
		/// <summary>
		/// Set once caching has run, so the walk over the whole section happens at most once per
		/// instance.
		/// </summary>
		bool m_nestedRecordPositionsCached;
		private List<List<long>> m_nestedRecordPositions;
		private int[] m_nestedRecordCounts;

		/// <summary>
		/// Initializes a new instance of the <see cref="NestedDynamicFileSection"/> class.
		/// </summary>
		/// <param name="sectionOffset">The section offset.</param>
		/// <param name="binaryReader">The binary reader.</param>
		public NestedDynamicFileSection(long sectionOffset, BinaryReader binaryReader)
			: base(sectionOffset, binaryReader)
		{
			NestedRecordPositionsCached = false;
		}

		#region Overrides

		public override IDictionary GetAllData()
		{
			if (!SectionExists)
			{
				return new Hashtable();
			}

			// Reads every parent record first, so each nested read below finds its parent in
			// SectionData.
			base.GetAllData();

			for (int recordIndex = 0; recordIndex < RecordCount; recordIndex++)
			{
				for (int nestedRecordIndex = 0; nestedRecordIndex < NestedRecordCounts[recordIndex]; nestedRecordIndex++)
				{
					ReadNestedSectionRecord(recordIndex, nestedRecordIndex);
				}
			}
			
			return SectionData;
		}

		public int GetNestedRecordCountFor(int recordIndex)
		{
			if (!SectionExists)
			{
				return 0;
			}

			// Passes false, so the first call can leave the stream wherever caching stopped.
			CheckNestedRecordPositions(false);

			return NestedRecordCounts[recordIndex];
		}


		protected override void ReadRecord(int recordIndex)
		{
			// Passes true because the caller has positioned the stream at this record's fields,
			// and subclasses read them right after this call.
			CheckNestedRecordPositions(true);
		}

		#endregion

		protected void SeekToNestedRecordIndex(int recordIndex, int nestedRecordIndex)
		{
			CheckNestedRecordPositions(false);

			// A record index beyond the cached positions raises IndexOutOfRangeException, and so
			// does a nested index beyond that record's list.
			if (recordIndex >= RecordPositions.Count)
			{
				throw new IndexOutOfRangeException("Attempt to seek past number of known records.");
			}

			if (nestedRecordIndex >= NestedRecordPositions[recordIndex].Count)
			{
				throw new IndexOutOfRangeException("Attempt to seek past number of known nested records.");
			}

			Stream.Seek(NestedRecordPositions[recordIndex][nestedRecordIndex], SeekOrigin.Begin);
		}

		protected void ReadNestedSectionRecord(int recordIndex, int nestedRecordIndex)
		{
			SeekToNestedRecordIndex(recordIndex, nestedRecordIndex);
			CheckAndSeekPastNestedStartBlock();
			ReadNestedRecord(recordIndex, nestedRecordIndex);
		}

		protected void SeekToNestedRecordOffsetForRecord(int recordIndex)
		{
			SeekToRecordIndex(recordIndex);
			CheckAndSeekPastStartBlock();
			FastSeekRecord();
		}

		protected abstract void FastSeekRecord();

		protected abstract void ReadNestedRecord(int recordIndex, int nestedRecordIndex);

		protected abstract byte NestedRecordByteCode { get; }

		private void CheckAndSeekPastNestedStartBlock()
		{
			ReadAndCompareByteCode(NestedRecordByteCode);
			// After the marker, StartBlockSize bytes are skipped to reach the block's first field.
			Stream.Seek(StartBlockSize, SeekOrigin.Current);
		}

		private void CheckNestedRecordPositions(bool restorePosition)
		{
			if (!NestedRecordPositionsCached && SectionExists)
			{
				long startingPosition = Stream.Position;
				CacheNestedRecordPositions();
				NestedRecordPositionsCached = true;

				if (restorePosition)
				{
					Stream.Seek(startingPosition, SeekOrigin.Begin);
				}
			}
		}

		private void CacheNestedRecordPositions()
		{
			for (int recordIndex = 0; recordIndex < RecordCount; recordIndex++)
			{
				List<long> nestedPositions = NestedRecordPositions[recordIndex];

				// Leaves the stream just past the record header, where the nested run begins.
				SeekToNestedRecordOffsetForRecord(recordIndex);
				// This start position is kept even when no block follows, so each list holds one
				// entry more than the count. For example, three blocks give four positions, and
				// the last one marks where the run ends.
				nestedPositions.Add(Stream.Position);

				while (CheckByteCodeSafe(NestedRecordByteCode) && GetSectionSizeCanBeRead())
				{
					// Jumps over the block using its stored size plus one byte, landing on the
					// next marker or the end of the run.
					Stream.Seek(ReadSectionSize() + 1, SeekOrigin.Current);
					nestedPositions.Add(Stream.Position);
					NestedRecordCounts[recordIndex]++;
				}
			}
		}

		protected List<List<long>> NestedRecordPositions
		{
			get
			{
				if (m_nestedRecordPositions == null)
				{
					// Created on first use with one empty list per record, in record order.
					m_nestedRecordPositions = new List<List<long>>(RecordCount);
					for (int i = 0; i < RecordCount; i++)
					{
						m_nestedRecordPositions.Add(new List<long>());
					}

				}
				return m_nestedRecordPositions;
			}
		}

		protected int[] NestedRecordCounts
		{
			get
			{
				if (m_nestedRecordCounts == null)
				{
					// Counts start at zero and are incremented only during caching.
					m_nestedRecordCounts = new int[RecordCount];
				}
				return m_nestedRecordCounts;
			}
		}

		private bool NestedRecordPositionsCached
		{
			get { return m_nestedRecordPositionsCached; }
			set { m_nestedRecordPositionsCached = value; }
		}
	}
}
