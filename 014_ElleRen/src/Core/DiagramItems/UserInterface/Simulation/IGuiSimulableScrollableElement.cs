/*
 * Declares vertical and horizontal scroll state for a simulated element. Each axis has a settable
 * value and read-only minimum, maximum, small step and large step, all as integers.
 */
namespace ElleRen.Core.DiagramItems.UserInterface.Simulation
{
	public interface IGuiSimulableScrollableElement
	{
		int VerticalScrollValue { get; set; }

		int VerticalScrollMinimum { get;  }

		int VerticalScrollMaximum { get; }

		int VerticalScrollSmallStep { get; }

		int VerticalScrollLargeStep { get; }

		int HorizontalScrollValue { get; set; }

		int HorizontalScrollMinimum { get; }

		int HorizontalScrollMaximum { get; }

		int HorizontalScrollSmallStep { get; }

		int HorizontalScrollLargeStep { get; }
	}
}
