// Stand-in for the modelling program's ID-to-object map (host framework, not part of this library).
using System.Collections;

namespace Syrofen.Support.Utilities
{
    /// <summary>
    /// A map from element IDs to objects.
    /// </summary>
    public interface IHmIDToObjectDictionary : IDictionary
    {
    }

    public class HmIDToObjectHashtable : Hashtable, IHmIDToObjectDictionary
    {
    }
}
