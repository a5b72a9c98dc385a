/*
 * Holds one log entry for transport. It records the time, the type, the message text, the project
 * and user it belongs to, and a list of arguments that ToString appends in parentheses.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvnoRio.Model;

[DataContract]
public class LogItemDefinition
{
    [DataMember]
    public DateTime LogDate { get; set; }

    [DataMember]
    public LogItemType Type { get; set; }

    [DataMember]
    public string Text { get; set; }

    [DataMember]
    public string ProjectId { get; set; }

    [DataMember]
    public string UserId { get; set; }

    /// <summary>
    /// Starts as an empty list, so the constructor can append to it and ToString can join it
    /// without a null check.
    /// </summary>
    [DataMember]
    public List<string> Arguments { get; set; } = new();

    public LogItemDefinition()
    {
    }

    public LogItemDefinition(DateTime logDate, LogItemType type, string text, string projectId, string userId,
        string[] arguments)
    {
        LogDate = logDate;
        Type = type;
        Text = text;
        ProjectId = projectId;
        UserId = userId;
        // Appends the arguments to the existing list; a null array makes List.AddRange throw
        // ArgumentNullException.
        Arguments.AddRange(arguments);
    }

    public override string ToString()
    {
        // For text "Saved" with arguments "a" and "b", this yields the date, ": ", the type, " -
        // Saved(a, b)"; no space comes before the parenthesis.
        return LogDate + ": " + Type + " - " + Text + "(" + string.Join(", ", Arguments) + ")";
    }
}
