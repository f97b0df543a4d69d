// Stand-in for the data set a host hands in (host framework, not part of this library): elements
// with their type ids, and named fields holding values by element id. It has one scenario, whose
// alternatives and calculation options all have the scenario's id.
using System.Collections.Generic;
using Syrofen.Domain.ModelingObjects;

namespace Syrofen.Domain
{
    public class InMemoryDomainDataSet : IDomainDataSet, IScenarioManager, IFieldManager, IModelingElementManager,
        IAlternativeManager, IScenario, ICalculationOptions
    {
        #region Fields

        private readonly int m_ScenarioID;
        private readonly Dictionary<int, int> m_ElementTypeIDs = new Dictionary<int, int>();
        private readonly Dictionary<string, InMemoryField> m_Fields = new Dictionary<string, InMemoryField>();

        #endregion Fields

        /// <param name="scenarioID">The id of the active scenario, its alternatives and its
        /// calculation options.</param>
        public InMemoryDomainDataSet(int scenarioID)
        {
            m_ScenarioID = scenarioID;
        }

        #region Public Methods

        /// <summary>
        /// Adds an element of the given type.
        /// </summary>
        public void AddElement(int id, int elementTypeID)
        {
            m_ElementTypeIDs[id] = elementTypeID;
        }

        /// <summary>
        /// Sets the value of a named field for an element (or for the scenario, for its
        /// calculation options).
        /// </summary>
        public void SetValue(string fieldName, int id, object value)
        {
            InMemoryField field;
            if (!m_Fields.TryGetValue(fieldName, out field))
            {
                field = new InMemoryField();
                m_Fields.Add(fieldName, field);
            }
            field.Values[id] = value;
        }

        #endregion Public Methods

        #region IDomainDataSet

        public bool Exists(int id)
        {
            return m_ElementTypeIDs.ContainsKey(id);
        }

        public int DomainElementTypeID(int id)
        {
            return m_ElementTypeIDs[id];
        }

        public IFieldManager FieldManager
        {
            get { return this; }
        }

        public IModelingElementManager ProfileManager
        {
            get { return this; }
        }

        public IScenarioManager ScenarioManager
        {
            get { return this; }
        }

        public IAlternativeManager AlternativeManager(string name)
        {
            return this;
        }

        #endregion IDomainDataSet

        #region Managers

        public int ActiveScenarioID
        {
            get { return m_ScenarioID; }
        }

        /// <summary>
        /// Returns the scenario, or, for the calculation options manager, the options.
        /// </summary>
        public object Element(int id)
        {
            return this;
        }

        public IElementManager CalculationOptionsManager(string engineName)
        {
            return this;
        }

        public IField ModelingElementField(string name, ModelingElementType type, int elementTypeID)
        {
            return Field(name);
        }

        public IField ModelingElementField(string name)
        {
            return Field(name);
        }

        public IField AlternativeField(string name, int elementTypeID, int alternativeID)
        {
            return Field(name);
        }

        public int AlternativeID(string alternativeName)
        {
            return m_ScenarioID;
        }

        public int CalculationOptionsID(string engineName)
        {
            return m_ScenarioID;
        }

        public IField CalculationOptionsField(string name)
        {
            return Field(name);
        }

        #endregion Managers

        private IField Field(string name)
        {
            InMemoryField field;
            return m_Fields.TryGetValue(name, out field) ? field : null;
        }

        /// <summary>
        /// A named field: its values by element id.
        /// </summary>
        private class InMemoryField : IEditField
        {
            public readonly Dictionary<int, object> Values = new Dictionary<int, object>();

            public object GetValue(int id)
            {
                return Values[id];
            }
        }
    }
}
