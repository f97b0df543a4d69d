/*
 * Declares read-only interfaces, one for each section of a result file, plus a main section that
 * reports header presence, a code and a file name. The section interfaces share one shape: a flag
 * saying whether the section exists, an item fetched by integer index, every item as a non-generic
 * dictionary, and an item count. Sections whose items hold nested sequences (timesteps or points)
 * also expose a per-index count. Items are typed by the result-data interfaces in the Hammer
 * namespace.
 */
using System;
using System.Collections;

using Syrofen.Support.Support;
using Syrofen.Calculations.Hammer;

namespace Syrofen.Calculations.Hammer.HOFReader
{
  public interface IHOFMainSection
  {
    bool HeaderSectionExists { get;}
    /// <summary>
    /// Unsigned 32-bit value, so callers storing it in an int must handle values above
    /// int.MaxValue.
    /// </summary>
    UInt32 HammerCode { get;}
    bool IsHammerOutput { get;}
    string HammerFileName { get;}
  }

  public interface IHOFAnimationResultDataSection
  {
    bool AnimationResultDataSectionExists { get;}
    IHammerAnimationResultData GetAnimationResultData(int index);
    /// <summary>
    /// The non-generic IDictionary leaves key and value types unfixed by the contract, so callers
    /// must cast each entry.
    /// </summary>
    IDictionary GetAllAnimationResultData();
    int AnimationResultDataCount { get;}
    int GetAnimationPointCount(int index);
  }

  public interface IHOFEndPointDataSection
  {
    bool EndPointDataSectionExists { get; }
    IHammerEndPointResultData GetEndPointData(int index);
    IDictionary GetAllEndPointData();
    int EndPointDataCount  { get; }
  }

  public interface IHOFForceHistoryResultDataSection
  {
    bool ForceHistoryDataSectionExists { get; }
    IHammerForceHistoryResultData GetForceHistoryResultData(int index);
    IDictionary GetAllForceHistoryResultData();
    int ForceHistoryResultDataCount { get; }
    int GetForceHistoryTimestepsCount(int index);
  }

  public interface IHOFHistoryResultDataSection
  {
    bool HistoryResultDataSectionExists { get; }
    IHammerHistoryResultData GetHistoryResultData(int index);
    IDictionary GetAllHistoryResultData();
    int HistoryResultDataCount { get; }
    int GetHistoryTimestepsCount(int index);
  }

  public interface IHOFMaximumForceHistoryResultDataSection
  {
    bool MaximumForceHistoryDataSectionExists { get; }
    /// <summary>
    /// Uses the same item type as the force history section, so both sections expose the same
    /// per-timestep fields.
    /// </summary>
    IHammerForceHistoryResultData GetMaximumForceHistoryResultData(int index);
    IDictionary GetAllMaximumForceHistoryResultData();
    int MaximumForceHistoryResultDataCount { get; }
    int GetMaximumForceHistoryTimestepsCount(int index);
  }

  public interface IHOFNodeDataSection
  {
    /// <summary>
    /// Node, pipe, point, end point and unit sections have no per-index count method because their
    /// items hold no nested timestep or point sequence.
    /// </summary>
    bool NodeDataSectionExists { get; }
    IHammerNodeResultData GetNodeData(int index);
    IDictionary GetAllNodeData();
    int NodeDataCount  { get; }
  }

  public interface IHOFPathResultDataSection
  {
    bool PathResultDataSectionExists { get; }
    IHammerPathResultData GetPathResultData(int index);
    IDictionary GetAllPathResultData();
    int PathResultDataCount { get; }
    int GetPathPointsCount(int index);
  }

  public interface IHOFPipeDataSection
  {
    bool PipeDataSectionExists { get; }
    IHammerPipeResultData GetPipeData(int index);
    IDictionary GetAllPipeData();
    int PipeDataCount { get; }
  }

  public interface IHOFPointDataSection
  {
    bool PointDataSectionExists { get; }
    IHammerPointResultData GetPointData(int index);
    IDictionary GetAllPointData();
    int PointDataCount { get; }
  }

  public interface IHOFSystemDataSection
  {
    bool SystemDataSectionExists { get; }
    /// <summary>
    /// Returns every item as a string, including items that HammerSystemItem documents as double or
    /// int, so numeric items must be parsed by the caller.
    /// </summary>
    string GetSystemData(HammerSystemItem hammerSystemItem);
    IDictionary GetAllSystemData();
  }

  public interface IHOFUnitDataSection
  {
    bool UnitDataSectionExists { get;}
    IHammerUnitResultData GetUnitData(int index);
    IDictionary GetAllUnitData();
    int UnitDataCount { get;}
  }
}
