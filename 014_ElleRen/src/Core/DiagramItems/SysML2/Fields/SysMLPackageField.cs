/*
 * Defines the field kind that shows a SysML package. Its constructors take the package, copy
 * another field, or create an empty one. Every other behavior comes from SysMLField, and only the
 * reported type name differs.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.SysML2.Parsers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Utils;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    public class SysMLPackageField : SysMLField
    {
        public const string FieldTypeName = "sysml2-package-field";

        public override string TypeName => FieldTypeName;

        #region Constructors and Initialization

        public SysMLPackageField(SysMLPackage package) : base(package)
        {
        }

        public SysMLPackageField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        public SysMLPackageField()
        {
        }

        #endregion Constructors and Initialization
    }
}
