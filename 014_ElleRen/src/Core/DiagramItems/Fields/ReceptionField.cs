using System.Collections.Generic;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// A line in a class's receptions compartment that shows one reception (the signal the class
    /// reacts to), written "+ «signal» Name".
    /// </summary>
    public class ReceptionField : BaseField, IFieldWithAssociatedModelElement
    {
        private VisibilityType visibility = VisibilityTypes.Public;

        public ReceptionField(UmlReception reception)
        {
            Uid = NewUid("r");
            Reception = reception;
        }

        public override string TypeName => "reception-field";

        public UmlReception Reception { get; }

        public IModelElement AssociatedElement => Reception;

        public new IElementWithReceptions Owner
        {
            get { return base.Owner as IElementWithReceptions; }
            set { base.Owner = value; }
        }

        public override string Name
        {
            get { return Reception?.Name; }
            set { if (Reception != null) Reception.Name = value; }
        }

        public VisibilityType Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility != value)
                {
                    MarkAsChanged();
                    visibility = value ?? VisibilityTypes.Undefined;
                    InvalidateLayoutOfAllInstances();
                }
            }
        }

        public override List<IModelElement> GetAllReferencedElements()
        {
            return Reception == null ? new List<IModelElement>() : new List<IModelElement> { Reception };
        }

        public override string ToString()
        {
            string symbol = visibility?.Symbol;
            return (string.IsNullOrEmpty(symbol) ? "" : symbol + " ") + "«signal» " + Name;
        }
    }
}
