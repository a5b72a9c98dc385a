using System;

namespace ElleRen.Types
{
    /// <summary>
    /// Represent a visibility type in UML design.
    /// </summary>
    [Serializable]
    public class VisibilityType
    {
        /// <summary>
        /// Gets or sets the name of this visibility type.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the symbol of this visibility type.
        /// </summary>
        /// <value>The symbol.</value>
        public string Symbol { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisibilityType"/> class with specified parameters.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="symbol">Symbol.</param>
        public VisibilityType(string name, string symbol)
        {
            Name = name;
            Symbol = symbol;

            // Every new instance registers itself with VisibilityTypes, the list Parse searches,
            // so constructing one has that side effect.
            VisibilityTypes.AddNewType(this);
        }

        /// <summary>
        /// Returns the name of this visibility type.
        /// </summary>
        /// <returns>
        /// The name of this visibility type.
        /// </returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Converts the specified string to equivalent <see cref="VisibilityType"/> type.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <returns></returns>
        public static VisibilityType Parse(string text)
        {
            VisibilityType[] visibilities = VisibilityTypes.GetVisibilityTypes();
            foreach (VisibilityType visibility in visibilities)
            {
                // Matches symbol or name exactly and case-sensitively; the first match in the
                // returned array wins.
                if (visibility.Symbol == text || visibility.Name == text)
                {
                    return visibility;
                }
            }
            // Text that matches nothing yields Private instead of an error.
            return VisibilityTypes.Private;
        }
    }
}
