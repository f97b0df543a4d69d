/*
 * Read-only facade over a results file that exposes twelve interfaces. They cover the header,
 * system, node, pipe, end point, path, history, point, force history, maximum force history,
 * animation and unit sections of an HOFFile. Each member forwards to the matching section object
 * of the HOFFile that Open created. Open must therefore succeed before anything else is used;
 * until then HOFFile is null and every call throws NullReferenceException. The ...Exists
 * properties report whether a section was found, the ...Count properties give record counts, and
 * the Get...Count(index) methods give nested counts per record.
 */
using System.IO;

using Syrofen.Calculations.Hammer.Support;

using Syrofen.Calculations.Hammer.HOFReader;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	/// <summary>
	/// Summary description for HammerHOFReader.
	/// </summary>
	public class HammerHOFReader : IHOFMainSection, IHOFSystemDataSection, IHOFNodeDataSection, IHOFPipeDataSection, IHOFEndPointDataSection, IHOFPathResultDataSection, IHOFHistoryResultDataSection, IHOFPointDataSection, IHOFForceHistoryResultDataSection, IHOFMaximumForceHistoryResultDataSection, IHOFAnimationResultDataSection, IHOFUnitDataSection
	{
		#region Constructors
		/// <summary>
		/// Only stores the path; the file is not touched until Open.
		/// </summary>
		public HammerHOFReader( string fileName)
		{
			this.m_fileName = fileName;
		}
		#endregion Constructors

		#region Public Properties
		#region IHOFMainSection members
		/// <summary>
		/// Whether the header section was found; HammerCode, IsHammerOutput and HammerFileName read
		/// from that same section object.
		/// </summary>
		public bool HeaderSectionExists
		{
			get
			{
				return this.HOFFile.HeaderFileSection.SectionExists; 
			}
		}

		public uint HammerCode
		{
			get
			{
				return this.HOFFile.HeaderFileSection.HammerCode; 
			}
		}

		public bool IsHammerOutput
		{
			get
			{
				return this.HOFFile.HeaderFileSection.IsHammerOutput; 
			}
		}

		public string HammerFileName
		{
			get
			{
				return this.HOFFile.HeaderFileSection.HammerFileName; 
			}
		}
		#endregion IHOFMainSection members

		#region IHOFSystemDataSection members
		public bool SystemDataSectionExists
		{
			get
			{
				return this.HOFFile.SystemDataFileSection.SectionExists; 
			}
		}

		/// <summary>
		/// The lookup by HammerSystemItem is delegated entirely to the system data section.
		/// </summary>
		public string GetSystemData( HammerSystemItem hammerSystemItem)
		{
			return this.HOFFile.SystemDataFileSection.GetSystemData( hammerSystemItem);
		}

		public System.Collections.IDictionary GetAllSystemData()
		{
			return this.HOFFile.SystemDataFileSection.GetAllData();
		}
		#endregion IHOFSystemDataSection members

		#region IHOFNodeDataSection members
		public bool NodeDataSectionExists
		{
			get
			{
				return this.HOFFile.NodeDataFileSection.SectionExists;
			}
		}

		/// <summary>
		/// index is passed through unchanged; range handling is left to the node section.
		/// </summary>
		public IHammerNodeResultData GetNodeData( int index)
		{
			return this.HOFFile.NodeDataFileSection.GetNodeData( index);
		}

		public System.Collections.IDictionary GetAllNodeData()
		{
			return this.HOFFile.NodeDataFileSection.GetAllData();
		}

		/// <summary>
		/// RecordCount of the node section; every other section exposes its count the same way.
		/// </summary>
		public int NodeDataCount
		{
			get
			{
				return this.HOFFile.NodeDataFileSection.RecordCount;
			}
		}
		#endregion IHOFNodeDataSection members

		#region IHOFPipeDataSection members
		public bool PipeDataSectionExists
		{
			get
			{
				return this.HOFFile.PipeDataFileSection.SectionExists;
			}
		}

		public IHammerPipeResultData GetPipeData( int index)
		{
			return this.HOFFile.PipeDataFileSection.GetPipeData( index);
		}

		public System.Collections.IDictionary GetAllPipeData()
		{
			return this.HOFFile.PipeDataFileSection.GetAllData();
		}

		public int PipeDataCount
		{
			get
			{
				return this.HOFFile.PipeDataFileSection.RecordCount;
			}
		}
		#endregion IHOFPipeDataSection members

		#region IHOFEndPointDataSection members
		public bool EndPointDataSectionExists
		{
			get
			{
				return this.HOFFile.EndPointDataFileSection.SectionExists;
			}
		}

		public IHammerEndPointResultData GetEndPointData( int index)
		{
			return this.HOFFile.EndPointDataFileSection.GetEndPointData( index);
		}

		public System.Collections.IDictionary GetAllEndPointData()
		{
			return this.HOFFile.EndPointDataFileSection.GetAllData();
		}

		public int EndPointDataCount
		{
			get
			{
				return this.HOFFile.EndPointDataFileSection.RecordCount;
			}
		}
		#endregion IHOFEndPointDataSection members

		#region IHOFPathResultDataSection members
		public bool PathResultDataSectionExists
		{
			get
			{
				return this.HOFFile.PathResultDataFileSection.SectionExists;
			}
		}

		public IHammerPathResultData GetPathResultData( int index)
		{
			return this.HOFFile.PathResultDataFileSection.GetPathResultData( index);
		}

		public System.Collections.IDictionary GetAllPathResultData()
		{
			return this.HOFFile.PathResultDataFileSection.GetAllData();
		}

		public int PathResultDataCount
		{
			get
			{
				return this.HOFFile.PathResultDataFileSection.RecordCount;
			}
		}

		/// <summary>
		/// Number of points in path record index; the section's nested count is narrowed to int by
		/// the cast.
		/// </summary>
		public int GetPathPointsCount( int index)
		{
			return (int)this.HOFFile.PathResultDataFileSection.GetNestedRecordCountFor( index);
		}
		#endregion IHOFPathResultDataSection members

		#region IHOFHistoryResultDataSection members
		public bool HistoryResultDataSectionExists
		{
			get
			{
				return this.HOFFile.HistoryResultDataFileSection.SectionExists;
			}
		}

		public IHammerHistoryResultData GetHistoryResultData( int index)
		{
			return this.HOFFile.HistoryResultDataFileSection.GetHistoryResultData( index);
		}

		public System.Collections.IDictionary GetAllHistoryResultData()
		{
			return this.HOFFile.HistoryResultDataFileSection.GetAllData();
		}

		public int HistoryResultDataCount
		{
			get
			{
				return this.HOFFile.HistoryResultDataFileSection.RecordCount;
			}
		}

		/// <summary>
		/// Time steps in history record index, narrowed to int like the other nested counts.
		/// </summary>
		public int GetHistoryTimestepsCount( int index)
		{
			return (int)this.HOFFile.HistoryResultDataFileSection.GetNestedRecordCountFor( index);
		}
		#endregion IHOFHistoryResultDataSection members

		#region IHOFPointDataSection members
		public bool PointDataSectionExists
		{
			get
			{
				return this.HOFFile.PointDataFileSection.SectionExists;
			}
		}

		public IHammerPointResultData GetPointData( int index)
		{
			return this.HOFFile.PointDataFileSection.GetPointData( index);
		}

		public System.Collections.IDictionary GetAllPointData()
		{
			return this.HOFFile.PointDataFileSection.GetAllData();
		}

		public int PointDataCount
		{
			get
			{
				return this.HOFFile.PointDataFileSection.RecordCount;
			}
		}
		#endregion IHOFPointDataSection members

		#region IHOFForceHistoryResultDataSection members
		public bool ForceHistoryDataSectionExists
		{
			get
			{
				return this.HOFFile.ForceHistoryDataFileSection.SectionExists;
			}
		}

		public IHammerForceHistoryResultData GetForceHistoryResultData( int index)
		{
			return this.HOFFile.ForceHistoryDataFileSection.GetForceHistoryData( index);
		}

		public System.Collections.IDictionary GetAllForceHistoryResultData()
		{
			return this.HOFFile.ForceHistoryDataFileSection.GetAllData();
		}

		public int ForceHistoryResultDataCount
		{
			get
			{
				return this.HOFFile.ForceHistoryDataFileSection.RecordCount;
			}
		}

		public int GetForceHistoryTimestepsCount( int index)
		{
			return (int)this.HOFFile.ForceHistoryDataFileSection.GetNestedRecordCountFor( index);
		}
		#endregion IHOFForceHistoryResultDataSection members

		#region IHOFMaximumForceHistoryResultDataSection members
		public bool MaximumForceHistoryDataSectionExists
		{
			get
			{
				return this.HOFFile.MaximumForceHistoryDataFileSection.SectionExists;
			}
		}

		/// <summary>
		/// Uses the same method and result interface as force history, but on the HOFFile's maximum
		/// force history section.
		/// </summary>
		public IHammerForceHistoryResultData GetMaximumForceHistoryResultData( int index)
		{
			return this.HOFFile.MaximumForceHistoryDataFileSection.GetForceHistoryData( index);
		}

		public System.Collections.IDictionary GetAllMaximumForceHistoryResultData()
		{
			return this.HOFFile.MaximumForceHistoryDataFileSection.GetAllData();
		}

		public int MaximumForceHistoryResultDataCount
		{
			get
			{
				return this.HOFFile.MaximumForceHistoryDataFileSection.RecordCount;
			}
		}

		public int GetMaximumForceHistoryTimestepsCount( int index)
		{
			return (int)this.HOFFile.MaximumForceHistoryDataFileSection.GetNestedRecordCountFor( index);
		}
		#endregion IHOFMaximumForceHistoryResultDataSection members

		#region IHOFAnimationResultDataSection members
		public bool AnimationResultDataSectionExists
		{
			get
			{
				return this.HOFFile.AnimationResultDataFileSection.SectionExists;
			}
		}

		public IHammerAnimationResultData GetAnimationResultData(int index)
		{
			return this.HOFFile.AnimationResultDataFileSection.GetAnimationResultData( index);
		}

		public System.Collections.IDictionary GetAllAnimationResultData()
		{
			return this.HOFFile.AnimationResultDataFileSection.GetAllData();
		}

		public int AnimationResultDataCount
		{
			get
			{
				return this.HOFFile.AnimationResultDataFileSection.RecordCount;
			}
		}

		/// <summary>
		/// Points in animation record index, narrowed to int by the cast.
		/// </summary>
		public int GetAnimationPointCount( int index)
		{
			return (int)this.HOFFile.AnimationResultDataFileSection.GetNestedRecordCountFor( index);
		}
		#endregion IHOFAnimationResultDataSection members

		#region IHOFUnitDataSection members
		public bool UnitDataSectionExists
		{
			get
			{
				return this.HOFFile.UnitDataFileSection.SectionExists;
			}
		}

		public IHammerUnitResultData GetUnitData( int index)
		{
			return this.HOFFile.UnitDataFileSection.GetUnitData( index);
		}

		public System.Collections.IDictionary GetAllUnitData()
		{
			return this.HOFFile.UnitDataFileSection.GetAllData();
		}

		public int UnitDataCount
		{
			get
			{
				return this.HOFFile.UnitDataFileSection.RecordCount;
			}
		}		
		#endregion IHOFUnitDataSection members

		/// <summary>
		/// Returns false when the file does not exist or when the HOFFile constructor throws
		/// anything; the exception is swallowed. On failure m_HOFFile keeps its earlier value, null
		/// on a first call.
		/// </summary>
		public bool Open()
		{
			if( !File.Exists( this.FileName))
			{
				return false;
			}

			try
			{
				this.m_HOFFile = new HOFFile( this.FileName);
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Requires a successful Open; with HOFFile still null this throws NullReferenceException.
		/// </summary>
		public void Close()
		{
			this.HOFFile.Close();
		}
		#endregion Public Properties

		#region Private Properties
		private string FileName
		{
			get
			{
				return this.m_fileName;
			}
		}

		/// <summary>
		/// Null until Open succeeds; every public member dereferences it.
		/// </summary>
		private HOFFile HOFFile
		{
			get
			{
				return this.m_HOFFile;
			}
		}
		#endregion Private Properties

		private string m_fileName;
		private HOFFile m_HOFFile;
	}
}
