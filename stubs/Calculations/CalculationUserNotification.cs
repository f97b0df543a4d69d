// Stand-in for the modelling program's calculation notifications (host framework, not part of
// this library).
using System;

namespace Syrofen.Calculations.Support
{
    public enum NotificationLevel
    {
        Error,
    }

    /// <summary>
    /// Message numbers of the host. No number is named here: a number stays a number.
    /// </summary>
    public enum MessageKeys
    {
    }

    /// <summary>
    /// A message a calculation gives the user about an element.
    /// </summary>
    public class CalculationUserNotification
    {
        private readonly int m_ElementID;
        private readonly NotificationLevel m_Level;
        private readonly string m_MessageKey;
        private readonly string m_Source;

        public CalculationUserNotification(int elementID, NotificationLevel level, string messageKey, string source)
        {
            m_ElementID = elementID;
            m_Level = level;
            m_MessageKey = messageKey;
            m_Source = source;
        }

        public override string ToString()
        {
            return m_Level + " " + m_MessageKey + " (" + m_Source + ", element " + m_ElementID + ")";
        }
    }

    /// <summary>
    /// Thrown when a calculation cannot go on.
    /// </summary>
    public class EngineFatalErrorException : Exception
    {
        public EngineFatalErrorException(CalculationUserNotification[] notifications)
            : base(string.Join<CalculationUserNotification>("; ", notifications))
        {
        }
    }
}
