/*
 * Base page for the properties dialog, holding the dialog and project it belongs to. Derived pages
 * override LoadElement and GetSaveCommand, whose defaults return false and null. LoadData raises
 * an initializing flag around loading, so FieldValueChanged marks the page changed, and tells the
 * dialog, only for edits made after loading.
 */
using System.Windows.Forms;
using System.ComponentModel;
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties;

public class PropertiesEditorPage : UserControl
{
    private IPropertiesDialog propertiesForm;
    private Project project;

    public IPropertiesDialog PropertiesForm
    {
        get { return this.propertiesForm; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Project Project
    {
        get { return this.project; }
        private set { this.project = value; }
    }

    protected PropertiesEditorPage()
    {
    }

    public PropertiesEditorPage(IPropertiesDialog propertiesForm, Project project)
    {
        this.propertiesForm = propertiesForm;
        this.project = project;
    }

    /// <summary>
    /// Sets initializing for the whole virtual load, so field events raised while controls are
    /// filled do not count as user changes.
    /// </summary>
    public bool LoadData(IConcreteDiagramElement item)
    {
        this.initializing = true;
        var result = this.LoadElement(item);
        this.initializing = false;
        return result;
    }

    public bool LoadData(IModelElement item)
    {
        this.initializing = true;
        var result = this.LoadElement(item);
        this.initializing = false;
        return result;
    }

    protected virtual bool LoadElement(IConcreteDiagramElement item)
    {
        return false;
    }
    protected virtual bool LoadElement(IModelElement item)
    {
        return false;
    }

    private bool wasChanged = false;
    private bool initializing = false;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WasChanged
    {
        get { return this.wasChanged; }
        // Only setting true notifies the dialog; resetting to false is silent.
        protected set
        {
            this.wasChanged = value;
            if (this.wasChanged)
            {
                this.NotifyChange();
            }
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Initializing
    {
        get { return this.initializing; }
        private set { this.initializing = value; }
    }

    /// <summary>
    /// Default yields no command, meaning nothing to save; derived pages override it.
    /// </summary>
    public virtual Command GetSaveCommand(ref IConcreteDiagramElement item)
    {
        return null;
    }
    public virtual Command GetSaveCommand(ref IModelElement item)
    {
        return null;
    }

    private void NotifyChange()
    {
        this.propertiesForm.NotifyChange(this);
    }

    /// <summary>
    /// Ignored while LoadData is running.
    /// </summary>
    internal void FieldValueChanged()
    {
        if (!this.initializing)
        {
            this.WasChanged = true;
        }

    }

    internal virtual void OnActivated()
    {
    }
}
