/*
 * Keeps a project's log as a private list of LogItem records. LogNewElementCreated appends an
 * entry made with the default constructor, so its date, text, type, description, ids and author
 * keep their defaults until something sets them.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Projecting.Logging
{
    /// <summary>
    /// Represents a log of the project.
    /// </summary>
    public class ProjectLog
    {
        /// <summary>
        /// Created with the log, so LogNewElementCreated can add to it without a null check; the
        /// private LogItems setter can replace it.
        /// </summary>
        private List<LogItem> logItems = new List<LogItem>();
        /// <summary>
        /// Gets or sets log items of the project.
        /// </summary>
        private List<LogItem> LogItems
        {
            get { return logItems; }
            set { logItems = value; }
        }


        public void LogNewElementCreated()
        {
            LogItem li = new LogItem();
            logItems.Add(li);
        }


    }

    public class LogItem
    {
        /// <summary>
        /// Defaults to DateTime.MinValue; nothing here fills in the current time.
        /// </summary>
        private DateTime loggingDate;
        public DateTime LoggingDate
        {
            get { return loggingDate; }
            set { loggingDate = value; }
        }

        private string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private LogItemType logType;
        public LogItemType LogType
        {
            get { return logType; }
            set { logType = value; }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Starts null, not empty, so a list must be assigned before ids are added.
        /// </summary>
        private List<string> ids;
        public List<string> Ids
        {
            get { return ids; }
            set { ids = value; }
        }

        private string author;
        public string Author
        {
            get { return author; }
            set { author = value; }
        }

    }
}
