/*
 * Creates a chart legend for an element as an undoable command and places it in the first empty
 * spot below that element.
 */
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.Projecting;


namespace ElleRen.Core.Commands;


public class AddChartLegendCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
{
	public IConcreteDiagramElement Element { get { return element; } }
	
	private IConcreteDiagramElement element;

	public AddChartLegendCommand(IConcreteDiagramElement element, Diagram diagram, IElementEditor diagramControl) :
		base(diagram, diagramControl)
	{
		this.element = element;
	}

	protected override IConcreteDiagramElement SpecificExecute()
	{
		var chartLegend = (new ChartLegend(Diagram.Project, "")).CreateTypedDiagramElement(RectangleF.Empty);
		var chartLegendName = Diagram.Project.GetDefaultName(chartLegend.ModelElement);
		chartLegend.Name = chartLegendName;
		// The `as` cast leaves Model null when the element's model element is not an
		// IDataSummaryElement.
		chartLegend.ModelElement.Model = Element.ModelElement as IDataSummaryElement;
        var rect = new RectangleF();
		var offsetX = 0;
		var offsetY = 100;
		// Tries rectangles 100 units below the element's bottom edge, shifting sideways by offsets
		// 0, 10, -20, 30, -40 and so on. Each try goes to alternate sides and reaches 10 further.
		// The loop stops at the first rectangle the diagram reports as empty space.
		do
		{
			rect = new RectangleF(Element.Bounds.X + offsetX - (Element.Bounds.Width - chartLegend.Bounds.Width) / 2,
								  Element.Bounds.Bottom + offsetY, chartLegend.Bounds.Width, chartLegend.Bounds.Height);
			if (offsetX > 0)
			{
				offsetX = -offsetX - 10;
			}
			else
			{
				offsetX = -offsetX + 10;
			}

		} while (Diagram.IsEmptySpace(rect) == false);
		chartLegend.Bounds = rect;
		AddCreatedElement(chartLegend);
		return chartLegend;
	}
}
