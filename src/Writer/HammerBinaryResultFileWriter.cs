/*
 * Writes a hydraulic transient engine's results into one binary file and reports success as a
 * bool. WriteHammerResultInformationToFile is the entry point: it stores the engine's volume scale
 * factor in a field, creates the file and hands a BinaryWriter to WriteResults, which fixes the
 * whole byte layout. The file holds a marker and version, element counts and ids, and per-kind
 * result counts. Then come column-ordered extreme blocks for nodes, pipes, points and endpoints,
 * per-kind extreme and time-step records, system values and a closing marker. Node, pipe and
 * system quantities are converted to fixed storage units first; point and per-kind values are
 * written as the engine supplies them.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Syrofen.Support.Library;
using Syrofen.Support.Support;
using Syrofen.Support.User;
using Syrofen.Support.Units;
using Syrofen.Support.Utilities;
using Syrofen.Idaho.HAMMER.Integration.ResultImporter;

namespace Syrofen.Calculations.Hammer.Writer
{
	#region HammerBinaryResultFileWriter

	/// <summary>
	/// Keeps no state between calls except the volume scale factor, which each call to
	/// WriteHammerResultInformationToFile overwrites before anything is written.
	/// </summary>
	public class HammerBinaryResultFileWriter
	{
		#region Private Constants

		private IDictionary m_waterElementMap = new System.Collections.Hashtable();
		private IHmIDToObjectDictionary m_elementTypeIdToShapeTypeMap = new HmIDToObjectHashtable();

		/// <summary>
		/// Fixed units the file stores values in; every converted value is turned from the engine's
		/// own unit into one of these, so the file's units do not depend on the engine's unit
		/// settings.
		/// </summary>
		private readonly Unit HEAD_STORAGE_UNIT = Unit.Feet;
		private readonly Unit PRESSURE_STORAGE_UNIT = Unit.PSI;
		private readonly Unit VOLUME_STORAGE_UNIT = Unit.CubicFeet;
		private readonly Unit FLOW_STORAGE_UNIT = Unit.CFS;
		private readonly Unit VELOCITY_STORAGE_UNIT = Unit.VelocityFeetPerSecond;
		private readonly Unit PERCENT_STORAGE_UNIT = Unit.PercentPercent;

		/// <summary>
		/// Written as the first and the last value of every file, so a file that was cut short
		/// lacks its closing copy.
		/// </summary>
		private const uint MAGIC_NUMBER = 0xDEADBEEF;
		/// <summary>
		/// Format version written right after the opening marker; any change to the order or width
		/// of the values written below changes the layout a reader has to expect.
		/// </summary>
		private const int VERSION = 7;

		#endregion Private Constants

		#region Fields

		/// <summary>
		/// Set by WriteHammerResultInformationToFile before WriteResults runs; WriteAllPointValues
		/// divides point volumes by it, so it must be read from the engine first.
		/// </summary>
		private double m_volumeScaleFactor;

		#endregion Fields

		#region Constructors

		public HammerBinaryResultFileWriter() { }

		#endregion Constructors

		#region Properties

		private IDictionary WaterElementMap { get { return m_waterElementMap; } }
		private IHmIDToObjectDictionary ElementTypeIdToShapeTypeMap { get { return m_elementTypeIdToShapeTypeMap; } }

		private int Version
		{
			get { return VERSION; }
		}

		private double VolumeScaleFactor
		{
			get { return m_volumeScaleFactor; }
		}

		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Never throws for failures inside the try: any exception from reading engine data or
		/// writing the file is traced and turned into false. The progress task is ended in the
		/// finally, so it closes on success and failure alike.
		/// </summary>
		public bool WriteHammerResultInformationToFile( string path, IHammerEngineResultData engineData, IProgressIndicator progressIndicator )
		{
			bool outcome = false;
			Syrofen.Idaho.HAMMER.Integration.ResultImporter.UnitSystemOptions hammerUnits = engineData.DataUnits;

			progressIndicator.AddTask( TextManager.Current["hch.CreateResultFileProgressTask"] );
			progressIndicator.IncrementTask();
			progressIndicator.BeginTask( 1 ); //Fudgey fix for hammer results storage; we don't want to include them in the autocalc progress bar for extra visual confusion.
			try
			{
				// Read before any writing starts because the point-volume columns are divided by
				// this value; a factor of 0 gives infinite or NaN volumes, not an exception, since
				// the division is done in double.
				m_volumeScaleFactor = engineData.GetSystemDataItemAsDouble( HammerSystemItem.VolumeScaleFactor );
				WriteHammerResultsToFile( path,engineData, hammerUnits );

				outcome = true;
			}
			// The error is traced; the caller sees only false.
			catch ( Exception exception )
			{
				TraceLibrary.WriteLine( HmTraceLevel.Error, this, "WriteHammerResultInformationToFile", exception );
			}
            finally { progressIndicator.EndTask(); }

			return outcome;
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// File.Create replaces an existing file at the path. Disposing the BinaryWriter at the end
		/// of the using block also closes the stream; if WriteResults throws, the file is still
		/// closed but holds only the values written so far.
		/// </summary>
		private void WriteHammerResultsToFile( string path, IHammerEngineResultData engineData, UnitSystemOptions hammerUnits )
		{
			FileStream resultDataStream = File.Create( path );
		
			if ( resultDataStream == null )
			{
				return;
			}
				
			// Encoding.Unicode (UTF-16) only affects char and string writes; numbers are written
			// in BinaryWriter's little-endian form regardless.
			using ( BinaryWriter binaryWriter = new BinaryWriter( resultDataStream , Encoding.Unicode ) )
			{
				WriteResults( binaryWriter, engineData, hammerUnits );
			}
		}
		
		#region Generic Writers
		
		#region resultFileWriter lowest level
		
		/// <summary>
		/// Defines the file layout purely by call order: nothing is tagged, so a reader must
		/// consume the values in exactly this sequence and with the same widths.
		/// </summary>
		void WriteResults( BinaryWriter binaryWriter, IHammerEngineResultData engineData, UnitSystemOptions hammerUnits )
		{
			//write header
			binaryWriter.Write( MAGIC_NUMBER );
			binaryWriter.Write( Version );
			
			//write ids
			IList nodeResultData = engineData.GetAllNodeData();
			IList pipeResultData = engineData.GetAllPipeData();
			IList pointResultData = engineData.GetAllPointData();
			IList endPointResultData = engineData.GetAllEndPointData();
			
			// Three header counts for nodes, pipes and points, followed by six counts for the
			// equipment kinds, in the same kind order used by every later per-kind section.
			binaryWriter.Write( nodeResultData.Count );
			binaryWriter.Write( pipeResultData.Count );
			binaryWriter.Write( pointResultData.Count );
			
			binaryWriter.Write( engineData.GetNumberOfPumps() );
			binaryWriter.Write( engineData.GetNumberOfTurbines() );
			binaryWriter.Write( engineData.GetNumberOfHydropneumaticTanks() );
			binaryWriter.Write( engineData.GetNumberOfAirValves() );
			binaryWriter.Write( engineData.GetNumberOfValves() );
			binaryWriter.Write( engineData.GetNumberOfSurgeTanks() );
			
			// Node ids and then pipe ids are written in list order; every later node or pipe block
			// follows the same order, so position i in any block belongs to the i-th id written
			// here.
			for ( int i=0; i<nodeResultData.Count; i++ )
			{
				binaryWriter.Write( ((IHammerNodeResultData)nodeResultData[i]).ElementID  );
			}
			
			for ( int i=0; i<pipeResultData.Count; i++ )
			{
				binaryWriter.Write( ((IHammerPipeResultData)pipeResultData[i]).ElementID  );
			}
			
			//point index's
			for ( int i=0; i<pipeResultData.Count; i++ )
			{
				binaryWriter.Write( ((IHammerPipeResultData)pipeResultData[i]).PointCount );
			}
			
			//transient data index's
			int[] pumpIds = engineData.GetPumpIds();
			for ( int i=0; i<pumpIds.Length; i++ )
			{
				binaryWriter.Write( pumpIds[i] );
			}
			
			int[] turbineIds = engineData.GetTurbineIds();
			for ( int i=0; i<turbineIds.Length; i++ )
			{
				binaryWriter.Write( turbineIds[i] );
			}
			
			int[] hydropneumaticIds = engineData.GetHydropneumaticTankIds();
			for ( int i=0; i<hydropneumaticIds.Length; i++ )
			{
				binaryWriter.Write( hydropneumaticIds[i] );
			}
			
			int[] airValveIds = engineData.GetAirValveIds();
			for ( int i=0; i<airValveIds.Length; i++ )
			{
				binaryWriter.Write( airValveIds[i] );
			}
			
			int[] valveIds = engineData.GetValveIds();
			for ( int i=0; i<valveIds.Length; i++ )
			{
				binaryWriter.Write( valveIds[i] );
			}
			
			int[] surgeTankIds = engineData.GetSurgeTankIds();
			for ( int i=0; i<surgeTankIds.Length; i++ )
			{
				binaryWriter.Write( surgeTankIds[i] );
			}
			
			//transient result counts
			WritePumpResultCounts( binaryWriter, engineData.GetAllPumpResultData(), hammerUnits );
			WriteTurbineResultCounts( binaryWriter, engineData.GetAllTurbineResultData(), hammerUnits );
			WriteHydropneumaticTankResultCounts( binaryWriter, engineData.GetAllHydropneumaticTankResultData(), hammerUnits );
			WriteAirValveResultCounts( binaryWriter, engineData.GetAllAirValveResultData(), hammerUnits );
			WriteValveResultCounts( binaryWriter, engineData.GetAllValveResultData(), hammerUnits );
			WriteSurgeTankResultCounts( binaryWriter, engineData.GetAllSurgeTankResultData(), hammerUnits );
			
			// Runs after all counts and ids are written and before any extreme value is read from
			// the result objects by the blocks below.
			engineData.CalculateExtremes();
			
			//write all the result data
			WriteNodeResults( binaryWriter, nodeResultData, hammerUnits );
			WriteLinkResults( binaryWriter, pipeResultData, hammerUnits );
			WritePointResults( binaryWriter, pipeResultData, pointResultData, hammerUnits );
			WriteEndpointValues( binaryWriter, pipeResultData, endPointResultData, hammerUnits );
			
			//transient results
			WritePumpResults( binaryWriter, engineData.GetAllPumpResultData(), hammerUnits );
			WriteTurbineResults( binaryWriter, engineData.GetAllTurbineResultData(), hammerUnits );
			WriteHydropneumaticTankResults( binaryWriter, engineData.GetAllHydropneumaticTankResultData(), hammerUnits );
			WriteAirValveResults( binaryWriter, engineData.GetAllAirValveResultData(), hammerUnits );
			WriteValveResults( binaryWriter, engineData.GetAllValveResultData(), hammerUnits );
			WriteSurgeTankResults( binaryWriter, engineData.GetAllSurgeTankResultData(), hammerUnits );
			
			// Time-step records for each kind; the counts written earlier by the *ResultCounts
			// methods tell how many of these records belong to each element.
			WriteTransientPumpResults( binaryWriter, engineData.GetAllTransientPumpResultData(), hammerUnits );
			WriteTransientTurbineResults( binaryWriter, engineData.GetAllTransientTurbineResultData(), hammerUnits );
			WriteTransientHydropneumaticTankResults( binaryWriter, engineData.GetAllTransientHydropneumaticTankResultData(), hammerUnits );
			WriteTransientAirValveResults( binaryWriter, engineData.GetAllTransientAirValveResultData(), hammerUnits );
			WriteTransientValveResults( binaryWriter, engineData.GetAllTransientValveResultData(), hammerUnits );
			WriteTransientSurgeTankResults( binaryWriter, engineData.GetAllTransientSurgeTankResultData(), hammerUnits );
			
			// System values come last, just before the closing marker.
			WriteSystemValues( binaryWriter, engineData, hammerUnits );
			
			//footer
			binaryWriter.Write( MAGIC_NUMBER );
		}

		/// <summary>
		/// Six blocks, each with one float per node; the pressure blocks cast each element to a
		/// node extremes type, so every entry in the list must support it.
		/// </summary>
		void WriteNodeResults( BinaryWriter binaryWriter, IList nodes, UnitSystemOptions hammerUnits )
		{
			WriteMaxHeadData( binaryWriter, nodes, hammerUnits );
			WriteMinHeadData( binaryWriter, nodes, hammerUnits );
			WriteNodeMaxPressureData( binaryWriter, nodes, hammerUnits );
			WriteNodeMinPressureData( binaryWriter, nodes, hammerUnits );
			WriteVolumeTypeData( binaryWriter, nodes, hammerUnits );
			WriteMaxGasVolumeData( binaryWriter, nodes, hammerUnits );
		}
		
		/// <summary>
		/// Thirteen blocks, each with one float per pipe; flow, velocity and pressure extremes come
		/// from a pipe extremes cast, and the adjustments and velocity from the pipe result type
		/// itself.
		/// </summary>
		void WriteLinkResults( BinaryWriter binaryWriter, IList pipes, UnitSystemOptions hammerUnits )
		{
			WriteMaxHeadData( binaryWriter, pipes, hammerUnits );
			WriteMinHeadData( binaryWriter, pipes, hammerUnits );
			WriteLinkMaxFlowData( binaryWriter, pipes, hammerUnits );
			WriteLinkMinFlowData( binaryWriter, pipes, hammerUnits );
			WriteVolumeTypeData( binaryWriter, pipes, hammerUnits );
			WriteMaxGasVolumeData( binaryWriter, pipes, hammerUnits );
			WriteLinkMaxVelocityData( binaryWriter, pipes, hammerUnits );
			WriteLinkMinVelocityData( binaryWriter, pipes, hammerUnits );
			WriteLinkMaxPressureData( binaryWriter, pipes, hammerUnits );
			WriteLinkMinPressureData( binaryWriter, pipes, hammerUnits );
			WriteLinkWavespeedAdjustmentData( binaryWriter, pipes, hammerUnits );
			WriteLinkLengthAdjustmentData( binaryWriter, pipes, hammerUnits );
			WriteLinkVelocity( binaryWriter, pipes, hammerUnits );
		}

		/// <summary>
		/// Groups points by the pipe index stored on each point, keeping their original order
		/// within a pipe, so WriteAllPointValues can emit them pipe by pipe in pipe-list order.
		/// </summary>
		void WritePointResults( BinaryWriter binaryWriter, IList pipes, IList points, UnitSystemOptions hammerUnits )
		{
			IDictionary pipeToPointList = new Hashtable( pipes.Count );

			for ( int j=0; j<points.Count; j++ )
			{
				// This value is matched later against each pipe's Index property, not its position
				// in the pipe list, so both must use the same numbering.
				int resultPipeIndex = ((IHammerPointResultData)points[j]).Pipe;

				// A Hashtable lookup of a missing key returns null, which is how the first point
				// of a pipe creates that pipe's list.
				ArrayList tempList = ( ArrayList )pipeToPointList[resultPipeIndex];
				if ( tempList == null )
				{
					tempList = new ArrayList();
					pipeToPointList.Add( resultPipeIndex,tempList );
				}

				tempList.Add( points[j] );
			}

			// The total point count sizes the columns, even if some points do not match any pipe.
			WriteAllPointValues( binaryWriter, pipes, pipeToPointList, points.Count );
		}

		/// <summary>
		/// Same grouping as WritePointResults, for endpoint results; within each pipe the endpoints
		/// keep the order they had in the input list.
		/// </summary>
		void WriteEndpointValues( BinaryWriter binaryWriter, IList pipes, IList endPoints, UnitSystemOptions hammerUnits )
		{
			IDictionary pipeToEndPointList = new Hashtable( pipes.Count );

			for ( int j=0; j<endPoints.Count; j++ )
			{
				int resultPipeIndex = ((IHammerEndPointResultData)endPoints[j]).Pipe;

				ArrayList tempList = ( ArrayList )pipeToEndPointList[resultPipeIndex];
				if ( tempList == null )
				{
					tempList = new ArrayList();
					pipeToEndPointList.Add( resultPipeIndex,tempList );
				}

				tempList.Add( endPoints[j] );
			}

			WriteAllEndPointValues( binaryWriter, pipes, pipeToEndPointList, endPoints.Count );
		}
		
		/// <summary>
		/// Writes one value per result; the writer overload, and so the width written, follows the
		/// declared type of TransientResultCount.
		/// </summary>
		private void WritePumpResultCounts( BinaryWriter binaryWriter, List< IHammerPumpResultData > pumpResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerPumpResultData result in pumpResults )
			{
				binaryWriter.Write( result.TransientResultCount );
			}
		}
		
		private void WriteTurbineResultCounts( BinaryWriter binaryWriter, List< IHammerTurbineResultData > turbineResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerTurbineResultData result in turbineResults )
			{
				binaryWriter.Write( result.TransientResultCount );
			}
		}
		
		private void WriteHydropneumaticTankResultCounts( BinaryWriter binaryWriter, List< IHammerHydropneumaticTankResultData > hydropneumaticResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerHydropneumaticTankResultData result in hydropneumaticResults )
			{
				binaryWriter.Write( result.TransientResultCount );
			}
		}
		private void WriteAirValveResultCounts( BinaryWriter binaryWriter, List< IHammerAirValveResultData > airValveResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerAirValveResultData result in airValveResults )
			{
				binaryWriter.Write( result.TransientResultCount );
			}
		}
		
		private void WriteValveResultCounts( BinaryWriter binaryWriter, List< IHammerValveResultData > valveResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerValveResultData result in valveResults )
			{
				binaryWriter.Write( result.TransientResultCount );
			}
		}
		
		private void WriteSurgeTankResultCounts( BinaryWriter binaryWriter, List< IHammerSurgeTankResultData > surgeTankResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerSurgeTankResultData result in surgeTankResults )
			{
				binaryWriter.Write( result.TransientResultCount );
			}
		}
		
		/// <summary>
		/// Each record is five values starting with the time-step index; as everywhere here,
		/// BinaryWriter picks the overload from each property's declared type, so the byte width of
		/// a record follows those types.
		/// </summary>
		private void WriteTransientPumpResults( BinaryWriter binaryWriter, List< IHammerTransientPumpResultData > pumpResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerTransientPumpResultData result in pumpResults )
			{
				binaryWriter.Write( result.TimeStepIndex );
				binaryWriter.Write( result.Flow );
				binaryWriter.Write( result.Speed );
				binaryWriter.Write( result.HeadIn );
				binaryWriter.Write( result.HeadOut );
			}
		}
		
		private void WriteTransientTurbineResults( BinaryWriter binaryWriter, List< IHammerTransientTurbineResultData > turbineResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerTransientTurbineResultData result in turbineResults )
			{
				binaryWriter.Write( result.TimeStepIndex );
				binaryWriter.Write( result.WicketGatePosition );
				binaryWriter.Write( result.Flow );
				binaryWriter.Write( result.Speed );
				binaryWriter.Write( result.Head );
			}
		}
		
		private void WriteTransientHydropneumaticTankResults( BinaryWriter binaryWriter, List< IHammerTransientHydropneumaticTankResultData > hydropneumaticTankResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerTransientHydropneumaticTankResultData result in hydropneumaticTankResults )
			{
				binaryWriter.Write( result.TimeStepIndex );
				binaryWriter.Write( result.GasVolume );
				binaryWriter.Write( result.GasPressure );
				binaryWriter.Write( result.WaterLevel );
				binaryWriter.Write( result.WaterInflow );
				binaryWriter.Write( result.AirInflow );
			}
		}
		
		private void WriteTransientAirValveResults( BinaryWriter binaryWriter, List< IHammerTransientAirValveResultData > airValveResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerTransientAirValveResultData result in airValveResults )
			{
				binaryWriter.Write( result.TimeStepIndex );
				binaryWriter.Write( result.Volume );
				binaryWriter.Write( result.Head );
				binaryWriter.Write( result.Mass );
				binaryWriter.Write( result.AirFlowOut );
			}
		}
		
		private void WriteTransientValveResults( BinaryWriter binaryWriter, List< IHammerTransientValveResultData > valveResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerTransientValveResultData result in valveResults )
			{
				binaryWriter.Write( result.TimeStepIndex );
				binaryWriter.Write( result.PercentClosure );
				binaryWriter.Write( result.UpHGL );
				binaryWriter.Write( result.DownHGL );
				binaryWriter.Write( result.Flow );
			}
		}
		
		private void WriteTransientSurgeTankResults( BinaryWriter binaryWriter, List< IHammerTransientSurgeTankResultData > surgeTankResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerTransientSurgeTankResultData result in surgeTankResults )
			{
				binaryWriter.Write( result.TimeStepIndex );
				binaryWriter.Write( result.Level );
				binaryWriter.Write( result.PipeHead );
				binaryWriter.Write( result.Inflow );
				binaryWriter.Write( result.SpillRate );
			}
		}

		/// <summary>
		/// Two values per pump, minimum speed then maximum speed, written without unit conversion.
		/// </summary>
		private void WritePumpResults( BinaryWriter binaryWriter, List< IHammerPumpResultData > pumpResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerPumpResultData result in pumpResults )
			{
				binaryWriter.Write( result.MinSpeed );
				binaryWriter.Write( result.MaxSpeed );
			}
		}

		private void WriteTurbineResults( BinaryWriter binaryWriter, List< IHammerTurbineResultData > turbineResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerTurbineResultData result in turbineResults )
			{
				binaryWriter.Write( result.MinSpeed );
				binaryWriter.Write( result.MaxSpeed );
				binaryWriter.Write( result.MinGatePosition );
				binaryWriter.Write( result.MaxGatePosition );
			}
		}

		private void WriteHydropneumaticTankResults( BinaryWriter binaryWriter, List< IHammerHydropneumaticTankResultData > hydropneumaticResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerHydropneumaticTankResultData result in hydropneumaticResults )
			{
				binaryWriter.Write( result.MinGasVolume );
				binaryWriter.Write( result.MaxGasVolume );
				binaryWriter.Write( result.MinGasPressure );
				binaryWriter.Write( result.MaxGasPressure );
				binaryWriter.Write( result.MinWaterLevel );
				binaryWriter.Write( result.MaxWaterLevel );
			}
		}

		private void WriteAirValveResults( BinaryWriter binaryWriter, List< IHammerAirValveResultData > airValveResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerAirValveResultData result in airValveResults )
			{
				binaryWriter.Write( result.MinVolume );
				binaryWriter.Write( result.MaxVolume );
				binaryWriter.Write( result.MinHead );
				binaryWriter.Write( result.MaxHead );
				binaryWriter.Write( result.MinMass );
				binaryWriter.Write( result.MaxMass );
				binaryWriter.Write( result.MinAirFlowOut );
				binaryWriter.Write( result.MaxAirFlowOut );
			}
		}

		private void WriteValveResults( BinaryWriter binaryWriter, List< IHammerValveResultData > valveResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerValveResultData result in valveResults )
			{
				binaryWriter.Write( result.MinPercentClosure );
				binaryWriter.Write( result.MaxPercentClosure );
				binaryWriter.Write( result.MinUpHGL );
				binaryWriter.Write( result.MaxUpHGL );
				binaryWriter.Write( result.MinDownHGL );
				binaryWriter.Write( result.MaxDownHGL );
				binaryWriter.Write( result.MinFlow );
				binaryWriter.Write( result.MaxFlow );
			}
		}

		private void WriteSurgeTankResults( BinaryWriter binaryWriter, List< IHammerSurgeTankResultData > surgeTankResults, UnitSystemOptions hammerUnits )
		{
			foreach ( IHammerSurgeTankResultData result in surgeTankResults )
			{
				binaryWriter.Write( result.MinLevel );
				binaryWriter.Write( result.MaxLevel );
				binaryWriter.Write( result.MinPipeHead );
				binaryWriter.Write( result.MaxPipeHead );
				binaryWriter.Write( result.MinInflow );
				binaryWriter.Write( result.MaxInflow );
				binaryWriter.Write( result.MinSpillRate );
				binaryWriter.Write( result.MaxSpillRate );
			}
		}
		#endregion resultFileWriter lowest level
		
		#region Node and Link Results
		/// <summary>
		/// Reads MaxHead through the extremes interface, so the same method serves node and pipe
		/// lists.
		/// </summary>
		void WriteMaxHeadData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerHeadUnit = hammerUnits.GetHeadUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				// ConvertFrom turns the engine-unit value into feet, and the cast to float drops
				// precision beyond single precision.
				binaryWriter.Write( ( float )HEAD_STORAGE_UNIT.ConvertFrom( ( ( IHammerExtremes )resultElements[i] ).MaxHead, hammerHeadUnit ) );
			}
		}
		
		void WriteMinHeadData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerHeadUnit = hammerUnits.GetHeadUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )HEAD_STORAGE_UNIT.ConvertFrom( ( ( IHammerExtremes )resultElements[i] ).MinHead, hammerHeadUnit ) );
			}
		}

		/// <summary>
		/// The volume type is written as its integer enum value carried in a float, so a value of 2
		/// is stored as 2.0f.
		/// </summary>
		void WriteVolumeTypeData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			for ( int i=0; i<resultElements.Count; i++ )
			{
				float typeValue = (int)( ( IHammerExtremes )resultElements[i] ).VolumeType;
				binaryWriter.Write( typeValue );
			}
		}

		/// <summary>
		/// The engine's float.MinValue (the most negative float) is treated as "no volume" and
		/// written as 0 instead of being converted; any other value is converted to cubic feet.
		/// </summary>
		void WriteMaxGasVolumeData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerVolumeUnit = hammerUnits.GetVolumeUnit();
			for ( int i = 0; i < resultElements.Count; i++ )
			{
				float maxVolume = ( ( IHammerExtremes ) resultElements[i] ).MaxVolume;
				if ( maxVolume != float.MinValue )
				{
					maxVolume = ( float )VOLUME_STORAGE_UNIT.ConvertFrom( maxVolume, hammerVolumeUnit );
				}
				else
				{
					maxVolume = 0;
				}
				binaryWriter.Write( maxVolume );
			}
		}

		/// <summary>
		/// Casts each element to the node extremes type; WriteLinkMaxPressureData writes the pipe
		/// counterpart through the pipe extremes type.
		/// </summary>
		void WriteNodeMaxPressureData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerPressureUnit = hammerUnits.GetPressureUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )PRESSURE_STORAGE_UNIT.ConvertFrom( ( ( IHammerNodeExtremes )resultElements[i] ).MaxPressure, hammerPressureUnit ) );
			}
		}
		
		void WriteNodeMinPressureData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerPressureUnit = hammerUnits.GetPressureUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )PRESSURE_STORAGE_UNIT.ConvertFrom( ( ( IHammerNodeExtremes )resultElements[i] ).MinPressure, hammerPressureUnit ) );
			}
		}
		
		void WriteLinkMaxFlowData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerFlowUnit = hammerUnits.GetFlowUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )FLOW_STORAGE_UNIT.ConvertFrom( ( ( IHammerPipeExtremes )resultElements[i] ).MaxFlow, hammerFlowUnit ) );
			}
		}
		
		void WriteLinkMinFlowData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerFlowUnit = hammerUnits.GetFlowUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )FLOW_STORAGE_UNIT.ConvertFrom( ( ( IHammerPipeExtremes )resultElements[i] ).MinFlow, hammerFlowUnit ) );
			}
		}
		
		void WriteLinkMaxVelocityData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerVelocityUnit = hammerUnits.GetVelocityUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )VELOCITY_STORAGE_UNIT.ConvertFrom( ( ( IHammerPipeExtremes )resultElements[i] ).MaxVelocity, hammerVelocityUnit ) );
			}
		}
		
		void WriteLinkMinVelocityData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerVelocityUnit = hammerUnits.GetVelocityUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )VELOCITY_STORAGE_UNIT.ConvertFrom( ( ( IHammerPipeExtremes )resultElements[i] ).MinVelocity, hammerVelocityUnit ) );
			}
		}
		
		void WriteLinkMaxPressureData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerPressureUnit = hammerUnits.GetPressureUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )PRESSURE_STORAGE_UNIT.ConvertFrom( ( ( IHammerPipeExtremes )resultElements[i] ).MaxPressure, hammerPressureUnit ) );
			}
		}
		
		void WriteLinkMinPressureData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerPressureUnit = hammerUnits.GetPressureUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )PRESSURE_STORAGE_UNIT.ConvertFrom( ( ( IHammerPipeExtremes )resultElements[i] ).MinPressure, hammerPressureUnit ) );
			}
		}
		
		/// <summary>
		/// Converts the wave-speed adjustment from the engine's percent unit into the stored
		/// percent unit; the length adjustment below follows the same pattern.
		/// </summary>
		void WriteLinkWavespeedAdjustmentData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerPercentageUnit = hammerUnits.GetPercentUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )PERCENT_STORAGE_UNIT.ConvertFrom( ( ( IHammerPipeResultData )resultElements[i] ).WaveSpeedAdjustment, hammerPercentageUnit ) );
			}
		}

		void WriteLinkLengthAdjustmentData( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerPercentageUnit = hammerUnits.GetPercentUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )PERCENT_STORAGE_UNIT.ConvertFrom( ( ( IHammerPipeResultData )resultElements[i] ).LengthAdjustment, hammerPercentageUnit ) );
			}
		}
		
		void WriteLinkVelocity( BinaryWriter binaryWriter, IList resultElements, UnitSystemOptions hammerUnits )
		{
			Unit hammerVelocityUnit = hammerUnits.GetVelocityUnit();
			for ( int i=0; i<resultElements.Count; i++ )
			{
				binaryWriter.Write( ( float )VELOCITY_STORAGE_UNIT.ConvertFrom( ( ( IHammerPipeResultData )resultElements[i] ).Velocity, hammerVelocityUnit ) );
			}
		}
		
		#endregion Node and Link Results

		#region System Values

		/// <summary>
		/// Nine values in a fixed order: float, int, float, int, int, float, float, float, int,
		/// which is 36 bytes when the counts are 4-byte ints; only wave speed and vapour pressure
		/// go through unit conversion.
		/// </summary>
		void WriteSystemValues( BinaryWriter binaryWriter, IHammerEngineResultData engineData, UnitSystemOptions hammerUnits )
		{
			// Time increment, simulation time and specific gravity are cast from double to float
			// without unit conversion.
			binaryWriter.Write( ( float )( engineData.GetSystemDataItemAsDouble( HammerSystemItem.TimeIncrement ) ) );
			binaryWriter.Write( engineData.GetSystemDataItemAsInt( HammerSystemItem.NumberOfTimesteps ) );
			binaryWriter.Write( ( float )( engineData.GetSystemDataItemAsDouble( HammerSystemItem.SimulationTime ) ) );
			binaryWriter.Write( engineData.GetSystemDataItemAsInt( HammerSystemItem.NumberOfNodes ) );
			binaryWriter.Write( engineData.GetSystemDataItemAsInt( HammerSystemItem.NumberOfPipes ) );
			binaryWriter.Write( ( float )( engineData.GetSystemDataItemAsDouble( HammerSystemItem.SpecificGravity ) ) );
			double waveSpeed = engineData.GetSystemDataItemAsDouble( HammerSystemItem.WaveSpeed );
			binaryWriter.Write( ( float )( VELOCITY_STORAGE_UNIT.ConvertFrom( waveSpeed, hammerUnits.GetVelocityUnit() ) ) );
			double vaporPressure = engineData.GetSystemDataItemAsDouble( HammerSystemItem.VapourPressure );
			binaryWriter.Write( ( float )( PRESSURE_STORAGE_UNIT.ConvertFrom( vaporPressure, hammerUnits.GetPressureUnit() ) ) );
			binaryWriter.Write( engineData.GetNumberOfPaths() );
		}
		
		#endregion System Values

		#region Point and Endpoint Values

		/// <summary>
		/// Fills nine columns with one entry per point, in pipe-list order and point order within
		/// each pipe, then writes each column whole, so the file holds all locations first, then
		/// all max heads, and so on.
		/// </summary>
		private void WriteAllPointValues( BinaryWriter binaryWriter, IList pipes,
				IDictionary pipeToPointList, int numTotalPoints )
		{
			// All nine arrays have the total point count; slots for points whose pipe index
			// matches no pipe stay 0 at the end of each column.
			float[][] arrayOfArrays = new float[9][];
			for ( int i = 0 ; i < arrayOfArrays.Length ; ++i )
			{
				arrayOfArrays[i] = new float[numTotalPoints];
			}

			float[] locations = arrayOfArrays[0];
			float[] maxHeads = arrayOfArrays[1];
			float[] minHeads = arrayOfArrays[2];
			float[] maxPressures = arrayOfArrays[3];
			float[] minPressures = arrayOfArrays[4];
			float[] volumeTypes = arrayOfArrays[5];
			float[] maxVolumes = arrayOfArrays[6];
			float[] instantaneousVolumes = arrayOfArrays[7];
			float[] collapses = arrayOfArrays[8];

			int resultCounted = 0;
			for ( int i = 0; i < pipes.Count; i++ )
			{
				IHammerPipeResultData pipeResult = ( IHammerPipeResultData )pipes[i];
				// Every pipe is expected to have a list; a pipe with no points yields null here,
				// and the resulting exception ends the write with a false result from
				// WriteHammerResultInformationToFile.
				IList pointListForPipe = ( IList )pipeToPointList[pipeResult.Index];
				for ( int j = 0; j < pointListForPipe.Count; j++ )
				{
					IHammerPointResultData pointResult = ( IHammerPointResultData )pointListForPipe[j];
					// The 0 or 100 depends only on whether the endpoint is first in its pipe's
					// list, so a pipe's point order decides which end gets which value.
					if ( pointResult.IsEndPoint )
					{
						if ( j == 0 ) //we always ouput the location of the starting endpoint of xch files as 0%
							locations[resultCounted] = ( float )0;
						else //or the ending endpoint as 100%
							locations[resultCounted] = ( float )100;
					}
					else
					{
						// Interior points store the engine's distance negated, so a value of 25 is
						// written as -25; this separates them from the 0 and 100 given to
						// endpoints.
						locations[resultCounted] = -pointResult.NodeOrPercentDistance;
					}

					maxHeads[resultCounted] = pointResult.MaxHead;
					minHeads[resultCounted] = pointResult.MinHead;
					maxPressures[resultCounted] = pointResult.MaxPressure;
					minPressures[resultCounted] = pointResult.MinPressure;
					volumeTypes[resultCounted] = ( float )( int )pointResult.VolumeType;
					maxVolumes[resultCounted] = pointResult.MaxVolume;
					instantaneousVolumes[resultCounted] = pointResult.CurrentVolume;
					collapses[resultCounted] = pointResult.Collapses;

					resultCounted++;
				}
			}

			// Only the two volume columns are scaled; for example a max volume of 2.0 with a scale
			// factor of 4 is written as 0.5. Heads and pressures go out as received, without
			// storage-unit conversion.
			for ( int i = 0; i < numTotalPoints; i++ )
			{
				maxVolumes[i] = ( float )( ( double )maxVolumes[i] / VolumeScaleFactor );
				instantaneousVolumes[i] = ( float )( ( double )instantaneousVolumes[i] / VolumeScaleFactor );
			}
			// The column order here is part of the file layout and matches the array order set up
			// above.
			WritePointValues( binaryWriter, locations );
			WritePointValues( binaryWriter, maxHeads );
			WritePointValues( binaryWriter, minHeads );
			WritePointValues( binaryWriter, maxPressures );
			WritePointValues( binaryWriter, minPressures );
			WritePointValues( binaryWriter, volumeTypes );
			WritePointValues( binaryWriter, maxVolumes );
			WritePointValues( binaryWriter, instantaneousVolumes );
			WritePointValues( binaryWriter, collapses );
		}

		/// <summary>
		/// Writes each value as a 4-byte float with no length prefix; the reader gets the length
		/// from counts written earlier.
		/// </summary>
		private void WritePointValues( BinaryWriter binaryWriter, float[] values )
		{
			for ( int i = 0; i < values.Length; i++ )
			{
				binaryWriter.Write( values[i] );
			}
		}
		
		/// <summary>
		/// Builds two columns, upsurge ratios and initial heads, in the same pipe-ordered traversal
		/// as the point values, then writes them one after the other.
		/// </summary>
		private void WriteAllEndPointValues( BinaryWriter binaryWriter, IList pipes,
				IDictionary pipeToEndPointList, int numTotalEndPoints )
		{
			float[] upsurgeRatios = new float[numTotalEndPoints];
			float[] initialHeads = new float[numTotalEndPoints];

			int resultCounted = 0;
			for ( int i = 0; i < pipes.Count; i++ )
			{
				IHammerPipeResultData pipeResult = ( IHammerPipeResultData )pipes[i];
				// Same lookup rule as for points: a pipe with no endpoint entry gives null here
				// and stops the write.
				IList endPointListForPipe = ( IList )pipeToEndPointList[pipeResult.Index];
				for ( int j = 0; j < endPointListForPipe.Count; j++ )
				{
					IHammerEndPointResultData endPointResult = ( IHammerEndPointResultData )endPointListForPipe[j];
					upsurgeRatios[resultCounted] = endPointResult.UpsurgeRatio;
					initialHeads[resultCounted] = endPointResult.InitialHead;
					resultCounted++;
				}
			}

			// Both columns are written without unit conversion, and the endpoint total itself is
			// not written here.
			WritePointValues( binaryWriter, upsurgeRatios );
			WritePointValues( binaryWriter, initialHeads );
		}
		#endregion Point and Endpoint Values

		#endregion Generic Writers
		
		#endregion Private Methods
	}

	#endregion
}
