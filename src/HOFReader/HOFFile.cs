/*
 * Opens a HOF result file read-only and parses it as a fixed chain of twelve sections, from the
 * header through the unit data. All sections share one BinaryReader over one FileStream. Both are
 * created lazily on the first Reader access, which happens while the constructor builds the
 * header. Each section is constructed at the offset its predecessor reports as StartOfNextSection,
 * so the order in InitializeSections follows the file layout. Callers read data through the
 * section properties and call Close when finished, and a failed construction closes the stream
 * before rethrowing.
 */
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class HOFFile
	{
		/// <summary>
		/// Shared by every section. Close sets it back to null.
		/// </summary>
		private System.IO.BinaryReader m_reader;
		private FileStream m_stream;
		private string m_fileName;
		private HeaderFileSection m_headerFileSection;
		private SystemDataFileSection m_systemDataFileSection;
		private NodeDataFileSection m_nodeDataFileSection;
		private PipeDataFileSection m_pipeDataFileSection;
		private EndPointDataFileSection m_endPointDataFileSection;
		private PathResultDataFileSection m_pathResultDataFileSection;
		private HistoryResultDataFileSection m_historyResultDataFileSection;
		private PointDataFileSection m_pointDataFileSection;
		private ForceHistoryDataFileSection m_forceHistoryDataFileSection;
		private MaximumForceHistoryDataFileSection m_maximumForceHistoryDataFileSection;
		private AnimationResultDataFileSection m_animationResultDataFileSection;
		private UnitDataFileSection m_unitDataFileSection;

		/// <summary>
		/// Initializes a new instance of the <see cref="HOFFile"/> class.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public HOFFile(string fileName)
		{
			m_fileName = fileName;
			try
			{
				// The file is opened inside this call. If the FileStream constructor itself
				// throws, m_stream stays null, which is why the catch checks it before closing.
				InitializeSections();
			}
			catch
			{
				// No instance reaches the caller to close, so the stream opened so far is closed
				// here.
				if (m_stream != null)
				{
					m_stream.Close();
				}
				throw;
			}
		}

        /// <summary>
        /// Closes the connection to the current HammerHOF
        /// </summary>
		public void Close()
		{
			// Closing the BinaryReader also closes the FileStream beneath it. The sections keep
			// the reader they were given, so read what is needed before calling Close.
			Reader.Close();
			// Nulling both fields means a later Reader access would open a fresh stream rather
			// than reuse the closed one.
			m_reader = null;
			m_stream = null;
		}

		/// <summary>
		/// Each section starts where the previous one says the next section begins. For example, if
		/// the header reports 120, the system data section is built at offset 120, and the node
		/// section is built wherever that one ends.
		/// </summary>
		private void InitializeSections()
		{
			// The header sits at the very start of the file.
			m_headerFileSection = new HeaderFileSection(0, Reader);
			m_systemDataFileSection = new SystemDataFileSection(m_headerFileSection.StartOfNextSection, Reader);
			m_nodeDataFileSection = new NodeDataFileSection(m_systemDataFileSection.StartOfNextSection, Reader);
			m_pipeDataFileSection = new PipeDataFileSection(m_nodeDataFileSection.StartOfNextSection, Reader);
			m_endPointDataFileSection = new EndPointDataFileSection(m_pipeDataFileSection.StartOfNextSection, Reader);
			m_pathResultDataFileSection = new PathResultDataFileSection(m_endPointDataFileSection.StartOfNextSection, Reader);
			m_historyResultDataFileSection = new HistoryResultDataFileSection(m_pathResultDataFileSection.StartOfNextSection, Reader);
			m_pointDataFileSection = new PointDataFileSection(m_historyResultDataFileSection.StartOfNextSection, Reader);
			m_forceHistoryDataFileSection = new ForceHistoryDataFileSection(m_pointDataFileSection.StartOfNextSection, Reader);
			m_maximumForceHistoryDataFileSection = new MaximumForceHistoryDataFileSection(m_forceHistoryDataFileSection.StartOfNextSection, Reader);
			m_animationResultDataFileSection = new AnimationResultDataFileSection(m_maximumForceHistoryDataFileSection.StartOfNextSection, Reader);
			m_unitDataFileSection = new UnitDataFileSection(m_animationResultDataFileSection.StartOfNextSection, Reader);
		}

		public HeaderFileSection HeaderFileSection
		{
			get { return m_headerFileSection; }
		}
		
		public SystemDataFileSection SystemDataFileSection
		{
			get { return m_systemDataFileSection; }
		}

		public NodeDataFileSection NodeDataFileSection
		{
			get { return m_nodeDataFileSection; }
		}
		
		public PipeDataFileSection PipeDataFileSection
		{
			get { return m_pipeDataFileSection; }
		}

		public EndPointDataFileSection EndPointDataFileSection
		{
			get { return m_endPointDataFileSection; }
		}

		public PathResultDataFileSection PathResultDataFileSection
		{
			get { return m_pathResultDataFileSection; }
		}

		public HistoryResultDataFileSection HistoryResultDataFileSection
		{
			get { return m_historyResultDataFileSection; }
		}
		public PointDataFileSection PointDataFileSection
		{
			get { return m_pointDataFileSection; }
		}
		public ForceHistoryDataFileSection ForceHistoryDataFileSection
		{
			get { return m_forceHistoryDataFileSection; }
		}

		public MaximumForceHistoryDataFileSection MaximumForceHistoryDataFileSection
		{
			get { return m_maximumForceHistoryDataFileSection; }
		}

		public AnimationResultDataFileSection AnimationResultDataFileSection
		{
			get { return m_animationResultDataFileSection; }
		}

		public UnitDataFileSection UnitDataFileSection
		{
			get { return m_unitDataFileSection; }
		}

		/// <summary>
		/// Accessed for every section in InitializeSections, but the null check means only the
		/// first access creates a reader, so all sections share it.
		/// </summary>
		private BinaryReader Reader
		{
			//// open reader if it isn't already open
			get
			{
				if (m_reader == null)
				{
					m_reader = new BinaryReader(Stream);
				}
				return m_reader;
			}
		}

		private FileStream Stream
		{
			//// open stream if it isn't already open
			get
			{
				if (m_stream == null)
				{
					// Opened read-only with FileShare.Read so other readers may open the same
					// file. FileMode.Open does not create a file, so a missing file makes this
					// throw.
					m_stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				}
				return m_stream;
			}
		}

		private string FileName
		{
			get { return m_fileName; }
		}
	}
}
