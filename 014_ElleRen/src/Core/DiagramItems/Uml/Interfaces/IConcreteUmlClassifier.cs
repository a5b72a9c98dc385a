using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
    /// <summary>
    /// Defines the behaviors of a concrete UML classifier diagram element.
    /// </summary>
    public interface IConcreteUmlClassifier : IConcreteDiagramElement
    {
        /// <summary>
        /// Gets whether the template parameters are displayed.
        /// </summary>
        bool AreTemplateParametersDisplayed { get; }

        /// <summary>
        /// Gets or sets whether to show the template parameters.
        /// </summary>
        bool? ShowTemplateParameters { get; set; }
    }
}
