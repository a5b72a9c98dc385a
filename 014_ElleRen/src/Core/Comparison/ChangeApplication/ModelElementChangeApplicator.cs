using ElleRen.Core.Comparison.ChangeObjects;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Comparison.ChangeApplication
{
	/// <summary>
	/// Describes an object that can execute changes from a
	/// <see cref="ModelElementBaseChangeApplicator"/> on a
	/// <see cref="ModelElement"/> object.
	/// </summary>
    public class ModelElementChangeApplicator
        : ChangeApplicator
	{
		/// <summary>
		/// Gets the target element.
		/// </summary>
		/// <value>The target element.</value>
        public IModelElement TargetElement => (IModelElement)Target!;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelElementChangeApplicator"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        public ModelElementChangeApplicator(IModelElement target)
            : base(target)
        {
        }

        /// <summary>
        /// Sets the content to the specified property.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="propertyKey">The property key.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="newContent">The new content.</param>
		/// <param name="oldContent">The old content.</param>
        protected override bool SetContent(object target, PropertyKey propertyKey, string propertyName, object? newContent, object? oldContent)
		{
			// Reference equality only: equal but distinct values still fall through and are
			// applied.
			if (newContent == oldContent)
			{
				return true;
			}

            ModelElement? thisTarget = target as ModelElement;
            if (thisTarget != null)
            {
                if ((newContent is BaseField && newContent is INamedField) ||
                        (oldContent is BaseField && oldContent is INamedField))
                {
                    // Hard casts are safe here only because at least one side passed the BaseField
                    // check; a non-field on the other side would throw.
                    BaseField? field = (BaseField?)newContent;
                    BaseField? oldField = (BaseField?)oldContent;
                    
                    // The incoming field is detached from any previous owner before it is added,
                    // so the same field object is not left attached to two elements.
                    if (field != null)
                    {
                        field.ClearOwner();
                    }
                    
                    // Removal precedes addition so a replacement with the same Uid leaves exactly
                    // one field.
                    if (oldField != null)
                    {
                        thisTarget.RemoveNamedFieldById(oldField.Uid);
                    }

                    if (field != null)
                    {
                        thisTarget.AddNamedFields(new List<INamedField> { (INamedField)field });
                    }

                    return true;
                }
            }

            // Non-ModelElement targets still reach this switch; the known keys are then
            // acknowledged as applied without changing anything.
            switch (propertyKey)
			{
				case PropertyKey.Name:
                    // Reporting true even when nothing was set keeps the merge from treating the
                    // change as unsupported.
                    if (thisTarget != null)
                    {
                        thisTarget.Name = (string)newContent!;
                    }
					return true;

				case PropertyKey.CustomID:
                    if (thisTarget != null)
                    {
                        thisTarget.CustomID = (string)newContent!;
                    }
					return true;

				case PropertyKey.HyperLink:
                    if (thisTarget != null)
                    {
                        thisTarget.HyperLink = (string)newContent!;
                    }
					return true;
				// Unlike the key cases, this uses the original target, so it works for any object
				// type.
				case PropertyKey.None:
                    return SetProperty(target, propertyName, newContent, oldContent);
                // Unknown keys return false so the caller can tell the change was not applied.
                default:
					return false;
			}
		}
	}
}
