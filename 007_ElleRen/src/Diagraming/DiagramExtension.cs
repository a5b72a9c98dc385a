/*
 * Extension methods that build a new diagram for an owner from a `DiagramType`, then apply
 * user-configured defaults from application settings. `CreateDiagram` chooses a constructor call
 * based on which kind of subtype is set. It then applies defaults, marks the diagram as added and
 * records the use in `DiagramCounter`. It returns null when the type has no main type or when
 * construction without a subtype fails.
 */
using GarreTix.Common.Geometry;
using ElleRen.Core;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using DiagramType = ElleRen.Core.Projecting.DiagramType;
using LengthUnit = ElleRen.Core.Projecting.LengthUnit;

namespace ElleRen.Diagraming
{
    public static class DiagramExtension
    {
        public static void SetDefaultProperties(this Diagram diagram)
        {
            // A dynamic size type keeps whatever size the diagram constructor set. Any other type
            // gets a fixed width and height from settings, with the unit looked up by its symbol.
            if (Properties.Settings.Default.DefaultDiagramSizeType != DiagramSizeType.Dynamic)
            {
                diagram.Size = new DiagramSize(
                    Properties.Settings.Default.DefaultDiagramWidth,
                    Properties.Settings.Default.DefaultDiagramHeight,
                    LengthUnit.GetBySymbol(Properties.Settings.Default.DefaultDiagramSizeUnit),
                    Properties.Settings.Default.DefaultDiagramSizeType);
            }

            diagram.BackgroundColor1 = Properties.Settings.Default.DefaultDiagramBackgroundColor1;
            diagram.BackgroundColor2 = Properties.Settings.Default.DefaultDiagramBackgroundColor2;
            diagram.BackgroundType = Properties.Settings.Default.DefaultDiagramBackgroundType;

            // Relies on `diagram.Project`, which must already be set from the owner given to the
            // constructor.
            diagram.Creator = diagram.Project.CurrentPerson;
            diagram.Meta.AuthorsString = ApplicationInfo.UserFullName;
        }

        public static Diagram? CreateDiagram(this IDiagramOwner owner, DiagramType diagramType)
        {
            // Returns before anything is counted, so an invalid type never reaches
            // `DiagramCounter`.
            if (diagramType.MainType == null)
                return null;

            Diagram? diagram = null;
            if (!diagramType.HasAnySubType())
            {
                // Only this path turns constructor failures into null; exceptions in the subtype
                // paths below propagate to the caller.
                try
                {
                    diagram = (Diagram?)Activator.CreateInstance(diagramType.MainType, owner)!;
                }
                catch
                {
                    return null;
                }
            }
            else if (diagramType.SubType != null)
            {
                // The subtype object is built from the owner's project, so here the owner must
                // also be `IProjectOwned` or the cast throws.
                var subsystem = Activator.CreateInstance(diagramType.SubType, ((IProjectOwned)owner).Project)!;
                diagram = (Diagram?)Activator.CreateInstance(diagramType.MainType, owner, subsystem)!;
            }
            else if (diagramType.CustomSubType != null)
            {
                // a custom diagram's second constructor argument is its id: the definition it follows is its sub-type
                diagram = (Diagram?)Activator.CreateInstance(diagramType.MainType, owner)!;
                ((ElleRen.Core.Diagrams.Custom.CustomDiagram)diagram).SubTypeID = diagramType.CustomSubType;
            }
            // Defaults, the added state and the usage count are applied only after a diagram was
            // built, so failed creations are not counted.
            diagram!.SetDefaultProperties();
            diagram.SetAddedState();
            DiagramCounter.Instance.AddDiagram(diagramType);
            return diagram;
        }
    }
}
