/*
 * Tags commands by what they act on: one public contract exposes a settable Project, and one
 * internal to the assembly exposes a settable Diagram.
 */
namespace ElleRen.Commands.CommandCategories {
    /// <summary>
    /// IProjectItemLifeCycleCommand
    /// </summary>
    public interface IProjectItemLifeCycleCommand {
        // Properties

        Projecting.Project Project {
            get;
            set;
        }
    }

    /// <summary>
    /// IDiagramItemLifeCycleCommand
    /// </summary>
    internal interface IDiagramItemLifeCycleCommand {
        // Properties

        Projecting.Diagram Diagram {
            get;
            set;
        }
    }
}
