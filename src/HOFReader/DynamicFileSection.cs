/*
 * Base class for file sections made of a run of same-coded records that are located once and
 * parsed lazily. When the section exists, the constructor scans from the first record, steps over
 * each record by its stored size, and saves the stream position where each record starts.
 * ReadSectionRecord then seeks to a saved position, checks the record code, skips the start block,
 * and lets the subclass's ReadRecord parse the record into SectionData. SectionData also works as
 * a cache, so each record is parsed at most once. GetAllData sends every record through this path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
    public abstract class DynamicFileSection : FileSectionBase
    {
        #region Fields

        private List<long> m_recordPositions;
        private int m_recordCount;

        #endregion

        #region Constructors
        
        public DynamicFileSection(long sectionOffset, BinaryReader binaryReader)
            : base(sectionOffset, binaryReader)
        {
            if (SectionExists)
            {
                CacheRecordPositions();
            }
        }
        
        #endregion

        #region Methods

        #region Public Methods

        public virtual IDictionary GetAllData()
        {
            if (!SectionExists)
            {
                // An absent section returns a new empty table rather than SectionData.
                return new Hashtable();
            }

            for (int i = 0; i < RecordCount; i++)
            {
                ReadSectionRecord(i);
            }

            return SectionData;
        }

        #endregion

        #region Protected Methods

        protected void SeekToRecordIndex(int recordIndex)
        {
            // Guards the list lookup below against indexes past the cached positions.
            if (recordIndex >= RecordPositions.Count)
            {
                throw new IndexOutOfRangeException("Attempt to seek past number of known records.");
            }

            Stream.Seek(RecordPositions[recordIndex], SeekOrigin.Begin);
        }

        protected void ReadSectionRecord(int recordIndex)
        {
            // SectionData works as a cache, so an index that was already parsed is answered
            // without touching the stream.
            if (!SectionData.ContainsKey(recordIndex))
            {
                SeekToRecordIndex(recordIndex);
                // The record code must be checked and the start block skipped before ReadRecord
                // runs, because subclasses begin parsing at the first field.
                CheckAndSeekPastStartBlock();
                ReadRecord(recordIndex);
            }
        }

        protected void CheckAndSeekPastStartBlock()
        {
            ReadAndCompareByteCode(RecordByteCode);
            Stream.Seek(StartBlockSize, System.IO.SeekOrigin.Current);
        }

        protected abstract void ReadRecord(int recordIndex);

        #endregion

        #region Private Methods

        private void CacheRecordPositions()
        {
            SeekToStartOfFirstSectionRecord();

            // cache/mark first record start
            RecordPositions.Add(Stream.Position);

            // scan/jump through all record headers
            // and check assert on the next record type code.
            while (CheckByteCodeSafe(RecordByteCode) && GetSectionSizeCanBeRead())
            {
                // Skips the size-counted body plus one more byte, which lines up with the 0 footer
                // the writer puts after each closed block. The position reached is cached whether
                // or not another record follows, so RecordPositions ends up holding one entry more
                // than m_recordCount.
                Stream.Seek(ReadSectionSize() + 1, SeekOrigin.Current);

                // Cache/mark record start
                RecordPositions.Add(Stream.Position);
                // Only records whose code and size were readable are counted, so a truncated tail
                // ends the scan instead of throwing.
                m_recordCount++;
            }

            InitializeSectionDataSize(m_recordCount);
        }

        #endregion

        #endregion

        #region Properties

        #region Public Properties

        public int RecordCount
        {
            get
            {
                if (!SectionExists)
                {
                    return 0;
                }

                return m_recordCount;
            }
        }

        protected List<long> RecordPositions
        {
            get
            {
                if (m_recordPositions == null)
                {
                    m_recordPositions = new List<long>(RecordCount);
                }

                return m_recordPositions;
            }
        }

        #endregion

        #region Protected Properties

        protected abstract byte RecordByteCode
        {
            get;
        }

        #endregion

        #endregion
    }
}
