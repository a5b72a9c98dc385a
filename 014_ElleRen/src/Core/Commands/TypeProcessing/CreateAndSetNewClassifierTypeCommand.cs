using System;
using System.Drawing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Commands.TypeProcessing
{
    /// <summary>
    /// The in-place editor's answer to an unknown type with a new classifier: the first run makes
    /// a classifier of the kind (class, enumeration, interface, data type) and the unknown name,
    /// adds it to the project, shows it on the diagram beside the edited element, and gives the
    /// field its type. Undo and redo go to those three steps.
    /// </summary>
    public class CreateAndSetNewClassifierTypeCommand : StepsCommand
    {
        private const int Spacing = 50;

        private readonly Diagram diagram;
        private readonly IConcreteDiagramElement parent;
        private readonly string name;
        private readonly Type classifierType;
        private readonly ICommonToolSettings toolSettings;

        public ITypedField Field
        {
            get { return (ITypedField)Parameter; }
        }

        public CreateAndSetNewClassifierTypeCommand(Diagram diagram, IConcreteDiagramElement parent, ITypedField field, string name, Type classifierType, ICommonToolSettings toolSettings)
            : base(field)
        {
            this.diagram = diagram;
            this.parent = parent;
            this.name = name;
            this.classifierType = classifierType;
            this.toolSettings = toolSettings;
        }

        protected override CombinedCommand BuildSteps()
        {
            IModelElement classifier = (IModelElement)Activator.CreateInstance(classifierType, diagram.Project, name);
            PointF location = new PointF(parent.Bounds.Right + Spacing, parent.Bounds.Top);
            return new CombinedCommand("CreateAndSetNewClassifierType",
                new AddModelElementsCommand(diagram.Project, new[] { classifier }),
                new AddConcreteElementToDiagramCommand(diagram, classifier, location, toolSettings),
                new ChangeFieldTypeCommand(parent.BaseElement, Field, new UmlType(classifier)));
        }
    }
}
