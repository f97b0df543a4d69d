// Stand-in for the modelling program's modelling-element types (host framework, not part of this
// library).
namespace Syrofen.Domain.ModelingObjects
{
    public enum ModelingElementType
    {
        DomainElement,
    }

    /// <summary>
    /// A manager of modelling elements, whose fields can be looked up by name.
    /// </summary>
    public interface IModelingElementManager
    {
        IField ModelingElementField(string name);
    }
}
