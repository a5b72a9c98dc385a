using System;
using ElleRen.Core.Projecting;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.ProjectManagement.Data;

/// <summary>
/// A to-do note of the project's management data: its text, priority (a percentage), due date and
/// state, and the diagram, folder or model element it is about. The references hold for the
/// session only; the note itself is saved with the management data.
/// </summary>
public class ToDoItem : ISynchronizable
{
    [NonSerialized]
    private Diagram diagramReference;
    [NonSerialized]
    private Folder folderReference;
    [NonSerialized]
    private ModelElement modelElementReference;

    public ToDoItem()
    {
    }

    public ToDoItem(ManagementData owner, string text)
    {
        Owner = owner;
        Text = text;
    }

    public ManagementData Owner { get; set; }
    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    public string Uid => ObjectUniqueID;
    public string Text { get; set; } = "";
    public int Priority { get; set; }
    public bool IsCompleted { get; set; }
    public DateTime Created { get; set; } = DateTime.Now;
    public DateTime? EndDate { get; set; }

    public Diagram DiagramReference
    {
        get { return diagramReference; }
        set { diagramReference = value; }
    }

    public Folder FolderReference
    {
        get { return folderReference; }
        set { folderReference = value; }
    }

    public ModelElement ModelElementReference
    {
        get { return modelElementReference; }
        set { modelElementReference = value; }
    }

    public override string ToString()
    {
        return Text;
    }
}
