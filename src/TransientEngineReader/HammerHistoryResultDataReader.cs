/*
 * Loads transient history results from a binary or text result file into a list of
 * HammerHistoryResultData objects, with one object for each distinct element key found in the
 * file. The public Load methods check that the file exists and then hand off to a private parser.
 * Each parser reads records in order, groups records that share a key into the same history
 * object, and lets that object parse the record itself. It passes along the pipe and node maps and
 * the unit manager given to the constructor. Histories go into one lazily created list that is
 * never cleared, so loading twice keeps the results of both files.
 */
using System;
using System.IO; 

using Syrofen.Support.Support;
using Syrofen.Domain;
using Syrofen.Calculations.Support;
using Syrofen.Calculations.Hammer.Support;
using System.Collections;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	public class HammerHistoryResultDataReader
    {
	    HammerUnitManager m_HammerUnitManager;
        ArrayList m_Histories;
        IDictionary m_NodeIdToNodeMap;
        IDictionary m_PipeIdToPipeMap;

        public HammerHistoryResultDataReader(IDictionary pipeIdToPipeMap, IDictionary nodeIdToNodeMap, HammerUnitManager unitManager)
		{
            m_PipeIdToPipeMap = pipeIdToPipeMap;
            m_NodeIdToNodeMap = nodeIdToNodeMap;
            m_HammerUnitManager = unitManager;
		}

        /// <summary>
        /// Returns false only when the file does not exist or its version byte is rejected;
        /// otherwise it returns true, and a read error or corrupt record surfaces as an exception.
        /// </summary>
        public bool LoadAllDataFromBinaryFile(string filename, float volumeFactor, float flowFactor)
        {
            //check input
            if (File.Exists(filename) == false)
            {
                return false;
            }

            return LoadDataFromBinaryFile(filename, volumeFactor, flowFactor);
        }
        public bool LoadAllDataFromTextFile(string filename, float volumeFactor, float flowFactor)
        {
            //check input
            if (File.Exists(filename) == false)
            {
                return false;
            }

            return LoadDataFromTextFile(filename, volumeFactor, flowFactor);
        }
        /// <summary>
        /// Created on first access so callers always get a list, empty if nothing was loaded; every
        /// load appends to this same list.
        /// </summary>
        public ArrayList Histories
        {
            get
            {
                if (m_Histories == null)
                {
                    m_Histories = new ArrayList();
                }

                return m_Histories;
            }
        }

        IDictionary NodeIDToNodeMap
        {
            get
            {
                return m_NodeIdToNodeMap;
            }
        }
        IDictionary PipeIdToPipeMap
        {
            get
            {
                return m_PipeIdToPipeMap;
            }
        }
        HammerUnitManager UnitManager
        {
            get
            {
                return m_HammerUnitManager;
            }
        }

        bool LoadDataFromBinaryFile(string filename, float volumeFactor, float flowFactor)
        {

            using (BinaryReader br = new BinaryReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                HammerHistoryResultData data = null;

                // Keyed by element type and id together, so records for the same element collapse
                // into one history object, while Histories keeps the order in which each element
                // first appears.
                IDictionary idMap = new Hashtable();

                // Read results
                int fileVersion = br.ReadByte();
                if (VerifyVersion(fileVersion) == false)
                {
                    return false;
                }
                // These header fields are read only to move the stream past the header to the
                // first record.
                int elementCount1 = br.ReadInt32();
                int elementCount2 = br.ReadInt32();
                float maxGasVolume = br.ReadSingle();
                float maxGasPressure = br.ReadSingle();
                float maxWaterLevel = br.ReadSingle();

                // Reads until the stream sits exactly at its end; the next pass reads a type and
                // id directly, so each ReadResultRecord call must leave the stream at the start of
                // the next record.
                while (br.BaseStream.Position != br.BaseStream.Length)
                {
                    // Read in Type and Identification Number.
                    int elementType = br.ReadInt32();
                    float elementID = br.ReadSingle();

                    Pair idpair = new Pair(elementType, elementID);
                    data = idMap[idpair] as HammerHistoryResultData;
                    if (data == null)
                    {
                        data = new HammerHistoryResultData(UnitManager);
                        Histories.Add(data);
                        idMap.Add(idpair, data);
                    }

                    // an exception will be thrown if the file is corrupted
                    data.ReadResultRecord(br, elementType, elementID, volumeFactor, flowFactor, PipeIdToPipeMap, NodeIDToNodeMap);
                }
            }

                return true;

        }

        bool LoadDataFromTextFile(string filename, float volumeFactor, float flowFactor)
        {

            using (StreamReader reader = new StreamReader(filename))
            {
                HammerHistoryResultData data = null;

                IDictionary idMap = new Hashtable();

                string id;

                // skip the header
                string line = reader.ReadLine();

                // loop through the rest of the lines
                while (reader.Peek() >= 0)
                {
                    line = reader.ReadLine();

                    // split the line
                    string[] tokens = line.Split(new char[] { ',' });

                    id = tokens[2];

                    data = idMap[id] as HammerHistoryResultData;
                    if (data == null)
                    {
                        data = new HammerHistoryResultData(UnitManager);
                        Histories.Add(data);
                        idMap.Add(id, data);
                    }

                    data.ParseResultText(tokens, volumeFactor, flowFactor, PipeIdToPipeMap, NodeIDToNodeMap);
                }

            }

                return true;

        }

        /// <summary>
        /// Only version 2 is accepted; any other byte, including 75, makes the binary load return
        /// false before any record is read.
        /// </summary>
        bool VerifyVersion(int fileVersion)
        {
            // a special case due to an old format
            if (fileVersion == 75)
            {
                return false;
            }

            return fileVersion == 2;
        }
	}
}
