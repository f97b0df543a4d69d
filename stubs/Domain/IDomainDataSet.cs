// Stand-in for the modelling program's data set interfaces (host framework, not part of this
// library): the members this library calls, and no others.
using Syrofen.Domain.ModelingObjects;

namespace Syrofen.Domain
{
    /// <summary>
    /// The model the host has open: its elements, scenarios, alternatives and fields.
    /// </summary>
    public interface IDomainDataSet
    {
        bool Exists(int id);
        int DomainElementTypeID(int id);
        IFieldManager FieldManager { get; }
        IModelingElementManager ProfileManager { get; }
        IScenarioManager ScenarioManager { get; }
        IAlternativeManager AlternativeManager(string name);
    }

    /// <summary>
    /// A value of every element of a kind.
    /// </summary>
    public interface IField
    {
        object GetValue(int id);
    }

    public interface IEditField : IField
    {
    }

    public interface IElementManager
    {
        object Element(int id);
    }

    public interface IScenarioManager : IElementManager
    {
        int ActiveScenarioID { get; }
        IElementManager CalculationOptionsManager(string engineName);
    }

    public interface IFieldManager
    {
        IField ModelingElementField(string name, ModelingElementType type, int elementTypeID);
    }

    public interface IScenario
    {
        int AlternativeID(string alternativeName);
        int CalculationOptionsID(string engineName);
    }

    public interface IAlternativeManager
    {
        IField AlternativeField(string name, int elementTypeID, int alternativeID);
    }

    public interface ICalculationOptions
    {
        IField CalculationOptionsField(string name);
    }
}
