// Stand-in for the modelling program's TextManager (host framework, not part of this library).
// It holds no texts: every lookup answers with the key itself, followed by its arguments.
namespace Syrofen.Support.Support
{
    /// <summary>
    /// Looks up the display text of a key.
    /// </summary>
    public class TextManager
    {
        private static readonly TextManager m_Current = new TextManager();

        public static TextManager Current
        {
            get { return m_Current; }
        }

        public string this[string key]
        {
            get { return key; }
        }

        public string this[string key, string[] args]
        {
            get { return args == null || args.Length == 0 ? key : key + " " + string.Join(" ", args); }
        }
    }
}
