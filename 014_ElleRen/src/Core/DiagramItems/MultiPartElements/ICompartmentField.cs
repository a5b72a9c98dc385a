/*
 * Declares a field shown inside a compartment. It writes itself out as XML and gives a structured
 * string for editing. It draws its own background and border within given bounds, and can override
 * the text style, padding and margin used around it.
 */
using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramRendering;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Core.DiagramItems.MultiPartElements {
    public interface ICompartmentField : IElementField, IStyleable, IChangeTrackable, IEditableField {
        void Save(XmlTextWriter xw);
        StructuredString GetEditString();
        void DrawBackground(DiagramDrawer drawer, RectangleF bounds);
        void DrawBorder(DiagramDrawer drawer, RectangleF bounds);
        TextStyle OverrideTextStyle(TextStyle textStyle);
        Padding GetPadding(Padding defaultPadding);
        Padding GetMargin();
    }
}
