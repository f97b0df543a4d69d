/*
 * Checks how HammerTransientEngineReader reads the sample folder's device records into one summary
 * per device and rows per timestep, how it folds point extremes into pipes and end nodes, and how
 * it derives a hydropneumatic tank's gas pressure from the tank's type and level type. Each test
 * gets its reader from TestHost, either already loaded or fresh; a fresh reader has to load
 * whatever file the called method needs. The gas-pressure tests change the domain data set the
 * reader sees, through TestHost.DataSet variants or a nested data set with a second scenario
 * active. The file values stay the same in every case, so only the data set changes the expected
 * pressures.
 */
using System.Collections.Generic;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Calculations.Hammer.TransientEngineReader;
using Syrofen.Domain;
using Syrofen.Domain.ModelingObjects;
using Syrofen.Domain.WaterCommon;
using Xunit;

namespace Syrofen.Calculations.Hammer.Tests
{
    /// <summary>
    /// Job 2: the transient devices of FORRPT3.TMP, and the extremes folded from the points.
    /// </summary>
    [Collection(TestHost.ReaderCollection)]
    public class TransientDeviceTests
    {
        /// <summary>
        /// Each kind of device has one device, so index [0] is that device's summary. For the step
        /// lists, index n is the device's timestep n, as the TimeStepIndex checks show. Values are
        /// packed into arrays so that one assert covers a whole record.
        /// </summary>
        [Fact]
        public void ReadsEachDeviceSummaryAndItsTimesteps()
        {
            // The counts are asked on a reader TestHost has already loaded. The second test below
            // covers results asked with no count first.
            HammerTransientEngineReader reader = TestHost.LoadedReader();

            // One device of each kind; the record whose index the model does not know is dropped.
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] { reader.GetNumberOfPumps(), reader.GetNumberOfTurbines(), reader.GetNumberOfHydropneumaticTanks(),
                reader.GetNumberOfAirValves(), reader.GetNumberOfValves(), reader.GetNumberOfSurgeTanks() });
            // These are element IDs. 103 is missing because that ID is the junction node in the
            // sample, not a device.
            Assert.Equal(new[] { 102, 104, 105, 106, 107, 108 }, new[] { reader.GetPumpIds()[0], reader.GetTurbineIds()[0], reader.GetHydropneumaticTankIds()[0],
                reader.GetAirValveIds()[0], reader.GetValveIds()[0], reader.GetSurgeTankIds()[0] });

            IHammerPumpResultData pump = reader.GetAllPumpResultData()[0];
            // TransientResultCount is packed as a float beside the speeds. Its value of 3 matches
            // the run's three timesteps.
            Assert.Equal(new float[] { 1200f, 1780f, 3f }, new float[] { pump.MinSpeed, pump.MaxSpeed, pump.TransientResultCount });
            IHammerTransientPumpResultData pumpStep = reader.GetAllTransientPumpResultData()[1];
            Assert.Equal(new float[] { 1f, 9f, 1500f, 96f, 150f }, new float[] { pumpStep.TimeStepIndex, pumpStep.Flow, pumpStep.Speed, pumpStep.HeadIn, pumpStep.HeadOut });

            IHammerTurbineResultData turbine = reader.GetAllTurbineResultData()[0];
            Assert.Equal(new float[] { 600f, 700f, 0.5f, 0.9f }, new float[] { turbine.MinSpeed, turbine.MaxSpeed, turbine.MinGatePosition, turbine.MaxGatePosition });
            // Index 2 is the last of the turbine's three steps. Its 0.5 gate position and 700
            // speed equal the summary's MinGatePosition and MaxSpeed.
            IHammerTransientTurbineResultData turbineStep = reader.GetAllTransientTurbineResultData()[2];
            Assert.Equal(new float[] { 2f, 0.5f, 3f, 700f, 84f }, new float[] { turbineStep.TimeStepIndex, turbineStep.WicketGatePosition, turbineStep.Flow, turbineStep.Speed, turbineStep.Head });

            IHammerHydropneumaticTankResultData tank = reader.GetAllHydropneumaticTankResultData()[0];
            Assert.Equal(new float[] { 28f, 32f, 3f }, new float[] { tank.MinGasVolume, tank.MaxGasVolume, tank.TransientResultCount });
            // Step 1's gas volume of 28 equals the tank's MinGasVolume.
            IHammerTransientHydropneumaticTankResultData tankStep = reader.GetAllTransientHydropneumaticTankResultData()[1];
            Assert.Equal(new float[] { 1f, 28f, 2f, 0.1f }, new float[] { tankStep.TimeStepIndex, tankStep.GasVolume, tankStep.WaterInflow, tankStep.AirInflow });

            IHammerAirValveResultData airValve = reader.GetAllAirValveResultData()[0];
            // The air-flow extremes are signed. MinAirFlowOut of -0.05 equals the AirFlowOut of
            // step 2 checked just below.
            Assert.Equal(new float[] { 0f, 0.5f, 89f, 91f, 0f, 0.02f, -0.05f, 0.1f },
                new float[] { airValve.MinVolume, airValve.MaxVolume, airValve.MinHead, airValve.MaxHead, airValve.MinMass, airValve.MaxMass, airValve.MinAirFlowOut, airValve.MaxAirFlowOut });
            IHammerTransientAirValveResultData airValveStep = reader.GetAllTransientAirValveResultData()[2];
            Assert.Equal(new float[] { 0.2f, 90f, 0.01f, -0.05f }, new float[] { airValveStep.Volume, airValveStep.Head, airValveStep.Mass, airValveStep.AirFlowOut });

            // The valve's minimum closure of 0 and maximum of 100 bracket step 1's 50.
            IHammerValveResultData valve = reader.GetAllValveResultData()[0];
            Assert.Equal(new float[] { 0f, 100f, 150f, 160f, 130f, 149f, 0f, 9f },
                new float[] { valve.MinPercentClosure, valve.MaxPercentClosure, valve.MinUpHGL, valve.MaxUpHGL, valve.MinDownHGL, valve.MaxDownHGL, valve.MinFlow, valve.MaxFlow });
            IHammerTransientValveResultData valveStep = reader.GetAllTransientValveResultData()[1];
            Assert.Equal(new float[] { 50f, 155f, 140f, 5f }, new float[] { valveStep.PercentClosure, valveStep.UpHGL, valveStep.DownHGL, valveStep.Flow });

            IHammerSurgeTankResultData surgeTank = reader.GetAllSurgeTankResultData()[0];
            // Step 2's level of 9.5, pipe head of 148 and inflow of -0.5 equal the summary's
            // minimums. This shows that each step row and its device's summary come from the same
            // device.
            Assert.Equal(new float[] { 9.5f, 11f, 148f, 152f, -0.5f, 1f, 0f, 0.2f },
                new float[] { surgeTank.MinLevel, surgeTank.MaxLevel, surgeTank.MinPipeHead, surgeTank.MaxPipeHead, surgeTank.MinInflow, surgeTank.MaxInflow, surgeTank.MinSpillRate, surgeTank.MaxSpillRate });
            IHammerTransientSurgeTankResultData surgeStep = reader.GetAllTransientSurgeTankResultData()[2];
            Assert.Equal(new float[] { 9.5f, 148f, -0.5f, 0f }, new float[] { surgeStep.Level, surgeStep.PipeHead, surgeStep.Inflow, surgeStep.SpillRate });
        }

        /// <summary>
        /// Each line uses its own fresh reader. Asking for device results with no count call first
        /// must still load the device file.
        /// </summary>
        [Fact]
        public void DeviceResultsLoadTheDeviceFileWhenNoCountWasAskedFirst()
        {
            Assert.Equal(1780f, TestHost.Reader().GetAllPumpResultData()[0].MaxSpeed);
            Assert.Equal(1500f, TestHost.Reader().GetAllTransientPumpResultData()[1].Speed);
        }

        [Fact]
        public void CalculateExtremesFoldsPointExtremesIntoPipesAndEndNodes()
        {
            HammerTransientEngineReader reader = TestHost.LoadedReader();

            // CalculateExtremes must run after loading and before the extremes are read back
            // through the pipe and node items.
            reader.CalculateExtremes();

            // The pipe item is cast to IHammerPipeExtremes to reach the folded values. Pressures
            // are checked in psi, as feet of head divided by FT_H20_TO_PSI, to 4 decimals.
            IHammerPipeExtremes pipe = (IHammerPipeExtremes)reader.GetPipeDataItem(0);
            Assert.Equal(new float[] { 160f, 138f, 11f, 7f, 2.8f, 1.8f, 0.2f }, new float[] { pipe.MaxHead, pipe.MinHead, pipe.MaxFlow, pipe.MinFlow, pipe.MaxVelocity, pipe.MinVelocity, pipe.MaxVolume });
            Assert.Equal(63f / HammerUnitManager.FT_H20_TO_PSI, pipe.MaxPressure, 4);
            Assert.Equal(40f / HammerUnitManager.FT_H20_TO_PSI, pipe.MinPressure, 4);

            // The junction ends pipes 2 and 3: its extremes come from both end points.
            IHammerNodeExtremes junction = (IHammerNodeExtremes)reader.GetNodeDataItem(2);
            // MaxHead of 157 and MinHead of 136 are the extremes over both end points.
            Assert.Equal(new float[] { 157f, 136f }, new float[] { junction.MaxHead, junction.MinHead });
            Assert.Equal(67f / HammerUnitManager.FT_H20_TO_PSI, junction.MaxPressure, 4);
            Assert.Equal(46f / HammerUnitManager.FT_H20_TO_PSI, junction.MinPressure, 4);

            // The turbine ends no pipe and is left as it was.
            Assert.Equal(float.MinValue, ((IHammerNodeExtremes)reader.GetNodeDataItem(3)).MaxHead);
        }

        #region Hydropneumatic tank gas pressure

        // The tank's gas heads are 120, 125 and 118 ft, its water levels 82, 83 and 81 ft; the data
        // set gives it an elevation of 80 ft and a mean liquid level of 84 ft.

        public static IEnumerable<object[]> LevelTypes()
        {
            // tank type, level type, liquid specific gravity, gas pressure head of step 0, min and max summary heads (ft), tracks the water level
            yield return new object[] { HydroTankType.Simple, GasVesselLevelType.PipeJunction, 1.0, 120f + 34f - 80f, 118f + 34f - 80f, 125f + 34f - 80f, false };
            // With ConstantMeanWaterVolume and specific gravity 0.85, the added head is 40 rather
            // than 34. The level subtracted is the mean liquid level of 84 rather than the 80 ft
            // elevation. For example, step 0 gives 120 + 40 - 84 = 76 ft.
            yield return new object[] { HydroTankType.Simple, GasVesselLevelType.ConstantMeanWaterVolume, 0.85, 120f + 40f - 84f, 118f + 40f - 84f, 125f + 40f - 84f, false };
            // TrackWaterLevel subtracts each step's own water level, so each bound pairs its gas
            // head with that step's level. Step 0 gives 120 - 82 + 34 = 72, the minimum gives 118
            // - 81 + 34 = 71, and the maximum gives 125 - 83 + 34 = 76.
            yield return new object[] { HydroTankType.Simple, GasVesselLevelType.TrackWaterLevel, 1.0, 120f + 34f - 82f, 118f - 81f + 34f, 125f - 83f + 34f, true };
            // A Surge tank gives the tracking results even with the PipeJunction level type, so
            // the tank type takes precedence over the level type here.
            yield return new object[] { HydroTankType.Surge, GasVesselLevelType.PipeJunction, 1.0, 120f + 34f - 82f, 118f - 81f + 34f, 125f - 83f + 34f, true };
        }

        /// <summary>
        /// The same tank rows are read under each level type. The expected pressures are converted
        /// from feet to psi and compared to 3 decimals.
        /// </summary>
        [Theory]
        [MemberData(nameof(LevelTypes))]
        public void GasPressureFollowsTheTanksLevelType(HydroTankType tankType, GasVesselLevelType levelType, double specificGravity,
            float stepHead, float minHead, float maxHead, bool tracksWaterLevel)
        {
            // TestHost.DataSet builds the model with the given tank type, level type and liquid
            // specific gravity.
            HammerTransientEngineReader reader = TestHost.Reader(dataSet: TestHost.DataSet(tankType, levelType, specificGravity));
            // The node count, then the tank count, is asked so that this fresh reader has read the
            // node and device data before the tank rows are fetched.
            reader.GetNumberOfNodes();
            reader.GetNumberOfHydropneumaticTanks();

            IHammerHydropneumaticTankResultData tank = reader.GetAllHydropneumaticTankResultData()[0];
            IHammerTransientHydropneumaticTankResultData step = reader.GetAllTransientHydropneumaticTankResultData()[0];

            Assert.Equal(stepHead / HammerUnitManager.FT_H20_TO_PSI, step.GasPressure, 3);
            Assert.Equal(minHead / HammerUnitManager.FT_H20_TO_PSI, tank.MinGasPressure, 3);
            Assert.Equal(maxHead / HammerUnitManager.FT_H20_TO_PSI, tank.MaxGasPressure, 3);
            // When the level is not tracked, the water-level fields are NaN. Assert.Equal on
            // floats treats NaN as equal to NaN.
            Assert.Equal(tracksWaterLevel ? 82f : float.NaN, step.WaterLevel);
            Assert.Equal(tracksWaterLevel ? 81f : float.NaN, tank.MinWaterLevel);
            Assert.Equal(tracksWaterLevel ? 83f : float.NaN, tank.MaxWaterLevel);
        }

        /// <summary>
        /// The active scenario sets ConstantMeanWaterVolume and a mean level of 0, yet the
        /// expectations are those of the PipeJunction row with gravity 1.0. So the tank fields must
        /// be read from the reader's own scenario, not the active one.
        /// </summary>
        [Fact]
        public void TankFieldsComeFromTheReadersScenarioWhenAnotherIsActive()
        {
            HammerTransientEngineReader reader = TestHost.Reader(dataSet: new AnotherScenarioActive());
            reader.GetNumberOfHydropneumaticTanks();

            Assert.Equal((120f + 34f - 80f) / HammerUnitManager.FT_H20_TO_PSI, reader.GetAllTransientHydropneumaticTankResultData()[0].GasPressure, 3);
            Assert.Equal((118f + 34f - 80f) / HammerUnitManager.FT_H20_TO_PSI, reader.GetAllHydropneumaticTankResultData()[0].MinGasPressure, 3);
        }

        /// <summary>
        /// The sample's model with a second scenario made active; each scenario's alternatives have
        /// the scenario's id, and the active one gives the tank another level type and mean level.
        /// </summary>
        private class AnotherScenarioActive : IDomainDataSet, IScenarioManager, IAlternativeManager
        {
            /// <summary>
            /// The value 2 serves both as the active scenario's ID and as the ID of that scenario's
            /// alternatives.
            /// </summary>
            private const int ActiveID = 2;
            /// <summary>
            /// m_Model is the unchanged sample model. m_Active holds only the three overrides for
            /// the active scenario.
            /// </summary>
            private readonly InMemoryDomainDataSet m_Model = TestHost.DataSet();
            private readonly InMemoryDomainDataSet m_Active = new InMemoryDomainDataSet(ActiveID);

            public AnotherScenarioActive()
            {
                // 105 is the hydropneumatic tank's element ID, as the device ID checks in the
                // first test show.
                m_Active.SetValue("HydroTankType", 105, HydroTankType.Simple);
                m_Active.SetValue("LevelType", 105, GasVesselLevelType.ConstantMeanWaterVolume);
                m_Active.SetValue("Hammer_MeanLiquidLevel", 105, 0.0);
            }

            /// <summary>
            /// Element existence, types, fields and profiles all come from the sample model, so
            /// only the scenario and alternative routing differs.
            /// </summary>
            public bool Exists(int id)
            {
                return m_Model.Exists(id);
            }

            public int DomainElementTypeID(int id)
            {
                return m_Model.DomainElementTypeID(id);
            }

            public IFieldManager FieldManager
            {
                get { return m_Model.FieldManager; }
            }

            public IModelingElementManager ProfileManager
            {
                get { return m_Model.ProfileManager; }
            }

            /// <summary>
            /// The scenario manager, and every alternative manager whatever its name, is this
            /// object. Lookups therefore go through Element and AlternativeField below.
            /// </summary>
            public IScenarioManager ScenarioManager
            {
                get { return this; }
            }

            public IAlternativeManager AlternativeManager(string name)
            {
                return this;
            }

            public int ActiveScenarioID
            {
                get { return ActiveID; }
            }

            public object Element(int id)
            {
                // Scenario 2 resolves to the override set. Every other ID goes to the sample
                // model's scenario manager.
                return id == ActiveID ? m_Active : m_Model.ScenarioManager.Element(id);
            }

            public IElementManager CalculationOptionsManager(string engineName)
            {
                return m_Model.ScenarioManager.CalculationOptionsManager(engineName);
            }

            public IField AlternativeField(string name, int elementTypeID, int alternativeID)
            {
                // Only alternative ID 2 reads from the overrides. Any other alternative ID reads
                // the sample model's fields.
                return (alternativeID == ActiveID ? m_Active : m_Model).AlternativeField(name, elementTypeID, alternativeID);
            }
        }

        #endregion Hydropneumatic tank gas pressure
    }
}
