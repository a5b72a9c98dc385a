/*
 * Picks a layout maker for the requested auto-layout type and returns the command that maker
 * builds for the given diagram, selection and target area. Callers can get null back and must
 * check for it before running the command.
 */
using System.Drawing;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
namespace ElleRen.Core.Layouts;

public class AutoLayoutCommands
{
	
	/// <summary>
	/// Returns null for None and for any enum value not matched below. Otherwise the result is
	/// whatever the chosen maker's GetLayoutCommand yields.
	/// </summary>
	public static Command GetCommand(AutoLayoutType layoutType, Diagram diagram, ISelectionController contextSelection, RectangleF targetArea)
	{
		LayoutMaker layoutMaker;
		
		switch (layoutType)
		{
			case AutoLayoutType.None:
				return null;
			case AutoLayoutType.RowLayout:
				layoutMaker = new RowLayoutMaker();
				break;
			case AutoLayoutType.ColumnLayout:
				layoutMaker = new ColumnLayoutMaker();
				break;
			case AutoLayoutType.CascadeLayout:
				layoutMaker = new CascadeLayoutMaker();
				break;
			case AutoLayoutType.SpiralLayout:
				layoutMaker = new SpiralLayoutMaker();
				break;
			case AutoLayoutType.ForceDirectedLayout:
				layoutMaker = new SpiralLayoutMaker();
				break;
			case AutoLayoutType.CircleLayout:
				layoutMaker = new CircleLayoutMaker();
				break;
			case AutoLayoutType.HorizontalFunnelLayout:
				layoutMaker = new HorizontalFunnelLayoutMaker();
				break;
			case AutoLayoutType.AroundCenterLayout:
				layoutMaker = new AroundCenterLayoutMaker();
				break;
			case AutoLayoutType.VerticalFunnelLayout:
				// This maker and the smart one below are built with LineStyle.Default, while the
				// other makers take no arguments.
				layoutMaker = new VerticalFunnelLayoutMaker(LineStyle.Default);
				break;
			case AutoLayoutType.SmartLayout:
				layoutMaker = new EnhancedSmartLayoutMaker(LineStyle.Default);
				break;
			default:
				return null;
		}
		// Every maker receives the same three inputs, so the layout type only decides which
		// arrangement strategy builds the command.
		return layoutMaker.GetLayoutCommand(diagram, contextSelection, targetArea);
	}
}
