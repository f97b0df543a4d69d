/*
 * Serializes engine results into a tagged binary file. BuildHOFFile opens a HammerFileIOWriter,
 * and WriteHOF emits a header followed by one outer block that holds the embedded file name and
 * every result section in a fixed order. Each section and each record has the same shape: a
 * one-byte code, a length-prefixed block of code/value fields, and a 0 footer byte. A block's
 * length is unknown when it opens, so WriteStartBlock writes a placeholder and pushes positions
 * onto m_Markers. WriteCloseBlock later seeks back to fill in the length and returns to the end
 * through m_RestoreMarkers. Start and close calls must therefore nest in strict pairs.
 */
using System;
using System.Collections;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Calculations.Support;
using Syrofen.Support.Library;
using Syrofen.Support.Support;
using Syrofen.Support.User;

namespace Syrofen.Calculations.Hammer.HOFWriter
{
	/// <summary>
	/// Writes transient analysis results to a binary result file.
	/// </summary>
	public class HammerHOFWriter
	{
		#region Fields

		/// <summary>
		/// Stack of markers.
		/// </summary>
		private Stack m_Markers;
		/// <summary>
		/// Stack of restore markers.
		/// </summary>
		private Stack m_RestoreMarkers;
		/// <summary>
		/// Created anew by each BuildHOFFile call and closed in that call's finally block.
		/// </summary>
		private HammerFileIOWriter m_Writer;
		/// <summary>
		/// Built on first use by GetSystemKey and kept for the life of the instance.
		/// </summary>
		private string[] m_SystemKeyLookup;
		/// <summary>
		/// When false, WriteHOF leaves out section 8 entirely, but InitializeProgressIndicator
		/// still registers its progress task.
		/// </summary>
		private bool m_ShouldGenerateAnimationData;

		#endregion

		#region Constructors
		/// <summary>
		/// Construct a new HammerHOFWriter instance that creates animation data.
		/// </summary>
		public HammerHOFWriter() : this(true)
		{
		    // Do nothing.
		}
        /// <summary>
        /// Construct a new HammerHOFWriter instance that optionally creates animation data.
        /// </summary>
        /// <param name="shouldGenerateAnimationData">True to generate animation data, false to generate no animation data.</param>
		public HammerHOFWriter(bool shouldGenerateAnimationData)
		{
			// Both marker stacks persist across BuildHOFFile calls on the same instance.
			m_Markers = new Stack();
			m_RestoreMarkers = new Stack();
			m_ShouldGenerateAnimationData = shouldGenerateAnimationData;
		}


		#endregion

		#region Methods

		#region Public Methods

		public bool BuildHOFFile( string hofFilename, IHammerEngineResultData engineResults, IProgressIndicator progress )
		{
			return BuildHOFFile( hofFilename, hofFilename, engineResults, progress );
		}
        /// <summary>
        /// hofFilename is where the bytes go; hofFilenameToEmbed is only stored as a string under
        /// code 50 inside the file. Returns false without writing anything when the file cannot be
        /// opened.
        /// </summary>
        public bool BuildHOFFile(string hofFilename, string hofFilenameToEmbed, IHammerEngineResultData engineResults, IProgressIndicator progress)
		{
            m_Writer = new HammerFileIOWriter();
            if( !Writer.Open( hofFilename ) )
			{
				return false;
			}

			try
			{
                return WriteHOF(engineResults, hofFilename, hofFilenameToEmbed, progress);
			}
			catch (EngineFatalErrorException e)
			{
				// EngineFatalErrorException, which the marker position checks raise, is passed on
				// as it is instead of being wrapped by the general handler below.
				throw e;
			}
			catch ( Exception exception )
			{
				// Any other failure is traced and then rethrown, wrapped with a localized message
				// and with the original as the inner exception.
				TraceLibrary.WriteLine( HmTraceLevel.Error, this, "BuildHOFFile", exception );
				throw new ApplicationException(TextManager.Current["hch.ErrorParsingTransientResults"], exception);
			}
			finally
			{
                // Runs on both success and failure, so the file is closed even when an exception
                // escapes.
                Writer.Close();
			}
		}

        private bool WriteHOF(IHammerEngineResultData engineResults, string hofFilename, string hofFilenameToEmbed, IProgressIndicator progress)
		{
            // Registers all eleven progress tasks up front. Each Write*Data call below then moves
            // to the next task with IncrementTask, so the two orders must stay aligned.
            InitializeProgressIndicator(progress);

            // A fixed 32-bit value and a header byte come first, outside any block.
            Writer.WriteRawUInt(3405691582u);
            Writer.Write((byte)4);

            // One outer block wraps everything from the embedded file name to the unit section;
            // the WriteCloseBlock near the end fills in its length.
            WriteStartBlock();

            // Code 50 tags the embedded file name, which is the first item inside the outer block.
            WriteCodeToHOF(50);
            WriteStringToHOF(hofFilenameToEmbed);

            // The sections go to disk in a fixed order with codes 1, 2, 3, 4, 5, 6, 7, 9 and 10,
            // then 8 when animation is enabled, then 100. The codes therefore do not follow the
            // write order.
            WriteSystemData(engineResults, progress);
            WriteNodeData(engineResults, progress);
            WritePipeData(engineResults, progress);
            WriteEndPointData(engineResults, progress);
            WritePathData(engineResults, progress);
            WriteHistoryData(engineResults, progress);
            WritePointData(engineResults, progress);
            WriteForceHistoriesData(engineResults, progress);
            WriteForceMaxHistoriesData(engineResults, progress);
            // When this call is skipped, the file contains no code-8 section at all.
            if (m_ShouldGenerateAnimationData)
            {
                WriteAnimationData(engineResults, progress);
            }
            WriteUnitData(engineResults, progress);

            WriteCloseBlock();

            // A trailing 0 byte follows the outer block.
            Writer.Write((byte)0);

			return true;
		}

        private void WriteSystemData(IHammerEngineResultData engineResults, IProgressIndicator progress)
		{
			progress.IncrementTask();
			progress.BeginTask(1); // We cannot use the number of hammersystemitem because we skip items based on data.

            WriteCodeToHOF(1);

            WriteStartBlock();
            // Walks every enum value and leaves out items with no data (null), so the block can
            // hold fewer records than there are enum values.
            foreach ( HammerSystemItem systemItem in Enum.GetValues(typeof(HammerSystemItem)))
			{
				string systemData = engineResults.GetSystemDataItem( systemItem );
				if( systemData != null )
				{
                    WriteSystemRecord(systemItem, systemData);
				}
			}
            WriteCloseBlock();

            // This 0 footer after the closed block ends the section, in the same way that each
            // record ends.
            WriteCodeToHOF(0);
			
            progress.EndTask();
		}

        /// <summary>
        /// A system record holds two strings: the key text from GetSystemKey under code 1 and the
        /// engine's value under code 2.
        /// </summary>
        private void WriteSystemRecord(HammerSystemItem systemItem, string systemData)
		{
            WriteCodeToHOF(1);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteStringToHOF(GetSystemKey(systemItem));

            WriteCodeToHOF(2);
            WriteStringToHOF(systemData);

            WriteCloseBlock();

            WriteCodeToHOF(0);
		}

		/// <summary>
		/// Gets the keyword that corresponds to the input system item.
		/// </summary>
		/// <param name="systemItem">One of the system items.</param>
		/// <returns>The key word.</returns>
		private string GetSystemKey( HammerSystemItem systemItem )
		{
			// The table is indexed by the enum's integer value, so entry n must be the key for the
			// member whose value is n. Its 28 entries cover the values 0 through 27, and any other
			// value throws IndexOutOfRangeException.
			if( m_SystemKeyLookup == null )
			{
				m_SystemKeyLookup = new string[]
				{
					"Title",
					"Units for Flow",
					"Units for Head",
					"Units for Volume",
					"Units for Diameter",
					"Units for Length",
					"Units for Mass",
					"Time Increment",
					"Number of Time Steps",
					"Simulation Time",
					"Wave Speed",
					"Vapour Pressure",
					"File Name",
					"Date of Run",
					"Time of Run",
					"Number of Nodes",
					"Number of Pipes",
					"Licensee Name",
					"Licensee Address",
					"EHG Name",
					"EHG Address",
					"Units for Force",
					"Force Reports",
					"Volume Scale Factor",
					"Flow Scale Factor",
					"Labels",
					"Units for Pressure",
					"Specific Gravity"	
				};
			}

			return m_SystemKeyLookup[(int)systemItem];
		}

        /// <summary>
        /// Each per-item section follows one pattern: advance the progress task, write the section
        /// code, open a block, write one record for each non-null item, close the block and write a
        /// 0 footer. A null item is skipped but still counts as a progress step, so the step count
        /// always equals the item count.
        /// </summary>
        private void WriteNodeData(IHammerEngineResultData engineResults, IProgressIndicator progress)
		{
			progress.IncrementTask();
			int numberOfNodes = engineResults.GetNumberOfNodes();
            progress.BeginTask(numberOfNodes);

            WriteCodeToHOF( 2 );

            WriteStartBlock();
            for( int i = 0; i < numberOfNodes; i++ )
			{
				progress.IncrementStep();
				IHammerNodeResultData nodeResultData = engineResults.GetNodeDataItem( i );
				if( nodeResultData != null )
				{
                    WriteNodeRecord(nodeResultData);
				}
			}
            WriteCloseBlock();

			// Section Footer
            WriteCodeToHOF(0);

            progress.EndTask();
		}

        /// <summary>
        /// Record layout: code 1, a length-prefixed block of code/value pairs, then a 0 footer. The
        /// record types below use the same frame, though some use a different record code.
        /// </summary>
        private void WriteNodeRecord(IHammerNodeResultData dataItem)
		{
            WriteCodeToHOF(1);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteIntToHOF(dataItem.Index);

            WriteCodeToHOF(2);
            WriteStringToHOF(dataItem.Label);

            WriteCodeToHOF(3);
            WriteStringToHOF(dataItem.Category);

            WriteCodeToHOF(4);
            WriteStringToHOF(dataItem.Type);

            WriteCodeToHOF(5);
            WriteFloatToHOF(dataItem.Elevation);

            // The coordinates are written as doubles, unlike the float fields around them.
            GeometryPoint location = dataItem.Location;

            WriteCodeToHOF(6);
            WriteDoubleToHOF(location.X);

            WriteCodeToHOF(7);
            WriteDoubleToHOF(location.Y);

            WriteCodeToHOF(8);
            WriteFloatToHOF(dataItem.BranchPipes);

            WriteCodeToHOF(9);
            WriteFloatToHOF(dataItem.VapourPressure);

            WriteCodeToHOF(10);
            WriteFloatToHOF(dataItem.MaxVolume);

            WriteCodeToHOF(11);
            // The enum is stored as its integer value.
            WriteIntToHOF((int)dataItem.VolumeType);

            WriteCodeToHOF(12);
            WriteStringToHOF(dataItem.Code);

            WriteCloseBlock();

            WriteCodeToHOF(0);
		}

        private void WritePipeData(IHammerEngineResultData engineResults, IProgressIndicator progress)
		{
			progress.IncrementTask();
			int numberOfPipes = engineResults.GetNumberOfPipes();
            progress.BeginTask(numberOfPipes);

            WriteCodeToHOF(3);

            WriteStartBlock();
            for( int i = 0; i < numberOfPipes; i++ )
			{
				progress.IncrementStep();
				IHammerPipeResultData pipeResultData = engineResults.GetPipeDataItem( i );
				if( pipeResultData != null )
				{
                    WritePipeRecord(pipeResultData);
				}
			}
            WriteCloseBlock();

			// Section Footer
            WriteCodeToHOF(0);

            progress.EndTask();
		}

        private void WritePipeRecord(IHammerPipeResultData dataItem)
		{
            WriteCodeToHOF(1);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteIntToHOF(dataItem.Index);

            WriteCodeToHOF(2);
            WriteStringToHOF(dataItem.Label);

            WriteCodeToHOF(3);
            WriteIntToHOF(dataItem.LowNode);

            WriteCodeToHOF(4);
            WriteIntToHOF(dataItem.HighNode);

            WriteCodeToHOF(5);
            WriteFloatToHOF(dataItem.Length);

            WriteCodeToHOF(6);
            WriteFloatToHOF(dataItem.Diameter);

            WriteCodeToHOF(7);
            WriteFloatToHOF(dataItem.HWCoeff);

            WriteCodeToHOF(8);
            WriteFloatToHOF(dataItem.SmoothCoeff);

            WriteCodeToHOF(9);
            WriteFloatToHOF(dataItem.WaveSpeed);

            WriteCodeToHOF(10);
            WriteFloatToHOF(dataItem.SubDivs);

            WriteCodeToHOF(11);
            WriteFloatToHOF(dataItem.Velocity);

            WriteCodeToHOF(12);
            // The check-valve flag is the only boolean field in the pipe record.
            WriteBooleanToHOF(dataItem.CheckValve);

            WriteCodeToHOF(13);
            WriteFloatToHOF(dataItem.WaveSpeedAdjustment);

            WriteCodeToHOF(14);
            WriteFloatToHOF(dataItem.LengthAdjustment);

            WriteCloseBlock();

            WriteCodeToHOF(0);
		}

        private void WriteEndPointData(IHammerEngineResultData engineResults, IProgressIndicator progress)
		{
			progress.IncrementTask();
			int numberOfEndpoints = engineResults.GetNumberOfEndPoints();
            progress.BeginTask(numberOfEndpoints);

            WriteCodeToHOF(4);

            WriteStartBlock();
            for( int i = 0; i < numberOfEndpoints; i++ )
			{
				progress.IncrementStep();
				IHammerEndPointResultData endpointResultData = engineResults.GetEndPointDataItem( i );
				if( endpointResultData != null )
				{
                    WriteEndPointRecord(endpointResultData);
				}
			}
            WriteCloseBlock();

			// Section Footer
            WriteCodeToHOF(0);

            progress.EndTask();
		}

        private void WriteEndPointRecord(IHammerEndPointResultData dataItem)
		{
            WriteCodeToHOF(1);

            WriteStartBlock();

            WriteCodeToHOF(1);
            // Field tags 1 to 6 here are the ones EndPointDataFileSection.ReadRecord checks, in
            // the same order.
            WriteIntToHOF(dataItem.Pipe);

            WriteCodeToHOF(2);
            WriteIntToHOF(dataItem.Node);

            WriteCodeToHOF(3);
            WriteFloatToHOF(dataItem.InitialHead);

            WriteCodeToHOF(4);
            WriteFloatToHOF(dataItem.MaxPressure);

            WriteCodeToHOF(5);
            WriteFloatToHOF(dataItem.MinPressure);

            WriteCodeToHOF(6);
            WriteFloatToHOF(dataItem.UpsurgeRatio);

            WriteCloseBlock();

            WriteCodeToHOF(0);
		}

        private void WritePathData(IHammerEngineResultData engineResults, IProgressIndicator progress)
		{
			progress.IncrementTask();
			int numberOfPaths = engineResults.GetNumberOfPaths();
            progress.BeginTask(numberOfPaths);

            WriteCodeToHOF(5);

            WriteStartBlock();
            for (int i = 0; i < numberOfPaths; i++)
			{
				progress.IncrementStep();
				IHammerPathResultData pathResultData = engineResults.GetPathDataItem(i);
				if (pathResultData != null)
				{
                    WritePathRecord(pathResultData);
				}
			}
            WriteCloseBlock();

			// Section Footer
            WriteCodeToHOF(0);

            progress.EndTask();
		}

        private void WritePathRecord(IHammerPathResultData dataItem)
		{
            WriteCodeToHOF(1);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteStringToHOF(dataItem.Label);

			// Point entries are written directly inside the path's block, after the label, each as
			// its own code-2 record.
			int numberOfPoints = dataItem.GetNumberOfPoints();
			for( int i = 0; i < numberOfPoints; i++ )
			{
				IHammerPathPointsResultData pathPointsResultData = dataItem.GetPathPointsDataItem( i );
				if( pathPointsResultData != null )
				{
                    WritePathPointsRecord(pathPointsResultData);
				}
			}

            WriteCloseBlock();

			// Section Footer
            WriteCodeToHOF(0);
        }

        private void WritePathPointsRecord(IHammerPathPointsResultData dataItem)
        {
            WriteCodeToHOF(2);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteIntToHOF(dataItem.Pipe);

            WriteCodeToHOF(2);
            // NodeOrPercentDistance is stored twice: truncated toward zero to an int under code 2,
            // and in full as a float under code 10. For 37.8 that gives 37 and 37.8.
            WriteIntToHOF((int)dataItem.NodeOrPercentDistance);

            WriteCodeToHOF(10);
            WriteFloatToHOF(dataItem.NodeOrPercentDistance);

            WriteCodeToHOF(3);
            WriteFloatToHOF(dataItem.Distance);

            WriteCodeToHOF(4);
            WriteFloatToHOF(dataItem.Elevation);

            WriteCodeToHOF(5);
            WriteFloatToHOF(dataItem.InitialHead);

            WriteCodeToHOF(6);
            WriteFloatToHOF(dataItem.MaxHead);

            WriteCodeToHOF(7);
            WriteFloatToHOF(dataItem.MinHead);

            WriteCodeToHOF(8);
            WriteFloatToHOF(dataItem.MaxVolume);

            WriteCodeToHOF(9);
            WriteFloatToHOF(dataItem.VapourPressure);

            WriteCloseBlock();

            WriteCodeToHOF(0);
		}

        private void WriteHistoryData(IHammerEngineResultData engineResults, IProgressIndicator progress)
        {
            progress.IncrementTask();
            int numberOfHistories = engineResults.GetNumberOfHistories();
            progress.BeginTask(numberOfHistories);

            WriteCodeToHOF(6);

            WriteStartBlock();
            for (int i = 0; i < numberOfHistories; i++)
            {
                progress.IncrementStep();
                IHammerHistoryResultData historyResultData = engineResults.GetHistoryDataItem(i);
                if (historyResultData != null)
                {
                    WriteHistoryRecord(historyResultData);
                }
            }
            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);

            progress.EndTask();
        }

        private void WriteHistoryRecord(IHammerHistoryResultData dataItem)
        {
            WriteCodeToHOF(1);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteIntToHOF(dataItem.Pipe);

            WriteCodeToHOF(2);
            WriteIntToHOF(dataItem.Node);

            // Timestep entries use record code 3 and are written after the pipe and node fields,
            // inside the history block.
            int numTimesteps = dataItem.GetNumberOfTimesteps();
            for (int i = 0; i < numTimesteps; i++)
            {
                IHammerHistoryTimestepResultData pathPointsResultData = dataItem.GetHistoryTimestepDataItem(i);
                if (pathPointsResultData != null)
                {
                    WriteHistoryAtTimestepRecord(pathPointsResultData);
                }
            }
            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);
        }

        private void WriteHistoryAtTimestepRecord(IHammerHistoryTimestepResultData dataItem)
        {
            WriteCodeToHOF(3);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteFloatToHOF(dataItem.Time);

            WriteCodeToHOF(2);
            WriteFloatToHOF(dataItem.Flow);

            WriteCodeToHOF(3);
            WriteFloatToHOF(dataItem.Head);

            WriteCodeToHOF(4);
            WriteFloatToHOF(dataItem.Volume);

            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);
        }

        private void WritePointData(IHammerEngineResultData engineResults, IProgressIndicator progress)
        {
            progress.IncrementTask();
            int numberOfPoints = engineResults.GetNumberOfPoints();
            progress.BeginTask(numberOfPoints);

            WriteCodeToHOF(7);

            WriteStartBlock();

            // Before any point records, the block carries the network's pipe count under code 2,
            // so this field comes before every code-1 point record.
            int numberOfPipes = engineResults.GetNumberOfPipes();
            WriteCodeToHOF(2);
            WriteIntToHOF(numberOfPipes);

            for (int i = 0; i < numberOfPoints; i++)
            {
                progress.IncrementStep();
                IHammerPointResultData pointResultData = engineResults.GetPointDataItem(i);

                if (pointResultData != null)
                {
                    WritePointRecord(pointResultData);
                }
            }
            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);

            progress.EndTask();
        }

        private void WritePointRecord(IHammerPointResultData dataItem)
        {
            WriteCodeToHOF(1);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteIntToHOF(dataItem.Pipe);

            WriteCodeToHOF(2);
            // Uses the same double encoding as path points, here under codes 2 and 23. Field codes
            // in this record are not in ascending order; the bytes follow the order written here.
            WriteIntToHOF((int)dataItem.NodeOrPercentDistance);

            WriteCodeToHOF(23);
            WriteFloatToHOF(dataItem.NodeOrPercentDistance);

            WriteCodeToHOF(15);
            WriteFloatToHOF(dataItem.Distance);

            WriteCodeToHOF(3);
            WriteFloatToHOF(dataItem.Elevation);

            WriteCodeToHOF(16);
            WriteFloatToHOF(dataItem.InitialHead);

            WriteCodeToHOF(4);
            WriteFloatToHOF(dataItem.MaxHead);

            WriteCodeToHOF(5);
            WriteFloatToHOF(dataItem.MinHead);

            WriteCodeToHOF(6);
            WriteFloatToHOF(dataItem.MaxVolume);

            WriteCodeToHOF(7);
            WriteIntToHOF((int)dataItem.VolumeType);

            WriteCodeToHOF(8);
            WriteFloatToHOF(dataItem.CurrentVolume);

            WriteCodeToHOF(9);
            WriteIntToHOF(dataItem.Collapses);

            WriteCodeToHOF(10);
            WriteFloatToHOF(dataItem.VapourPressure);

            GeometryPoint location = dataItem.Location;

            WriteCodeToHOF(11);
            WriteDoubleToHOF(location.X);

            WriteCodeToHOF(12);
            WriteDoubleToHOF(location.Y);

            WriteCodeToHOF(13);
            WriteFloatToHOF(dataItem.MaxFlow);

            WriteCodeToHOF(14);
            WriteFloatToHOF(dataItem.MinFlow);

            WriteCodeToHOF(17);
            WriteFloatToHOF(dataItem.MaxVelocity);

            WriteCodeToHOF(18);
            WriteFloatToHOF(dataItem.MinVelocity);

            WriteCodeToHOF(19);
            WriteFloatToHOF(dataItem.MaxPressure);

            WriteCodeToHOF(20);
            WriteFloatToHOF(dataItem.MinPressure);

            WriteCodeToHOF(21);
            WriteIntToHOF(dataItem.NumberOfPoints);

            WriteCodeToHOF(22);
            WriteFloatToHOF(dataItem.InitialPressure);

            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);
        }

        private void WriteForceHistoriesData(IHammerEngineResultData engineResults, IProgressIndicator progress)
        {
            progress.IncrementTask();
            int numberOfForceHistories = engineResults.GetNumberOfForceHistories();
            progress.BeginTask(numberOfForceHistories);

            WriteCodeToHOF(9);

            WriteStartBlock();
            for (int i = 0; i < numberOfForceHistories; i++)
            {
                progress.IncrementStep();
                IHammerForceHistoryResultData forceHistoryResultData = engineResults.GetForceHistoryDataItem(i);
                if (forceHistoryResultData != null)
                {
                    WriteForceHistoryRecord(forceHistoryResultData);
                }
            }
            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);

            progress.EndTask();
        }

        private void WriteForceHistoryRecord(IHammerForceHistoryResultData dataItem)
        {
            WriteCodeToHOF(1);

            WriteStartBlock();

            // A force-history record has no code-1 field and starts with the node under code 2.
            WriteCodeToHOF(2);
            WriteIntToHOF(dataItem.Node);

            int numTimesteps = dataItem.GetNumberOfTimesteps();
            for (int i = 0; i < numTimesteps; i++)
            {
                // Each timestep is a nested code-1 record that holds the time, the X, Y and Z
                // components, and the magnitude.
                IHammerForceHistoryTimestepResultData forceTimestepResultData = dataItem.GetForceHistoryTimestepDataItem(i);
                if (forceTimestepResultData != null)
                {
                    WriteForceHistoryAtTimestepRecord(forceTimestepResultData);
                }
            }
            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);
        }

        private void WriteForceHistoryAtTimestepRecord(IHammerForceHistoryTimestepResultData dataItem)
        {
            WriteCodeToHOF(1);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteFloatToHOF(dataItem.Time);

            WriteCodeToHOF(2);
            WriteFloatToHOF(dataItem.X);

            WriteCodeToHOF(3);
            WriteFloatToHOF(dataItem.Y);

            WriteCodeToHOF(4);
            WriteFloatToHOF(dataItem.Z);

            WriteCodeToHOF(5);
            WriteFloatToHOF(dataItem.Magnitude);

            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);
        }

        private void WriteForceMaxHistoriesData(IHammerEngineResultData engineResults, IProgressIndicator progress)
        {
            progress.IncrementTask();
            int numberOfForceMaxHistories = engineResults.GetNumberOfForceMaxHistories();
            progress.BeginTask(numberOfForceMaxHistories);

            WriteCodeToHOF(10);

            WriteStartBlock();
            for (int i = 0; i < numberOfForceMaxHistories; i++)
            {
                progress.IncrementStep();
                IHammerForceHistoryResultData forceMaxHistoryResultData = engineResults.GetForceMaxHistoryDataItem(i);
                if (forceMaxHistoryResultData != null)
                {
                    // Maximum force histories reuse the force-history record layout and differ
                    // only by the section code, 10.
                    WriteForceHistoryRecord(forceMaxHistoryResultData);
                }
            }
            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);

            progress.EndTask();
        }

        private void WriteAnimationData(IHammerEngineResultData engineResults, IProgressIndicator progress)
        {
            progress.IncrementTask();
            int numberOfAnimationTimesteps = engineResults.GetNumberOfAnimationTimesteps();
            progress.BeginTask(numberOfAnimationTimesteps);

            // Section 8, with record code 1 and point code 2, is the layout
            // AnimationResultDataFileSection reads back.
            WriteCodeToHOF(8);

            WriteStartBlock();
            for (int i = 0; i < numberOfAnimationTimesteps; i++)
            {
                progress.IncrementStep();
                IHammerAnimationResultData animationResultData = engineResults.GetAnimationDataItem(i);
                if (animationResultData != null)
                {
                    WriteAnimationRecord(animationResultData);
                }
            }
            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);

            progress.EndTask();
        }

        private void WriteAnimationRecord(IHammerAnimationResultData dataItem)
        {
            WriteCodeToHOF(1);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteFloatToHOF(dataItem.Time);

            // The loop runs over GetNumberOfPoints and writes one code-2 record for each non-null
            // point.
            int numTimesteps = dataItem.GetNumberOfPoints();
            for (int i = 0; i < numTimesteps; i++)
            {
                IHammerPointAnimationResultData animationPointsResultData = dataItem.GetPointAnimationDataItem(i);
                if (animationPointsResultData != null)
                {
                    WriteAnimationPointRecord(animationPointsResultData);
                }
            }
            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);
        }

        private void WriteAnimationPointRecord(IHammerPointAnimationResultData dataItem)
        {
            WriteCodeToHOF(2);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteIntToHOF(dataItem.Pipe);

            WriteCodeToHOF(2);
            // Node is written as a truncated int under code 2 and as a float under code 6.
            WriteIntToHOF((int)dataItem.Node);

            WriteCodeToHOF(6);
            WriteFloatToHOF(dataItem.Node);

            WriteCodeToHOF(3);
            WriteFloatToHOF(dataItem.Flow);

            WriteCodeToHOF(4);
            WriteFloatToHOF(dataItem.Head);

            WriteCodeToHOF(5);
            WriteFloatToHOF(dataItem.Volume);

            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);

        }

        private void WriteUnitData(IHammerEngineResultData engineResults, IProgressIndicator progress)
        {
            progress.IncrementTask();
            progress.BeginTask(1); // We cannot use the number of units because we skip certain divisional units.

            WriteCodeToHOF(100);

            WriteStartBlock();
            // Unit records are not counted as progress steps, because the task was begun with a
            // single step.
            int numberOfUnits = engineResults.GetNumberOfUnits();
            for (int i = 0; i < numberOfUnits; i++)
            {
                IHammerUnitResultData unitResultData = engineResults.GetUnitDataItem(i);
                if (unitResultData != null)
                {
                    WriteUnitRecord(unitResultData);
                }
            }

            // After the unit records, the current unit system is stored as an int under code 2,
            // still inside the section block.
            WriteCodeToHOF(2);
            WriteIntToHOF((int)engineResults.UnitManager.CurrentSystem);

            WriteCloseBlock();

            // Section Footer
            WriteCodeToHOF(0);

            progress.EndTask();
        }

        private void WriteUnitRecord(IHammerUnitResultData dataItem)
        {
            WriteCodeToHOF(1);

            WriteStartBlock();

            WriteCodeToHOF(1);
            WriteIntToHOF((int)dataItem.HammerUnitDimension);

            WriteCodeToHOF(2);
            WriteIntToHOF(dataItem.HammerUnitIndex);

            WriteCodeToHOF(3);
            WriteIntToHOF(dataItem.Precision);

            WriteCodeToHOF(4);
            WriteBooleanToHOF(dataItem.UseScientificNotation);

            WriteCloseBlock();

            WriteCodeToHOF(0);
        }

		/// <summary>
		/// Writes a 0 code and a zero length placeholder. It pushes the placeholder's position
		/// before writing it and the content start after it, and WriteCloseBlock pops them in
		/// reverse order.
		/// </summary>
		private void WriteStartBlock()
		{
            WriteCodeToHOF(0);
			PushMarker();
			WriteLongToHOF( 0 );
			PushMarker();
		}
		private void WriteCloseBlock()
		{
            // Worked example: placeholder at 11, content starting at 19, block ending at 50. The
            // length 50 − 19 = 31 is written at 11, then the writer seeks back to 50. Because the
            // markers are stacked, an inner block's pair is always popped before its parent's.
            ulong current = (ulong)Writer.Position;
			ulong old = PopMarker();
			// Saves the end position for RestoreMarker and seeks to the placeholder.
			PopMarker2();
            // Subtracting the content start rather than the placeholder position means the stored
            // length counts only the block's content.
            WriteLongToHOF((ulong)(current - old));
			// Without this seek, the writes that follow would overwrite the block's content.
			RestoreMarker();
		}

		/// <summary>
		/// These helpers pass each value straight to the Writer.Write overload that matches its
		/// type, so the encoding is whatever HammerFileIOWriter produces for that type.
		/// </summary>
		private void WriteCodeToHOF(byte code)
		{
            Writer.Write(code);
		}
		private void WriteIntToHOF(int val)
		{
            Writer.Write(val);
		}
		private void WriteLongToHOF(ulong val)
		{
            Writer.Write(val);
		}
		private void WriteFloatToHOF(float val)
		{
            Writer.Write(val);
		}
        private void WriteDoubleToHOF(double val)
        {
            Writer.Write(val);
        }
        private void WriteBooleanToHOF(bool val)
        {
            Writer.Write(val);
        }
        private void WriteStringToHOF(string val)
        {
            Writer.Write(val);
        }

		private void PushMarker()
		{
			// Positions are boxed as ulong and must be unboxed as ulong in PopMarker and
			// PopMarker2.
			m_Markers.Push((ulong)Writer.Position);
		}
		private ulong PopMarker()
		{
			// Returns the content-start marker, which WriteStartBlock pushed last.
			return (ulong)m_Markers.Pop();
		}
		private void PopMarker2()
		{
			m_RestoreMarkers.Push((ulong)Writer.Position);

			ulong popped = (ulong)m_Markers.Pop();
			// The seek below is given an int, so a position above int.MaxValue cannot be reached.
			// That case is raised as a fatal engine error, which BuildHOFFile rethrows without
			// wrapping.
			if (popped > int.MaxValue)
			{
                CalculationUserNotification[] notification = new CalculationUserNotification[1];
                notification[0] = new CalculationUserNotification(-1, NotificationLevel.Error,
                    ((MessageKeys)49589).ToString(), "HammerEngineCalcError");
                throw new EngineFatalErrorException(notification);
			}
            // Leaves the writer at the placeholder, so the next write in WriteCloseBlock replaces
            // it with the length.
            Writer.Seek((int)popped, System.IO.SeekOrigin.Begin);
		}
		private void RestoreMarker()
		{
			ulong popped = (ulong)m_RestoreMarkers.Pop();
			// Applies the same guard to the saved end position before returning there.
			if (popped > int.MaxValue)
			{
                CalculationUserNotification[] notification = new CalculationUserNotification[1];
                notification[0] = new CalculationUserNotification(-1, NotificationLevel.Error,
                    ((MessageKeys)49589).ToString(), "HammerEngineCalcError");
                throw new EngineFatalErrorException(notification);
			}

            // Returns to the end of the closed block so that writing continues after it.
            Writer.Seek((int)popped, System.IO.SeekOrigin.Begin);
		}

        private void InitializeProgressIndicator(IProgressIndicator progress)
        {
            // Eleven tasks are added in the order WriteHOF processes the sections; the animation
            // task is added even when no animation data is generated.
            progress.AddTask(TextManager.Current["hch.CreateHOFSystemTask"]);
            progress.AddTask(TextManager.Current["hch.CreateHOFNodeTask"]);
            progress.AddTask(TextManager.Current["hch.CreateHOFPipeTask"]);
            progress.AddTask(TextManager.Current["hch.CreateHOFEndpointTask"]);
            progress.AddTask(TextManager.Current["hch.CreateHOFPathTask"]);
            progress.AddTask(TextManager.Current["hch.CreateHOFHistoryTask"]);
            progress.AddTask(TextManager.Current["hch.CreateHOFPointTask"]);
            progress.AddTask(TextManager.Current["hch.CreateHOFForceHistoryTask"]);
            progress.AddTask(TextManager.Current["hch.CreateHOFForceMaxHistoryTask"]);
            progress.AddTask(TextManager.Current["hch.CreateHOFAnimationTask"]);
            progress.AddTask(TextManager.Current["hch.CreateHOFUnitTask"]);
        }

        #endregion

        #endregion

        #region Properties

        private HammerFileIOWriter Writer
        {
            // Null until BuildHOFFile runs.
            get { return m_Writer; }
        }

        #endregion
    }
}
