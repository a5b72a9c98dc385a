using ElleRen.Core.Diagrams.Presentation;

using System.Drawing;
using ElleRen.Resources.Properties;

namespace ElleRen.Forms.Presentation
{
    /// <summary>
    /// Describes one named transition effect with its preview image; constructing it adds it to the
    /// owner's list.
    /// </summary>
    public class TransitionEffectDefinition
    {
        /// <summary>
        /// Gets the owner of this definition.
        /// </summary>
        public TransitionEffectSet Owner { get; private set; }

        /// <summary>
        /// Gets the name of this definition.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the description of this transition effect.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; private set; }

        /// <summary>
        /// Gets the preview of this definition.
        /// </summary>
        public Image Preview { get; private set; }

        /// <summary>
        /// Gets the type of this definition.
        /// </summary>
        public TransitionEffectType EffectType { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransitionEffectDefinition"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="preview">The preview.</param>
        public TransitionEffectDefinition(TransitionEffectSet owner, string name, TransitionEffectType type, Image preview)
        {
            Owner = owner;
            // Registration happens in the constructor, so every definition ever built, including
            // duplicates, appears in the owner's Definitions in construction order.
            Owner.Register(this);
            Name = name;
            // Description is never assigned here, so it stays null for definitions built through
            // this constructor.
            Preview = preview;
            EffectType = type;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return Name;
        }
    }
}
