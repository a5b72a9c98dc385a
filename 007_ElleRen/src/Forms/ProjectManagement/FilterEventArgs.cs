/*
 * Event data that carries a TaskFilter, set once in the constructor and exposed read-only.
 */
using System;

namespace ElleRen.Forms.ProjectManagement
{
    public class FilterEventArgs : EventArgs
    {
        private TaskFilter filter;

        public TaskFilter Filter => filter;

        public FilterEventArgs(TaskFilter filter)
        {
            this.filter = filter;
        }
    }
}
