/*
 * Shows a reception as a field line with a visibility, public by default, in front of the «signal»
 * keyword and the name.
 */
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// A line in a class's receptions compartment that shows one reception (the signal the class
    /// reacts to), written "+ «signal» Name".
    /// </summary>
    public class ReceptionField : ModelElementField, IUmlVisible
    {
        private VisibilityType visibility = VisibilityTypes.Public;

        public ReceptionField(UmlReception reception) : base("r", reception)
        {
        }

        public override string TypeName => "reception-field";

        /// <summary>
        /// The cast throws an InvalidCastException if the wrapped element is not a UmlReception.
        /// </summary>
        public UmlReception Reception => (UmlReception)Element;

        public new IElementWithReceptions Owner
        {
            get { return base.Owner as IElementWithReceptions; }
            set { base.Owner = value; }
        }

        public VisibilityType Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility != value)
                {
                    MarkAsChanged();
                    // Null is stored as Undefined; the layout is invalidated because the shown
                    // text includes the visibility symbol.
                    visibility = value ?? VisibilityTypes.Undefined;
                    InvalidateLayoutOfAllInstances();
                }
            }
        }

        public override string ToString()
        {
            string symbol = visibility?.Symbol;
            // An empty or missing symbol drops the leading space too, giving "«signal» Name".
            return (string.IsNullOrEmpty(symbol) ? "" : symbol + " ") + "«signal» " + Name;
        }
    }
}
