// Stand-in for the modelling program's progress indicator (host framework, not part of this
// library): the interface, and a plain implementation that counts what it is told.
using System.Collections.Generic;

namespace Syrofen.Support.User
{
    /// <summary>
    /// Reports the progress of a job made of named tasks, each of a number of steps.
    /// </summary>
    public interface IProgressIndicator
    {
        void AddTask(string name);
        void IncrementTask();
        void BeginTask(int steps);
        void IncrementStep();
        void EndTask();
    }

    /// <summary>
    /// Counts the tasks and steps it is given; a host would show them.
    /// </summary>
    public class ProgressIndicator : IProgressIndicator
    {
        private readonly List<string> m_Tasks = new List<string>();
        private int m_BegunTasks;
        private int m_EndedTasks;

        /// <summary>
        /// The names of the tasks added, in order.
        /// </summary>
        public IList<string> Tasks
        {
            get { return m_Tasks; }
        }

        public int BegunTasks
        {
            get { return m_BegunTasks; }
        }

        public int EndedTasks
        {
            get { return m_EndedTasks; }
        }

        public void AddTask(string name)
        {
            m_Tasks.Add(name);
        }

        public void IncrementTask()
        {
        }

        public void BeginTask(int steps)
        {
            m_BegunTasks++;
        }

        public void IncrementStep()
        {
        }

        public void EndTask()
        {
            m_EndedTasks++;
        }
    }
}
