/*
 * Defines the field kind for a SysML objective. It wraps a model element, copies another field
 * (optionally deep-copying its usage), or starts empty, and it takes all display, parsing and
 * storage behavior unchanged from SysMLField.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.SysML2.Parsers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Utils;
using ElleRen.Resources;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    public class SysMLObjectiveField : SysMLField
    {
        public const string FieldTypeName = "sysml2-objective-field";

        public override string TypeName => FieldTypeName;

        #region Constructors and Initialization

        public SysMLObjectiveField(IModelElement modelElement) : base(modelElement)
        {
        }

        public SysMLObjectiveField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        public SysMLObjectiveField()
        {
        }

        #endregion Constructors and Initialization
    }
}
