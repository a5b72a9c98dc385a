using System;
using System.Drawing;

using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fishbone;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
	[Serializable]
	public class FishboneDiagram : Diagram
	{
		protected FishboneDiagram()
		{
		}
		/// <summary>
		/// Reentrancy flag: layout moves elements, and those moves call PerformAutoLayout again.
		/// </summary>
		private bool performingAutoLayout;

		public override string TypeName
		{
			get { return "fishbone"; }
		}

		public override bool IsAutoLayoutSupported
		{
			get { return true; }
		}

		/// <summary>
		/// The line style of the diagram's edges, and whether each move lays the diagram out again.
		/// </summary>
		public LineStyle DefaultLineStyle { get; set; }

		public bool AutoLayoutEnabled { get; set; }

		public FishboneDiagram(IDiagramOwner owner)
			: base(owner)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
			// Both constructors must set the same defaults so new and identified diagrams behave
			// alike.
			this.DefaultLineStyle = LineStyle.Smooth;
			this.AutoLayoutEnabled = true;
		}

		public FishboneDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
			this.DefaultLineStyle = LineStyle.Smooth;
			this.AutoLayoutEnabled = true;
		}

		/// Called after the Diagram element is added when opening a new Diagram from within the Project Explorer.  
		/// 
		/// This is really a convenience so when the user creates a new Fishbone diagram they don't have to go through
		/// the trouble of creating an Effect and then an edge that ties a cause to the effect.
		/// 
		public override Command GetAdditionalCreationCommand()
		{
			Effect newEffect = new Effect(this.Project, this.Name);
			RectangleF effectBounds;

			// Without a size the effect sits at 400,0; otherwise it is centred in a canvas at
			// least 600 by 400, e.g. 1000 by 500 gives a 150 by 80 box at 425,210.
			if (Size == null)
				effectBounds = new RectangleF(400, 0, 150, 80);
			else
				effectBounds = new RectangleF((float)(Math.Max(this.Size.Width, 600) - 150) / 2, (float)(Math.Max(this.Size.Height, 400) - 80) / 2, 150, 80);

			IConcreteDiagramElement concreteEffect = newEffect.CreateDiagramElement(effectBounds);

			// The edge model points at the effect before its concrete element is made, so both
			// layers link to the same target.
			Edge partialEdge = new Edge(this.Project, this.Name) { ToItem = newEffect };
			ConcreteEdge concreteEdge = partialEdge.CreateDiagramElement() as ConcreteEdge;

			concreteEdge.ToItem = concreteEffect;
			// The cause line runs 200 units left of the effect and meets its left edge at
			// mid-height.
			concreteEdge.StartPoint = new PointF(effectBounds.X - 200, effectBounds.Y + effectBounds.Height / 2);
			concreteEdge.EndPoint = new PointF(effectBounds.X, effectBounds.Y + effectBounds.Height / 2);
			// Empty name so the starter cause line shows no label.
			concreteEdge.Name = "";

			// Both creations form one command, so undo removes the effect and its cause line
			// together.
			return new CombinedCommand("CreateDiagramElements",
				new CreateCommand(concreteEffect, this),
				new CreateCommand(concreteEdge, this)
				);
		}

		protected override Type GetDefaultRelationshipSystemType()
		{
			return typeof(Edge);
		}

		public override void PerformAutoLayout(IConcreteDiagramElement lastMovedElement)
		{
			//Autolayouts call this method.  Autolayouts move elements around.  When those elements
			//are moved, this method gets called.  Recursion is bad!!  So, this is a quick guard.
			if (this.performingAutoLayout)
				return;

			// Set before layout so moves made by the layout return at once; an exception during
			// layout leaves it set and blocks later layouts.
			this.performingAutoLayout = true;

			if (this.AutoLayoutEnabled)
			{
				// Layout uses straight lines even though the diagram default is smooth.
				FishboneLayoutMaker layoutMaker = new FishboneLayoutMaker(LineStyle.Straight);
				layoutMaker.ApplyLayout(this);
			}

			this.performingAutoLayout = false;

		}//end PerformAutoLayout

		public override ToolDefinition GetDefaultTool()
		{
			return FishboneToolCatalog.EffectTool;
		}
	}
}
