using System.Linq;
using ElleRen.Core.Comparison.ChangeObjects;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using System.Collections.Generic;

namespace ElleRen.Core.Comparison.ChangeApplication
{
	/// <summary>
	/// Describes an object that can execute changes from a
	/// <see cref="ModelElementBaseChangeApplicator"/> on a
	/// <see cref="ModelElementBase"/> object.
	/// </summary>
	public class ModelElementBaseChangeApplicator
		: ChangeApplicator
	{
		/// <summary>
		/// Gets the target element.
		/// </summary>
		/// <value>The target element.</value>
		public ModelElementBase TargetElement => (ModelElementBase)Target!;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelElementBaseChangeApplicator"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        public ModelElementBaseChangeApplicator(ModelElementBase target)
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
			// Targets that are not a ModelElementBase skip the named-field and key handling and go
			// straight to reflection-style property setting by name.
			if (target is ModelElementBase thisTarget)
			{
				// A named field change is detected by either side, so additions (old null),
				// removals (new null) and replacements all take this path regardless of the
				// property key.
				if ((newContent is BaseField && newContent is INamedField) ||
						(oldContent is BaseField && oldContent is INamedField))
				{
					// The soft casts mean a value that is not a BaseField is treated as absent
					// rather than throwing.
					BaseField? field = newContent as BaseField;
					BaseField? oldField = oldContent as BaseField;
					// The old field is removed by its Uid before the new one is added, so a
					// replacement that keeps the same Uid does not end up duplicated.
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

				switch (propertyKey)
				{
					case PropertyKey.Name:
						// The cast throws if the content is not a string; a null content clears
						// the value.
						thisTarget.Name = (string)newContent!;
						return true;

					case PropertyKey.CustomID:
						thisTarget.CustomID = (string)newContent!;
						return true;

					case PropertyKey.HyperLink:
						thisTarget.HyperLink = (string)newContent!;
						return true;
                    // None marks a change that has no dedicated key and is resolved through the
                    // property name instead.
                    case PropertyKey.None:
                        return SetProperty(thisTarget, propertyName, newContent, oldContent);
                    // Returning false reports the key as unhandled by this applicator.
                    default:
						return false;
				}
			}

			return SetProperty(target, propertyName, newContent, oldContent);
		}
	}
}
