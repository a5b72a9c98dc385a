using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    /// <summary>
    /// Field used in package variants.
    /// </summary>
    public class SysMLVariantField : SysMLField
    {
        /// <summary>
        /// Type name.
        /// </summary>
        public const string FieldTypeName = "sysml2-variant-field";

        /// <inheritdoc />
        public override string TypeName => FieldTypeName;

        /// <inheritdoc />
        public SysMLVariantField(SysMLPackage package) : base(package)
        {
        }

        /// <summary>
        /// Constructor for copy.
        /// </summary>
        public SysMLVariantField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SysMLVariantField()
        {
        }

        /// <inheritdoc />
        protected override string GetFieldPrefix()
        {
            // The trailing space separates the prefix from the visibility or name that
            // GetFieldDisplayString appends next.
            return "variant ";
        }
    }
}
