/*
 * Builds a HOF file from the sample calculation's results with HammerHOFWriter, opens it with
 * HammerHOFReader and checks every section against the engine reader. For each section it compares
 * the counts, the indexed getters and the IDictionary views, and it checks nested path points,
 * history timesteps, force timesteps and animation points per parent record. AssertRecords does
 * the comparison by reflection, reading each property of the record type and of all its interfaces
 * from the engine record and the read-back one. A property added to one of those interfaces is
 * therefore compared with no change here, unless it is named as not stored. The branch tests cover
 * a file without an animation section, a missing file, a file whose leading bytes were
 * overwritten, and the buffering and seeking of HammerFileIOWriter, read back through
 * HammerFileIOReader.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Syrofen.Calculations.Hammer.HOFReader;
using Syrofen.Calculations.Hammer.HOFWriter;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Calculations.Hammer.TransientEngineReader;
using Syrofen.Support.User;
using Xunit;

namespace Syrofen.Calculations.Hammer.Tests
{
    /// <summary>
    /// Jobs 3 and 4: a HOF file built from the sample folder's engine results, and read back.
    /// </summary>
    [Collection(TestHost.ReaderCollection)]
    public class HOFRoundTripTests
    {
        [Fact]
        public void EverySectionReadsBackWithTheEngineResultsValues()
        {
            HammerTransientEngineReader engine = TestHost.Reader();
            string path = TempPath();
            ProgressIndicator progress = new ProgressIndicator();

            // The overload with a file name stores "embedded.hof" in the header, and it is read
            // back below as HammerFileName; the branch tests use the overload without one.
            Assert.True(new HammerHOFWriter().BuildHOFFile(path, "embedded.hof", engine, progress));
            // The whole build takes eleven progress tasks, and equal begun and ended counts show
            // that none is left open.
            Assert.Equal(11, progress.Tasks.Count);
            Assert.Equal(progress.BegunTasks, progress.EndedTasks);

            HammerHOFReader hof = new HammerHOFReader(path);
            // Open succeeds even on a file with the wrong magic number (see the overwritten-bytes
            // test), so the header checks come after it. The try/finally closes the reader even
            // when an assertion throws.
            Assert.True(hof.Open());
            try
            {
                Assert.True(hof.HeaderSectionExists);
                Assert.True(hof.IsHammerOutput);
                // HammerCode holds the magic number read from the header, and IsHammerOutput goes
                // false when it differs.
                Assert.Equal(0xCAFEBABEu, hof.HammerCode);
                Assert.Equal("embedded.hof", hof.HammerFileName);

                Assert.True(hof.SystemDataSectionExists);
                // The file stores 28 system items, and the loop compares each HammerSystemItem
                // value between the engine and the file.
                Assert.Equal(28, hof.GetAllSystemData().Count);
                foreach (HammerSystemItem item in Enum.GetValues(typeof(HammerSystemItem)))
                {
                    Assert.Equal(engine.GetSystemDataItem(item), hof.GetSystemData(item));
                }

                // ElementID and PointCount are not in the HOF format.
                Assert.True(hof.NodeDataSectionExists);
                // The comparison leaves out ElementID for node records, and both ElementID and
                // PointCount for pipe records; every other property must survive the round trip.
                AssertRecords<IHammerNodeResultData>(engine.GetNumberOfNodes(), hof.NodeDataCount, hof.GetAllNodeData(),
                    engine.GetNodeDataItem, hof.GetNodeData, "ElementID");
                Assert.True(hof.PipeDataSectionExists);
                AssertRecords<IHammerPipeResultData>(engine.GetNumberOfPipes(), hof.PipeDataCount, hof.GetAllPipeData(),
                    engine.GetPipeDataItem, hof.GetPipeData, "ElementID", "PointCount");
                Assert.True(hof.EndPointDataSectionExists);
                AssertRecords<IHammerEndPointResultData>(engine.GetNumberOfEndPoints(), hof.EndPointDataCount, hof.GetAllEndPointData(),
                    engine.GetEndPointDataItem, hof.GetEndPointData);
                Assert.True(hof.PointDataSectionExists);
                AssertRecords<IHammerPointResultData>(engine.GetNumberOfPoints(), hof.PointDataCount, hof.GetAllPointData(),
                    engine.GetPointDataItem, hof.GetPointData);
                // Two point volumes are pinned to sample numbers. Point 4's air volume and point
                // 1's vapour volume read back as 0.2 and 0.3, undivided, whereas the binary result
                // file divides volumes by its scale factor.
                Assert.Equal(0.2f, hof.GetPointData(4).MaxAirVolume);
                Assert.Equal(0.3f, hof.GetPointData(1).MaxVaporVolume);
                Assert.True(hof.UnitDataSectionExists);
                AssertRecords<IHammerUnitResultData>(engine.GetNumberOfUnits(), hof.UnitDataCount, hof.GetAllUnitData(),
                    engine.GetUnitDataItem, hof.GetUnitData);

                Assert.True(hof.PathResultDataSectionExists);
                AssertRecords<IHammerPathResultData>(engine.GetNumberOfPaths(), hof.PathResultDataCount, hof.GetAllPathResultData(),
                    engine.GetPathDataItem, hof.GetPathResultData);
                // Paths, histories and animation timesteps each own a nested list. Each loop
                // checks the nested count through the reader's count method and compares the
                // nested records, passing null because no dictionary is compared for them.
                for (int index = 0; index < hof.PathResultDataCount; index++)
                {
                    IHammerPathResultData expected = engine.GetPathDataItem(index);
                    Assert.Equal(expected.GetNumberOfPoints(), hof.GetPathPointsCount(index));
                    AssertRecords<IHammerPathPointsResultData>(expected.GetNumberOfPoints(), hof.GetPathResultData(index).GetNumberOfPoints(), null,
                        expected.GetPathPointsDataItem, hof.GetPathResultData(index).GetPathPointsDataItem);
                }

                Assert.True(hof.HistoryResultDataSectionExists);
                AssertRecords<IHammerHistoryResultData>(engine.GetNumberOfHistories(), hof.HistoryResultDataCount, hof.GetAllHistoryResultData(),
                    engine.GetHistoryDataItem, hof.GetHistoryResultData);
                for (int index = 0; index < hof.HistoryResultDataCount; index++)
                {
                    IHammerHistoryResultData expected = engine.GetHistoryDataItem(index);
                    Assert.Equal(expected.GetNumberOfTimesteps(), hof.GetHistoryTimestepsCount(index));
                    AssertRecords<IHammerHistoryTimestepResultData>(expected.GetNumberOfTimesteps(), hof.GetHistoryResultData(index).GetNumberOfTimesteps(), null,
                        expected.GetHistoryTimestepDataItem, hof.GetHistoryResultData(index).GetHistoryTimestepDataItem);
                }

                Assert.True(hof.ForceHistoryDataSectionExists);
                // Force and maximum-force histories share a record type, so both go through
                // AssertForces, which adds the timestep-count accessor to the nested check.
                AssertForces(engine.GetNumberOfForceHistories(), hof.ForceHistoryResultDataCount, hof.GetAllForceHistoryResultData(),
                    engine.GetForceHistoryDataItem, hof.GetForceHistoryResultData, hof.GetForceHistoryTimestepsCount);
                Assert.True(hof.MaximumForceHistoryDataSectionExists);
                AssertForces(engine.GetNumberOfForceMaxHistories(), hof.MaximumForceHistoryResultDataCount, hof.GetAllMaximumForceHistoryResultData(),
                    engine.GetForceMaxHistoryDataItem, hof.GetMaximumForceHistoryResultData, hof.GetMaximumForceHistoryTimestepsCount);

                Assert.True(hof.AnimationResultDataSectionExists);
                AssertRecords<IHammerAnimationResultData>(engine.GetNumberOfAnimationTimesteps(), hof.AnimationResultDataCount, hof.GetAllAnimationResultData(),
                    engine.GetAnimationDataItem, hof.GetAnimationResultData);
                for (int index = 0; index < hof.AnimationResultDataCount; index++)
                {
                    IHammerAnimationResultData expected = engine.GetAnimationDataItem(index);
                    Assert.Equal(expected.GetNumberOfPoints(), hof.GetAnimationPointCount(index));
                    AssertRecords<IHammerPointAnimationResultData>(expected.GetNumberOfPoints(), hof.GetAnimationResultData(index).GetNumberOfPoints(), null,
                        expected.GetPointAnimationDataItem, hof.GetAnimationResultData(index).GetPointAnimationDataItem);
                }
            }
            finally
            {
                // Closing in finally releases the file even when an assertion fails.
                hof.Close();
            }
        }

        #region Branches

        [Fact]
        public void WithoutAnimationTheSectionIsAbsentAndTheSectionsAroundItStillRead()
        {
            string path = TempPath();
            // The writer built with false leaves out the animation section; the maximum-force and
            // unit sections must still read with their sample values.
            Assert.True(new HammerHOFWriter(false).BuildHOFFile(path, TestHost.Reader(), new ProgressIndicator()));

            HammerHOFReader hof = new HammerHOFReader(path);
            Assert.True(hof.Open());
            Assert.False(hof.AnimationResultDataSectionExists);
            // There are two maximum-force histories, the second one's first timestep has a
            // magnitude of 27.7, and there are 21 units, of which the last (index 20) is a Volume
            // unit.
            Assert.Equal(2, hof.MaximumForceHistoryResultDataCount);
            Assert.Equal(27.7f, hof.GetMaximumForceHistoryResultData(1).GetForceHistoryTimestepDataItem(0).Magnitude);
            Assert.True(hof.UnitDataSectionExists);
            Assert.Equal(21, hof.UnitDataCount);
            Assert.Equal(HammerUnitCategory.Volume, hof.GetUnitData(20).HammerUnitDimension);
            hof.Close();
        }

        [Fact]
        public void OpenOnAMissingFileReturnsFalse()
        {
            // A fresh GUID path that was never written, so the file does not exist.
            Assert.False(new HammerHOFReader(TempPath()).Open());
        }

        [Fact]
        public void AFileWithAnotherMagicNumberIsNotHammerOutput()
        {
            string path = TempPath();
            Assert.True(new HammerHOFWriter().BuildHOFFile(path, TestHost.Reader(), new ProgressIndicator()));
            byte[] bytes = File.ReadAllBytes(path);
            // Overwrites the first five bytes with other values and leaves the rest of the file as
            // the writer made it.
            new byte[] { 0x50, 0x4B, 0x03, 0x04, 0x14 }.CopyTo(bytes, 0);
            File.WriteAllBytes(path, bytes);

            HammerHOFReader hof = new HammerHOFReader(path);
            // Open still succeeds; the wrong magic number shows up only through IsHammerOutput and
            // HammerCode.
            Assert.True(hof.Open());
            Assert.False(hof.IsHammerOutput);
            Assert.NotEqual(0xCAFEBABEu, hof.HammerCode);
            hof.Close();
        }

        [Fact]
        public void AStringThatRunsPastTheWritersBufferIsWrittenWhole()
        {
            string path = TempPath();
            string label = new string('x', 3000);
            HammerFileIOWriter writer = new HammerFileIOWriter();
            Assert.True(writer.Open(path));
            // 2860 integers of five bytes each leave the buffer just under its flush threshold.
            for (int i = 0; i < 2860; i++)
            {
                writer.Write(i);
            }
            writer.Write(label);
            writer.Close();

            using (BinaryReader file = new BinaryReader(File.OpenRead(path)))
            {
                // 2859 × 5 = 14295 is where the last integer starts, so the reader sees that
                // integer, then the whole string, then the end of the file.
                file.BaseStream.Seek(2859 * 5, SeekOrigin.Begin);
                HammerFileIOReader reader = new HammerFileIOReader(file);
                Assert.Equal(2859, reader.ReadInt());
                Assert.Equal(label, reader.ReadString());
                Assert.Equal(file.BaseStream.Length, file.BaseStream.Position);
            }
        }

        [Fact]
        public void WriterSeeksLandWhereTheirOriginSaysAndNoWrittenByteIsLost()
        {
            string path = TempPath();
            HammerFileIOWriter writer = new HammerFileIOWriter();
            Assert.True(writer.Open(path));
            // Trace with five-byte integers and nine-byte longs, which the 26-byte total requires.
            // Values 1 and 2 fill bytes 0 to 9. The seek to 5 lets the long overwrite 2 at bytes 5
            // to 13. Seeking two on from 14 leaves bytes 14 and 15 unwritten, and 4 takes bytes 16
            // to 20. The end is then byte 21, where 5 takes bytes 21 to 25.
            writer.Write(1);
            writer.Write(2);
            // Back inside the buffer, a value that runs past the end of the buffered data.
            writer.Seek(5, SeekOrigin.Begin);
            writer.Write(3UL);
            // Two bytes on from the current position, past the buffered data.
            writer.Seek(2, SeekOrigin.Current);
            writer.Write(4);
            // The end of the file, which is still in the buffer.
            writer.Seek(0, SeekOrigin.End);
            writer.Write(5);
            Assert.Equal(26, writer.Position);
            writer.Close();

            using (BinaryReader file = new BinaryReader(File.OpenRead(path)))
            {
                HammerFileIOReader reader = new HammerFileIOReader(file);
                Assert.Equal(26, file.BaseStream.Length);
                Assert.Equal(1, reader.ReadInt());
                Assert.Equal(3, reader.ReadLong());
                // The two skipped bytes read back as zeros.
                Assert.Equal(new byte[2], file.ReadBytes(2));
                Assert.Equal(4, reader.ReadInt());
                Assert.Equal(5, reader.ReadInt());
            }
        }

        #endregion Branches

        private static string TempPath()
        {
            // A GUID name gives every test its own file.
            return Path.Combine(Path.GetTempPath(), "hammer-" + Guid.NewGuid().ToString("N") + ".hof");
        }

        /// <summary>
        /// The records read back equal the engine's, by index and through the dictionary, on every
        /// value property of <typeparamref name="T"/> except those named.
        /// </summary>
        private static void AssertRecords<T>(int expectedCount, int count, IDictionary all, Func<int, T> expected, Func<int, T> actual, params string[] notStored)
        {
            // A record type with no records would pass every check vacuously, so the sample must
            // supply at least one.
            Assert.True(expectedCount > 0);
            Assert.Equal(expectedCount, count);
            if (all != null)
            {
                Assert.Equal(expectedCount, all.Count);
            }
            // Type.GetProperties on an interface returns only the properties it declares, not
            // those of the interfaces it extends, so the list joins T with all of its interfaces
            // before dropping the names in notStored.
            PropertyInfo[] properties = new[] { typeof(T) }.Concat(typeof(T).GetInterfaces()).SelectMany(type => type.GetProperties())
                .Where(property => !notStored.Contains(property.Name)).ToArray();
            for (int index = 0; index < expectedCount; index++)
            {
                foreach (PropertyInfo property in properties)
                {
                    // Static object.Equals compares the boxed values, so floats must match exactly
                    // and two nulls count as equal; the message names the type, index and property
                    // that differed.
                    Assert.True(Equals(property.GetValue(expected(index)), property.GetValue(actual(index))), typeof(T).Name + "[" + index + "]." + property.Name);
                    if (all != null)
                    {
                        // The dictionary is looked up with the same int index, so its keys must be
                        // the record indices starting at 0.
                        Assert.True(Equals(property.GetValue(expected(index)), property.GetValue(all[index])), typeof(T).Name + " all[" + index + "]." + property.Name);
                    }
                }
            }
        }

        private static void AssertForces(int expectedCount, int count, IDictionary all, Func<int, IHammerForceHistoryResultData> expected,
            Func<int, IHammerForceHistoryResultData> actual, Func<int, int> nestedCount)
        {
            // Compares the top-level force records first, then for each record its nested timestep
            // count and timestep records. By then count has already been asserted equal to
            // expectedCount.
            AssertRecords(expectedCount, count, all, expected, actual);
            for (int index = 0; index < count; index++)
            {
                Assert.Equal(expected(index).GetNumberOfTimesteps(), nestedCount(index));
                AssertRecords(expected(index).GetNumberOfTimesteps(), actual(index).GetNumberOfTimesteps(), null,
                    expected(index).GetForceHistoryTimestepDataItem, actual(index).GetForceHistoryTimestepDataItem);
            }
        }
    }
}
