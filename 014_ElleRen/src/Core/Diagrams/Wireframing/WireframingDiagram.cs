using System;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Elements;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.Diagrams.Wireframing;

/// <summary>
/// Wireframing diagram.
/// </summary>
public abstract class WireframingDiagram : Diagram, IWireframingDiagram
{
    private int minimumWidth;
    private int maximumWidth;

    /// <inheritdoc/>
    [Comparable]
    public int MinimumWidth
    {
        get { return this.minimumWidth; }
        set
        {
            // Ignored when unchanged or locked, so neither the change mark nor the notification
            // fires for those.
            if (this.minimumWidth != value && !IsLocked())
            {
                // Marked as changed before the field is set, and the event comes last with the new
                // value.
                MarkAsChanged();
                this.minimumWidth = value;
                OnPropertyChanged(value, "MinimumWidth");
            }
        }
    }

    /// <inheritdoc/>
    [Comparable]
    public int MaximumWidth
    {
        get { return this.maximumWidth; }
        set
        {
            if (this.maximumWidth != value && !IsLocked())
            {
                MarkAsChanged();
                this.maximumWidth = value;
                OnPropertyChanged(value, "MaximumWidth");
            }
        }
    }

    /// <summary>
    /// Creates a new instance of the <see cref="WireframingDiagram"/> class.
    /// </summary>
    protected WireframingDiagram()
    {
    }

    /// <summary>
    /// Creates a new instance of the <see cref="WireframingDiagram"/> class.
    /// </summary>
    /// <param name="owner">Diagram owner.</param>
    protected WireframingDiagram(IDiagramOwner owner)
        : base(owner)
    {
    }

    /// <summary>
    /// Creates a new instance of the <see cref="WireframingDiagram"/> class.
    /// </summary>
    /// <param name="owner">Diagram owner.</param>
    /// <param name="id">ID of the element.</param>
    protected WireframingDiagram(IDiagramOwner owner, string id)
        : base(owner, id)
    {
    }

    /// <summary>
    /// Saves the diagram to the project file.
    /// </summary>
    /// <param name="xw">The XML writer.</param>
    protected override void SaveOtherAttributes(System.Xml.XmlTextWriter xw)
    {
        base.SaveOtherAttributes(xw);
        // Zero is the default and is not written, so a width that is unset and one set to 0 save
        // the same way.
        if (this.minimumWidth != 0)
            xw.WriteAttributeString("min-width", this.minimumWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (this.maximumWidth != 0)
            xw.WriteAttributeString("max-width", this.maximumWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Loads diagram from the project file.
    /// </summary>
    /// <param name="elem">The element.</param>
    protected override void LoadOtherData(XElement elem)
    {
        base.LoadOtherData(elem);
        // A missing attribute loads as 0, matching what the save left out; the fields are set
        // directly, so loading neither marks the diagram changed nor raises notifications.
        this.minimumWidth = XmlUtils.GetIntValue(elem.Attribute("min-width"), 0);
        this.maximumWidth = XmlUtils.GetIntValue(elem.Attribute("max-width"), 0);
    }
}
