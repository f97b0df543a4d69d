/*
 * Reads the whole sample calculation folder through HammerTransientEngineReader and checks known
 * values for system data, nodes, pipes, end points, paths, histories, points, force histories,
 * animation and units. The branch tests each work on a private copy from TestHost.CopyOfSample.
 * They truncate the system file, change its specific gravity, delete the binary history file, or
 * change the first byte of the binary animation file, which shows the reader's text fallbacks.
 * Other tests use a metric unit manager to show conversion to feet and psi, or fresh readers to
 * show that each call loads what it needs. Two helpers hold the history and animation
 * expectations, so the binary and text sources are held to the same values.
 */
using System.IO;
using System.Linq;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Calculations.Hammer.TransientEngineReader;
using Xunit;

namespace Syrofen.Calculations.Hammer.Tests
{
    /// <summary>
    /// Job 1: reading a calculation folder.
    /// </summary>
    [Collection(TestHost.ReaderCollection)]
    public class TransientEngineReaderTests
    {
        /// <summary>
        /// The divisor from feet of head to psi. An expected pressure is written as feet /
        /// FtH2OPerPsi.
        /// </summary>
        private const float FtH2OPerPsi = HammerUnitManager.FT_H20_TO_PSI;

        [Fact]
        public void ReadsEveryFileOfTheSampleFolder()
        {
            HammerTransientEngineReader reader = TestHost.LoadedReader();

            // System data, as text and converted.
            Assert.Equal("Sample surge run", reader.GetSystemDataItem(HammerSystemItem.Title));
            // GetSystemDataItem returns the field's text unchanged. The typed getters parse that
            // text and convert units where they apply.
            Assert.Equal("3000.1235", reader.GetSystemDataItem(HammerSystemItem.WaveSpeed));
            Assert.Equal(3000.1235, reader.GetSystemDataItemAsDouble(HammerSystemItem.WaveSpeed), 3);
            // Vapour pressure is stored in psi, so the file's -32.5 ft comes back as -32.5 /
            // FtH2OPerPsi.
            Assert.Equal(-32.5 / FtH2OPerPsi, reader.GetSystemDataItemAsDouble(HammerSystemItem.VapourPressure), 4);
            Assert.Equal(8, reader.GetSystemDataItemAsInt(HammerSystemItem.NumberOfNodes));
            Assert.Equal(0, reader.GetSystemDataItemAsInt(HammerSystemItem.TimeIncrement));
            // FlowUnit does not parse as a number, so the double getter gives NaN instead of
            // throwing.
            Assert.True(double.IsNaN(reader.GetSystemDataItemAsDouble(HammerSystemItem.FlowUnit)));
            // This system item is read back as the empty string from the sample.
            Assert.Equal(string.Empty, reader.GetSystemDataItem((HammerSystemItem)28));
            Assert.Equal(3, reader.GetNumberOfTimesteps());

            // Nodes: labels from the data set, gas volume divided by the volume scale factor.
            Assert.Equal(8, reader.GetNumberOfNodes());
            // Node index 2 is element 103. Its label takes the form "ID:label" from the data set.
            IHammerNodeResultData node = reader.GetNodeDataItem(2);
            Assert.Equal(new object[] { 2, 103, "103:J-1", "Node", "Junction", "J", HammerVolumeType.Air },
                new object[] { node.Index, node.ElementID, node.Label, node.Category, node.Type, node.Code, node.VolumeType });
            Assert.Equal(new float[] { 90f, 3f, 0.5f, 200f, 50f }, new float[] { node.Elevation, node.BranchPipes, node.MaxVolume, (float)node.Location.X, (float)node.Location.Y });
            Assert.Equal(-32.5f / FtH2OPerPsi, node.VapourPressure, 4);

            // Pipes: diameter from inches to feet, adjustments and point count from FORBIN7.
            Assert.Equal(3, reader.GetNumberOfPipes());
            // The diameter of 8 in the file comes back as 8/12 ft. The last two values are
            // FORBIN7's wave-speed and length adjustments.
            IHammerPipeResultData pipe = reader.GetPipeDataItem(2);
            Assert.Equal(new object[] { 203, "203:P-3", 2, 4, 2, false }, new object[] { pipe.ElementID, pipe.Label, pipe.LowNode, pipe.HighNode, pipe.PointCount, pipe.CheckValve });
            Assert.Equal(new float[] { 200f, 8f / 12f, 110f, 2900f, 1f, 1.5f, -0.05f, 0.03f },
                new float[] { pipe.Length, pipe.Diameter, pipe.HWCoeff, pipe.WaveSpeed, pipe.SubDivs, pipe.Velocity, pipe.WaveSpeedAdjustment, pipe.LengthAdjustment });
            // Pipe 1 has a check valve, while pipe 2 above has none.
            Assert.True(reader.GetPipeDataItem(1).CheckValve);

            // End points.
            Assert.Equal(6, reader.GetNumberOfEndPoints());
            IHammerEndPointResultData endPoint = reader.GetEndPointDataItem(5);
            Assert.Equal(new object[] { 2, 4, 147f, 30f, -2f, 1.4f },
                new object[] { endPoint.Pipe, endPoint.Node, endPoint.InitialHead, endPoint.MaxPressure, endPoint.MinPressure, endPoint.UpsurgeRatio });

            // Paths, with a point part-way along a pipe.
            Assert.Equal(2, reader.GetNumberOfPaths());
            IHammerPathResultData path = reader.GetPathDataItem(0);
            Assert.Equal("301:Profile-1", path.Label);
            Assert.Equal("302:Profile-2", reader.GetPathDataItem(1).Label);
            Assert.Equal(4, path.GetNumberOfPoints());
            // Path point 1 lies 50 % along pipe 0. It is stored as -50, with a distance of 50
            // along the path.
            IHammerPathPointsResultData pathPoint = path.GetPathPointsDataItem(1);
            Assert.Equal(new float[] { 0f, -50f, 50f, 97.5f, 149.5f, 159f, 139f, 0.2f, 31f },
                new float[] { pathPoint.Pipe, pathPoint.NodeOrPercentDistance, pathPoint.Distance, pathPoint.Elevation, pathPoint.InitialHead,
                    pathPoint.MaxHead, pathPoint.MinHead, pathPoint.MaxVolume, pathPoint.VapourPressure });

            // Histories from the binary file: one at a node, one at 50 % along pipe 2.
            Assert.Equal(2, reader.GetNumberOfHistories());
            AssertSampleHistories(reader);

            // Points: end points take the node index, interior points the negated percent.
            Assert.Equal(8, reader.GetNumberOfPoints());
            // Point 4 is the same interior point as path point 1, so it shares its distance,
            // elevation and heads.
            IHammerPointResultData point = reader.GetPointDataItem(4);
            Assert.Equal(new object[] { 0, -50f, false, HammerVolumeType.Air, 1, 3 },
                new object[] { point.Pipe, point.NodeOrPercentDistance, point.IsEndPoint, point.VolumeType, point.Collapses, point.NumberOfPoints });
            Assert.Equal(new float[] { 50f, 97.5f, 149.5f, 159f, 139f, 0.2f, 0.1f, 10.5f, 7.5f, 2.7f, 1.9f, 50f, 0f },
                new float[] { point.Distance, point.Elevation, point.InitialHead, point.MaxHead, point.MinHead, point.MaxVolume, point.CurrentVolume,
                    point.MaxFlow, point.MinFlow, point.MaxVelocity, point.MinVelocity, (float)point.Location.X, (float)point.Location.Y });
            Assert.Equal(61.5f / FtH2OPerPsi, point.MaxPressure, 4);
            Assert.Equal(41.5f / FtH2OPerPsi, point.MinPressure, 4);
            // The expected value is (InitialHead - Elevation) / 2.3103218 at specific gravity 1.0,
            // so 52 / 2.3103218 ≈ 22.51.
            Assert.Equal((149.5f - 97.5f) / 2.3103218f, point.InitialPressure, 4);
            // Point 7 is an end point, so it carries node index 4 instead of a negated percent.
            Assert.True(reader.GetPointDataItem(7).IsEndPoint);
            Assert.Equal(4f, reader.GetPointDataItem(7).NodeOrPercentDistance);

            // Force histories, grouped by node, and maximum forces, one a row.
            Assert.Equal(2, reader.GetNumberOfForceHistories());
            // Force history 0 groups node 2's three timesteps.
            IHammerForceHistoryResultData force = reader.GetForceHistoryDataItem(0);
            Assert.Equal(2, force.Node);
            Assert.Equal(3, force.GetNumberOfTimesteps());
            IHammerForceHistoryTimestepResultData forceStep = force.GetForceHistoryTimestepDataItem(1);
            Assert.Equal(new float[] { 0.05f, 134.2f, 120f, 60f, 0f }, new float[] { forceStep.Time, forceStep.Magnitude, forceStep.X, forceStep.Y, forceStep.Z });
            Assert.Equal(2, reader.GetNumberOfForceMaxHistories());
            // Maximum forces come one to a row, so each history has a single timestep.
            IHammerForceHistoryResultData maxForce = reader.GetForceMaxHistoryDataItem(1);
            Assert.Equal(4, maxForce.Node);
            Assert.Equal(1, maxForce.GetNumberOfTimesteps());
            IHammerForceHistoryTimestepResultData maxStep = maxForce.GetForceHistoryTimestepDataItem(0);
            Assert.Equal(new float[] { 0.05f, 27.7f, 25f, 0f, 12f }, new float[] { maxStep.Time, maxStep.Magnitude, maxStep.X, maxStep.Y, maxStep.Z });

            // Animation from the binary file.
            AssertSampleAnimation(reader);

            // Units.
            Assert.Equal(21, reader.GetNumberOfUnits());
            // Unit 3 is the Diameter category, with unit index 5 and precision 2.
            IHammerUnitResultData unit = reader.GetUnitDataItem(3);
            Assert.Equal(new object[] { HammerUnitCategory.Diameter, 5, 2, false },
                new object[] { unit.HammerUnitDimension, unit.HammerUnitIndex, unit.Precision, unit.UseScientificNotation });
        }

        #region Branches

        /// <summary>
        /// A fresh reader answers element-ID lookups by loading the files first. An ID unknown to
        /// the model, such as 5 or 999, gives null instead of throwing.
        /// </summary>
        [Fact]
        public void LookupsByElementIDLoadTheFilesOnAFreshReader()
        {
            HammerTransientEngineReader reader = TestHost.Reader();

            Assert.Equal(4, reader.LookupNodeDataItem(105).Index);
            Assert.Equal("202:P-2", reader.LookupPipeDataItem(202).Label);
            Assert.Null(reader.LookupNodeDataItem(5));
            Assert.Null(reader.LookupPipeDataItem(999));
        }

        /// <summary>
        /// Every block starts from a fresh reader, so each getter, and CalculateExtremes, must load
        /// its own files.
        /// </summary>
        [Fact]
        public void EachCallLoadsTheFilesItNeedsOnAFreshReader()
        {
            Assert.Equal(2, TestHost.Reader().GetPipeDataItem(2).LowNode);

            HammerTransientEngineReader reader = TestHost.Reader();
            // CalculateExtremes on a fresh reader loads the points itself, so the counts and
            // folded extremes are ready afterwards.
            reader.CalculateExtremes();
            Assert.Equal(8, reader.GetNumberOfPoints());
            Assert.Equal(160f, ((IHammerPipeExtremes)reader.GetPipeDataItem(0)).MaxHead);

            Assert.Equal(6, TestHost.Reader().GetNumberOfEndPoints());
            Assert.Equal(2, TestHost.Reader().GetNumberOfPaths());
            Assert.Equal(2, TestHost.Reader().GetNumberOfHistories());
            Assert.Equal(2, TestHost.Reader().GetNumberOfAnimationTimesteps());
            Assert.Equal(2, TestHost.Reader().GetNumberOfForceHistories());
            Assert.Equal(2, TestHost.Reader().GetNumberOfForceMaxHistories());
        }

        /// <summary>
        /// The first reader loads the untouched sample folder and keeps gravity 1.0. The reader
        /// over the copy sees 1.2, giving 1.2 × 22.51 ≈ 27.01.
        /// </summary>
        [Fact]
        public void PointsKeepTheSpecificGravityOfTheirOwnFolder()
        {
            HammerTransientEngineReader reader = TestHost.LoadedReader();
            string folder = TestHost.CopyOfSample();
            string systemFile = Path.Combine(folder, "FORRP1.TXT");
            // Only the exact text "SpecificGravity,1.0" is replaced. If the sample wrote it
            // differently, this test would compare equal values.
            File.WriteAllText(systemFile, File.ReadAllText(systemFile).Replace("SpecificGravity,1.0", "SpecificGravity,1.2"));

            Assert.Equal(1.2f * (149.5f - 97.5f) / 2.3103218f, TestHost.LoadedReader(folder).GetPointDataItem(4).InitialPressure, 4);
            Assert.Equal((149.5f - 97.5f) / 2.3103218f, reader.GetPointDataItem(4).InitialPressure, 4);
        }

        [Fact]
        public void ASystemDataFileThatEndsBeforeTheWaveSpeedStillReads()
        {
            string folder = TestHost.CopyOfSample();
            string systemFile = Path.Combine(folder, "FORRP1.TXT");
            // Only the first six lines are kept. The title is among them but the wave speed is
            // not, so it reads back as the empty string without an exception.
            File.WriteAllLines(systemFile, File.ReadAllLines(systemFile).Take(6));

            HammerTransientEngineReader reader = TestHost.Reader(folder);

            Assert.Equal("Sample surge run", reader.GetSystemDataItem(HammerSystemItem.Title));
            Assert.Equal(string.Empty, reader.GetSystemDataItem(HammerSystemItem.WaveSpeed));
        }

        [Fact]
        public void HistoriesComeFromTheTextFileWhenTheBinaryOneIsAbsentAndItsPercentTokensAreRead()
        {
            string folder = TestHost.CopyOfSample();
            // Deleting the binary history file makes the reader read histories from the text file.
            // The same helper then checks the same values.
            File.Delete(Path.Combine(folder, "FORRPT1.TMP"));

            HammerTransientEngineReader reader = TestHost.LoadedReader(folder);

            Assert.Equal(2, reader.GetNumberOfHistories());
            AssertSampleHistories(reader);
        }

        [Fact]
        public void AnimationComesFromTheTextFileWhenTheBinaryOneIsNotVersion2()
        {
            string folder = TestHost.CopyOfSample();
            byte[] binary = File.ReadAllBytes(Path.Combine(folder, "FORRPT4.TMP"));
            // Overwriting the first byte with 1 makes the binary animation file's version other
            // than 2, so the reader falls back to the text file.
            binary[0] = 1;
            File.WriteAllBytes(Path.Combine(folder, "FORRPT4.TMP"), binary);

            AssertSampleAnimation(TestHost.LoadedReader(folder));
        }

        [Fact]
        public void SIValuesAreStoredInFeetAndPsi()
        {
            // With a metric unit manager, file values are converted on reading and stored in feet
            // and psi.
            HammerTransientEngineReader reader = TestHost.Reader(unitManager: TestHost.UnitManager(TestHost.Meters));
            // The node count is asked first so that this fresh reader loads the folder before the
            // items are read.
            reader.GetNumberOfNodes();

            Assert.Equal(90f * HammerUnitManager.METER_TO_FEET_FACTOR, reader.GetNodeDataItem(2).Elevation, 3);
            Assert.Equal(-32.5 / HammerUnitManager.M_H20_TO_PSI, reader.GetSystemDataItemAsDouble(HammerSystemItem.VapourPressure), 3);
            Assert.Equal(3000.1235 * HammerUnitManager.METER_TO_FEET_FACTOR, reader.GetSystemDataItemAsDouble(HammerSystemItem.WaveSpeed), 1);
            // In metric the file's diameter of 8 is scaled by 0.0032808399, not divided by 12.
            Assert.Equal(8f * 0.0032808399f, reader.GetPipeDataItem(2).Diameter, 5);
            Assert.Equal(10.5f * HammerUnitManager.CUBIC_METERS_TO_CUBIC_FEET, reader.GetPointDataItem(4).MaxFlow, 3);
        }

        [Fact]
        public void AFolderWithoutTheFilesThrowsFileNotFound()
        {
            // A new, empty temporary folder guarantees that none of the reader's files exist.
            string folder = Path.Combine(Path.GetTempPath(), "hammer-empty-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            Assert.Throws<FileNotFoundException>(() => TestHost.Reader(folder).GetNumberOfNodes());
        }

        #endregion Branches

        /// <summary>
        /// Shared by the binary and text-file tests so that both sources are held to identical
        /// values. History 1 stores its along-pipe position as a Node value of -50.
        /// </summary>
        private static void AssertSampleHistories(HammerTransientEngineReader reader)
        {
            IHammerHistoryResultData atNode = reader.GetHistoryDataItem(0);
            Assert.Equal(new[] { 0, 0, 3 }, new[] { atNode.Pipe, atNode.Node, atNode.GetNumberOfTimesteps() });
            IHammerHistoryResultData alongPipe = reader.GetHistoryDataItem(1);
            Assert.Equal(new[] { 1, -50, 3 }, new[] { alongPipe.Pipe, alongPipe.Node, alongPipe.GetNumberOfTimesteps() });
            IHammerHistoryTimestepResultData step = alongPipe.GetHistoryTimestepDataItem(2);
            Assert.Equal(new float[] { 0.1f, 7f, 147f, 0.3f }, new float[] { step.Time, step.Flow, step.Head, step.Volume });
        }

        /// <summary>
        /// Shared by the binary and text animation tests. Frame 1 is at time 0.05. Its point 1 is
        /// the interior point at -50, and its point 2 is node 2.
        /// </summary>
        private static void AssertSampleAnimation(HammerTransientEngineReader reader)
        {
            Assert.Equal(2, reader.GetNumberOfAnimationTimesteps());
            IHammerAnimationResultData frame = reader.GetAnimationDataItem(1);
            Assert.Equal(0.05f, frame.Time);
            Assert.Equal(3, frame.GetNumberOfPoints());
            IHammerPointAnimationResultData point = frame.GetPointAnimationDataItem(1);
            Assert.Equal(new float[] { 0f, -50f, 9.4f, 151f, 0.1f }, new float[] { point.Pipe, point.Node, point.Flow, point.Head, point.Volume });
            Assert.Equal(2f, frame.GetPointAnimationDataItem(2).Node);
        }
    }
}
