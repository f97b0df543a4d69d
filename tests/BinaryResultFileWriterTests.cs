/*
 * Writes the sample calculation's results to a new temporary file with
 * HammerBinaryResultFileWriter, then walks the file from start to end with a BinaryReader. It
 * checks each field in the order the writer lays it down: header counts and IDs, then node, pipe
 * and point blocks, end points, device summaries, per-step device records and system values, all
 * between two copies of the same magic number. The small readers at the bottom consume the stream
 * strictly in sequence, so every check depends on each earlier read taking exactly the right
 * number of values. A count that is off by one shifts every assertion after it. A second test
 * gives the writer a path whose folder does not exist and checks the result and the progress
 * tasks.
 */
using System;
using System.IO;
using Syrofen.Calculations.Hammer.TransientEngineReader;
using Syrofen.Calculations.Hammer.Writer;
using Syrofen.Support.User;
using Xunit;

namespace Syrofen.Calculations.Hammer.Tests
{
    /// <summary>
    /// Job 5: the binary result file, read back by its layout.
    /// </summary>
    [Collection(TestHost.ReaderCollection)]
    public class BinaryResultFileWriterTests
    {
        [Fact]
        public void WritesTheEngineResultsInTheFilesLayout()
        {
            HammerTransientEngineReader engine = TestHost.Reader();
            string path = Path.Combine(Path.GetTempPath(), "hammer-" + Guid.NewGuid().ToString("N") + ".bin");

            Assert.True(new HammerBinaryResultFileWriter().WriteHammerResultInformationToFile(path, engine, new ProgressIndicator()));

            using (BinaryReader file = new BinaryReader(File.OpenRead(path)))
            {
                // Header: magic, version, counts, ids, points per pipe, device ids and step counts.
                Assert.Equal(0xDEADBEEFu, file.ReadUInt32());
                Assert.Equal(7, file.ReadInt32());
                // Nine counts. The first three (8, 3, 8) are the node, pipe and point counts that
                // size the blocks read below, and the six ones pair with the six device IDs read
                // next.
                Assert.Equal(new[] { 8, 3, 8, 1, 1, 1, 1, 1, 1 }, ReadInts(file, 9));
                Assert.Equal(new[] { 101, 102, 103, 104, 105, 106, 107, 108 }, ReadInts(file, 8));
                Assert.Equal(new[] { 201, 202, 203 }, ReadInts(file, 3));
                // Points per pipe, in pipe order: 3 + 3 + 2 = 8, the width of every point block.
                Assert.Equal(new[] { 3, 3, 2 }, ReadInts(file, 3));
                // These come from TestHost's element IDs, skipping 101 and 103 (R-1 and J-1),
                // which leaves the six devices whose summaries follow.
                Assert.Equal(new[] { 102, 104, 105, 106, 107, 108 }, ReadInts(file, 6));
                // Three steps per device, which sizes the per-step loops near the end: 3 records
                // for the pump, then 3 × 5 for the others.
                Assert.Equal(new[] { 3, 3, 3, 3, 3, 3 }, ReadInts(file, 6));

                // Nodes, six blocks, with the extremes CalculateExtremes gave them; the junction is node 2.
                float[][] nodes = ReadBlocks(file, 6, 8);
                // Each of the six node blocks holds one float per node in node order, so
                // Column(nodes, 2) gathers the junction's six values across the blocks; the fifth
                // is the volume type enum cast to float.
                IHammerNodeExtremes junction = (IHammerNodeExtremes)engine.GetNodeDataItem(2);
                Assert.Equal(new[] { junction.MaxHead, junction.MinHead, junction.MaxPressure, junction.MinPressure, (float)HammerVolumeType.Air, 0.5f },
                    Column(nodes, 2));
                // Block 0 is max head: the junction's is pinned to 157, and node 3's (TRB-1) is
                // written as float.MinValue.
                Assert.Equal(157f, nodes[0][2]);
                Assert.Equal(float.MinValue, nodes[0][3]);

                // Pipes, thirteen blocks; the adjustments are written as percents.
                float[][] pipes = ReadBlocks(file, 13, 3);
                // Thirteen blocks of three floats, one per pipe. Column(pipes, 0)[0..10] takes
                // pipe 0's first ten blocks, which follow the IHammerPipeExtremes values in the
                // listed order.
                IHammerPipeExtremes pipe = (IHammerPipeExtremes)engine.GetPipeDataItem(0);
                Assert.Equal(new[] { pipe.MaxHead, pipe.MinHead, pipe.MaxFlow, pipe.MinFlow, (float)pipe.VolumeType, pipe.MaxVolume,
                    pipe.MaxVelocity, pipe.MinVelocity, pipe.MaxPressure, pipe.MinPressure }, Column(pipes, 0)[0..10]);
                Assert.Equal(new[] { 160f, 138f, 11f, 7f }, Column(pipes, 0)[0..4]);
                // Blocks 10 and 11 hold the percent adjustments, compared to four places; pipe 2's
                // -5 shows they can be negative.
                Assert.Equal(2f, pipes[10][0], 4);
                Assert.Equal(1f, pipes[11][0], 4);
                Assert.Equal(-5f, pipes[10][2], 4);
                Assert.Equal(3f, pipes[11][2], 4);
                Assert.Equal(new[] { 2.5f, 3.5f, 1.5f }, pipes[12]);

                // Points, nine blocks, grouped by pipe: locations in percent, volumes over the scale factor.
                float[][] points = ReadBlocks(file, 9, 8);
                // Nine blocks of eight points, grouped pipe by pipe (3, 3, 2). Block 0 is the
                // location in percent, so a three-point pipe gives 0, 50, 100 and the two-point
                // third pipe gives 0, 100.
                Assert.Equal(new[] { 0f, 50f, 100f, 0f, 50f, 100f, 0f, 100f }, points[0]);
                Assert.Equal(new[] { 160f, 159f, 158f, 158.5f, 157.5f, 157f, 156f, 155f }, points[1]);
                // Block 6 is a volume over the scale factor 10. The expected values divide the
                // float in double and then cast back, which is what lets the exact float
                // comparison pass.
                Assert.Equal(new[] { 0f, (float)(0.2f / 10.0), 0f, 0f, (float)(0.3f / 10.0), 0f, 0f, (float)(0.6f / 10.0) }, points[6]);
                Assert.Equal(new[] { 0f, 1f, 0f, 0f, 2f, 0f, 0f, 3f }, points[8]);

                // End points: upsurge ratios, then initial heads.
                float[][] endPoints = ReadBlocks(file, 2, 6);
                Assert.Equal(new[] { 1.1f, 1.2f, 1.25f, 1.3f, 1.35f, 1.4f }, endPoints[0]);
                Assert.Equal(new[] { 150f, 149f, 149f, 148f, 148f, 147f }, endPoints[1]);

                // Device summaries: pump, turbine, tank, air valve, valve and surge tank.
                Assert.Equal(new[] { 1200f, 1780f }, ReadFloats(file, 2));
                Assert.Equal(new[] { 600f, 700f, 0.5f, 0.9f }, ReadFloats(file, 4));
                float[] tank = ReadFloats(file, 6);
                Assert.Equal(new[] { 28f, 32f }, tank[0..2]);
                Assert.Equal(engine.GetAllHydropneumaticTankResultData()[0].MaxGasPressure, tank[3]);
                // The air valve, valve and surge tank summaries, eight floats each, are read only
                // to move past them.
                ReadFloats(file, 8 + 8 + 8);

                // Per-step records: the pump's three, then the rest.
                for (int step = 0; step < 3; step++)
                {
                    // Each pump record is the step index as an int, followed by flow, speed, head
                    // in and head out, compared with the engine's record for that step.
                    IHammerTransientPumpResultData expected = engine.GetAllTransientPumpResultData()[step];
                    Assert.Equal(step, file.ReadInt32());
                    Assert.Equal(new[] { expected.Flow, expected.Speed, expected.HeadIn, expected.HeadOut }, ReadFloats(file, 4));
                }
                // Fifteen records for the five other devices, three steps each. Steps 3 to 5, the
                // second device in the order above, carry five floats and the rest carry four;
                // getting these sizes right is what lines up the system values.
                for (int step = 0; step < 3 * 5; step++)
                {
                    file.ReadInt32();
                    ReadFloats(file, step >= 3 && step < 6 ? 5 : 4);
                }

                // System values, the closing magic number and nothing after it.
                Assert.Equal(0.05f, file.ReadSingle());
                Assert.Equal(3, file.ReadInt32());
                Assert.Equal(0.15f, file.ReadSingle());
                // The node and pipe counts appear again among the system values.
                Assert.Equal(new[] { 8, 3 }, ReadInts(file, 2));
                Assert.Equal(new[] { 1f, 3000.1235f }, ReadFloats(file, 2));
                Assert.Equal(-32.5f / 2.3066587f, file.ReadSingle(), 4);
                Assert.Equal(2, file.ReadInt32());
                // This is the header's magic number again, and the position check proves nothing
                // follows it.
                Assert.Equal(0xDEADBEEFu, file.ReadUInt32());
                Assert.Equal(file.BaseStream.Length, file.BaseStream.Position);
            }
        }

        [Fact]
        public void APathInAMissingFolderGivesFalseAndEndsTheProgressTask()
        {
            ProgressIndicator progress = new ProgressIndicator();
            // The folder name is a fresh GUID that is never created, so the file cannot be opened
            // for writing.
            string path = Path.Combine(Path.GetTempPath(), "hammer-missing-" + Guid.NewGuid().ToString("N"), "results.bin");

            Assert.False(new HammerBinaryResultFileWriter().WriteHammerResultInformationToFile(path, TestHost.Reader(), progress));
            // One task begun and one ended: the failed write still closes the progress task it
            // opened.
            Assert.Equal(new[] { 1, 1 }, new[] { progress.BegunTasks, progress.EndedTasks });
        }

        /// <summary>
        /// Reads count 32-bit integers in stream order. BinaryReader decodes them little-endian and
        /// throws EndOfStreamException on a short file, which fails the test.
        /// </summary>
        private static int[] ReadInts(BinaryReader file, int count)
        {
            int[] values = new int[count];
            for (int index = 0; index < count; index++)
            {
                values[index] = file.ReadInt32();
            }
            return values;
        }

        private static float[] ReadFloats(BinaryReader file, int count)
        {
            float[] values = new float[count];
            for (int index = 0; index < count; index++)
            {
                values[index] = file.ReadSingle();
            }
            return values;
        }

        /// <summary>
        /// Reads blocks × count floats as consecutive blocks, so values[b][i] is entity i in block
        /// b.
        /// </summary>
        private static float[][] ReadBlocks(BinaryReader file, int blocks, int count)
        {
            float[][] values = new float[blocks][];
            for (int block = 0; block < blocks; block++)
            {
                values[block] = ReadFloats(file, count);
            }
            return values;
        }

        /// <summary>
        /// Picks entry index from every block, turning block-major data into one entity's values;
        /// every block must be longer than index.
        /// </summary>
        private static float[] Column(float[][] blocks, int index)
        {
            float[] values = new float[blocks.Length];
            for (int block = 0; block < blocks.Length; block++)
            {
                values[block] = blocks[block][index];
            }
            return values;
        }
    }
}
