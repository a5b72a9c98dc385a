using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// The line «name» that shows one stereotype of an element. A field made from a text alone
    /// (an element's alias, say) shows that text and stands for no stereotype.
    /// </summary>
    public class StereotypeField : BaseField
    {
        private readonly string text;

        /// <summary>Shows an applied stereotype of the element.</summary>
        public StereotypeField(ModelElementBase owner, StereotypeInstance stereotypeInstance)
        {
            Uid = NewUid("s");
            OwnerElement = owner;
            StereotypeInstance = stereotypeInstance;
        }

        /// <summary>Shows the text; with an instance, that instance's stereotype.</summary>
        public StereotypeField(IIdentifiableProjectItem owner, string text, StereotypeInstance stereotypeInstance)
        {
            Uid = NewUid("s");
            Owner = owner;
            this.text = text;
            StereotypeInstance = stereotypeInstance;
        }

        public override string TypeName => "stereotype-field";

        public StereotypeInstance StereotypeInstance { get; }

        /// <summary>The shown stereotype; null for a field that shows a text.</summary>
        public Stereotype Stereotype => StereotypeInstance?.Stereotype;

        public override string Name
        {
            get { return text ?? StereotypeInstance?.Name; }
            set { }
        }

        public override string ToString()
        {
            return "«" + Name + "»";
        }
    }
}
