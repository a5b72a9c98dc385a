/*
 * Declares a simulated element's animation hooks: an initializer and an Animate step that returns
 * a bool.
 */
namespace ElleRen.Core.DiagramItems.UserInterface.Simulation
{
	public interface IGuiAnimatedElement
	{
		void InitializeAnimation(SimulationContext simulationContext);

		bool Animate(SimulationContext context);
	}
}
