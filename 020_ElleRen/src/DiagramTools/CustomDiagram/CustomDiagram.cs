/*
 * Tools for user-defined diagram types, each driven by an ElementDefinition taken from
 * CustomToolParameters. The box, border box and labeled box tools build their own custom model
 * element. They copy the definition's stereotypes, tagged values, style and style class onto it,
 * then size the diagram element to the definition's default size at the origin. The derived tools
 * instead wrap a built-in tool obtained from the parameters' BaseTool, let it create the element,
 * and layer the same definition data on top; their type queries are forwarded to the wrapped tool.
 * The relationship tools also limit connections between custom elements to those the diagram
 * definition allows.
 */
namespace ElleRen.Core.Diagramming.Tools.CustomDiagram
{
    using ElleRen.Core.Diagramming.Canvas;
    using ElleRen.Core.CustomDiagramming;
    using ElleRen.Core.DiagramItems;
    using ElleRen.Core.DiagramItems.Concrete;
    using ElleRen.Core.DiagramItems.Custom;
    using ElleRen.Core.Projecting;
    using ElleRen.Core.Projecting.Styles;
    using ElleRen.Core.Diagramming.Tools.Base;
    using System;
    using System.Drawing;

    public class BorderBoxTool : EntityTool<ConcreteCustomBorderBox>
    {
        /// <summary>
        /// This field supplies every setting a created element receives: stereotypes, tagged
        /// values, style, style class and default size.
        /// </summary>
        private ElementDefinition definition;

        public ElementDefinition Definition
        {
            get { return definition; }
        }

        public BorderBoxTool(CanvasProcessor canvas, ToolDefinition toolDefinition, ToolParameters parameters)
            : base(canvas, toolDefinition, parameters)
        {
            // The as-cast with ?. leaves definition null instead of throwing when parameters is
            // not CustomToolParameters. After that, GetDefaultSize and CreateNewEntity throw
            // NullReferenceException.
            this.definition = (parameters as CustomToolParameters)?.Definition;
        }

        public override SizeF GetDefaultSize()
        {
            // The size reported here is the same size that CreateNewEntity uses for the new
            // element's rectangle.
            return definition.DefaultSize;
        }

        public override CreationResult<ConcreteCustomBorderBox> CreateNewEntity()
        {
            CustomBorderBox element = new CustomBorderBox(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(CustomBorderBox), null));
            // The element keeps a reference to the definition itself, in addition to receiving its
            // stereotypes, tagged values and styles below.
            element.Definition = definition;
            element.AddStereotypes(definition.Stereotypes);
            // Each tagged value is passed through Clone() before the element receives it. Select
            // is lazy, so the clones are made only as SetTaggedValues enumerates the sequence.
            element.SetTaggedValues(definition.TaggedValues.Select(x => x.Clone()));
            element.Style = definition.Style;
            element.StyleClass = definition.StyleClass;

            // Unlike the built-in tools, which start from RectangleF.Empty, this element starts at
            // (0, 0) with the definition's default size. For example, a 120x60 DefaultSize gives
            // the rectangle (0, 0, 120, 60).
            return new CreationResult<ConcreteCustomBorderBox>(element.CreateTypedDiagramElement(new RectangleF(new PointF(0.0F, 0.0F), definition.DefaultSize)));
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCustomBorderBox);
        }

        public override Type GetElementType()
        {
            return typeof(CustomBorderBox);
        }
    }

    /// <summary>
    /// Works the same way as the border box tool, but creates a CustomBox and its concrete box.
    /// </summary>
    public class BoxTool : EntityTool<ConcreteCustomBox>
    {
        private ElementDefinition definition;

        public ElementDefinition Definition
        {
            get { return definition; }
        }

        public BoxTool(CanvasProcessor canvas, ToolDefinition toolDefinition, ToolParameters parameters)
            : base(canvas, toolDefinition, parameters)
        {
            // The same null rule as the border box tool applies: a non-custom parameters object
            // leaves definition null.
            this.definition = (parameters as CustomToolParameters)?.Definition;
        }

        public override SizeF GetDefaultSize()
        {
            return definition.DefaultSize;
        }

        public override CreationResult<ConcreteCustomBox> CreateNewEntity()
        {
            CustomBox element = new CustomBox(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(CustomBox), null));
            element.Definition = definition;
            element.AddStereotypes(definition.Stereotypes);
            element.SetTaggedValues(definition.TaggedValues.Select(x => x.Clone()));
			element.Style = definition.Style;
			element.StyleClass = definition.StyleClass;

			// The box gets the same origin-and-default-size rectangle as the border box.
			return new CreationResult<ConcreteCustomBox>(element.CreateTypedDiagramElement(new RectangleF(new PointF(0.0F, 0.0F), definition.DefaultSize)));
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCustomBox);
        }

        public override Type GetElementType()
        {
            return typeof(CustomBox);
        }

    }

    /// <summary>
    /// Wraps a built-in entity tool: that tool creates the element as usual, and then the
    /// definition customizes it.
    /// </summary>
    public class DerivedEntityTool : EntityTool<IConcreteDiagramElement>
    {
        private ElementDefinition definition;
        /// <summary>
        /// The wrapped tool does the actual creation, and GetConcreteElementType and GetElementType
        /// are forwarded to it.
        /// </summary>
        private IEntityTool originalTool;

        public ElementDefinition Definition
        {
            get { return definition; }
        }

        /// <summary>
        /// The parameters carry the definition and the tool definition of the wrapped tool.
        /// </summary>
        public DerivedEntityTool(CanvasProcessor canvas, ToolDefinition toolDefinition, ToolParameters parameters)
            : base(canvas, toolDefinition, parameters)
        {
            this.definition = (parameters as CustomToolParameters)?.Definition;
            // BaseTool.Tool(canvas) builds the wrapped tool for this canvas. A missing BaseTool
            // leaves originalTool null, and a tool that is not an IEntityTool makes the cast throw
            // InvalidCastException.
            this.originalTool = (IEntityTool)(parameters as CustomToolParameters)?.BaseTool?.Tool(canvas);
        }

        public override SizeF GetDefaultSize()
        {
            return definition.DefaultSize;
        }

        public override CreationResult<IConcreteDiagramElement> CreateNewEntity()
        {
            // The wrapped tool's Canvas is overwritten with this tool's current Canvas before each
            // creation. The element it creates therefore uses the same canvas and project as this
            // tool, even if this tool's Canvas changed after construction.
            originalTool.Canvas = this.Canvas;
            IConcreteDiagramElement element = originalTool.CreateNewEntity().CreatedElement;
            IModelElement modelElem = element.ModelElement;
            // The definition's settings are applied after the wrapped tool has built the model
            // element. Style and StyleClass are assigned here, so they replace whatever the
            // wrapped tool set.
            modelElem.AddStereotypes(definition.Stereotypes);
            modelElem.SetTaggedValues(definition.TaggedValues.Select(x => x.Clone()));
            modelElem.Style = definition.Style;
            modelElem.StyleClass = definition.StyleClass;

            // The size comes from the definition and overrides the size from the wrapped tool; the
            // position is left as the wrapped tool created it.
            element.Size = definition.DefaultSize;

            return new CreationResult<IConcreteDiagramElement>(element);
        }

        public override Type GetConcreteElementType()
        {
            return originalTool.GetConcreteElementType();
        }

        public override Type GetElementType()
        {
            return originalTool.GetElementType();
        }
    }

    /// <summary>
    /// Relationship counterpart of DerivedEntityTool: a built-in relation tool creates the
    /// connector, and then the definition customizes it.
    /// </summary>
    public class DerivedRelationshipTool : RelationTool
    {
        private ElementDefinition definition;
        private RelationTool originalTool;

        public ElementDefinition Definition
        {
            get { return definition; }
        }

        /// <summary>
        /// The parameters carry the definition and the tool definition of the wrapped tool.
        /// </summary>
        public DerivedRelationshipTool(CanvasProcessor canvas, ToolDefinition toolDefinition, ToolParameters parameters)
            : this(canvas, toolDefinition, parameters, (parameters as CustomToolParameters)?.Definition,
                   (RelationTool)(parameters as CustomToolParameters)?.BaseTool?.Tool(canvas))
        {
        }

        /// <summary>
        /// The public constructor extracts the definition and the wrapped tool in its initializer
        /// arguments and passes them here. A BaseTool whose tool is not a RelationTool makes that
        /// cast throw InvalidCastException before this constructor body runs.
        /// </summary>
        private DerivedRelationshipTool(CanvasProcessor canvas, ToolDefinition toolDefinition, ToolParameters parameters, ElementDefinition definition, RelationTool originalTool)
            : base(canvas, toolDefinition, parameters)
        {
            this.definition = definition;
            this.originalTool = originalTool;
        }

        public override ConcreteRelation CreateRelationship()
        {
            originalTool.Canvas = this.Canvas;
            ConcreteRelation element = originalTool.CreateRelationship();
            // The cast assumes that the wrapped tool's relation has an IAbstractRelation model
            // element; otherwise it throws InvalidCastException.
            IAbstractRelation relation = (IAbstractRelation)element.ModelElement;
            relation.AddStereotypes(definition.Stereotypes);
            relation.SetTaggedValues(definition.TaggedValues.Select(x => x.Clone()));
            relation.Style = definition.Style;
            relation.StyleClass = definition.StyleClass;

            return element;
        }

        /// <summary>
        /// Only a pair of custom elements is checked against the diagram definition, and if either
        /// end is not custom the connection is allowed. For example, custom box A to custom box B
        /// asks HasConnection with A's definition, B's definition and this relation's definition.
        /// Custom box A to a plain element returns true.
        /// </summary>
        protected override bool CanBeItemsInRelation(IModelElement fromElement, IModelElement toElement)
        {
            if (fromElement is ICustomElement && toElement is ICustomElement)
            {
                ICustomElement fromCustomElement = (ICustomElement)fromElement;
                ICustomElement toCustomElement = (ICustomElement)toElement;

                return definition.DiagramDefinition.HasConnection(fromCustomElement.Definition, toCustomElement.Definition, definition);
            }

            return true;
        }

        public override Type GetConcreteElementType()
        {
            return originalTool.GetConcreteElementType();
        }

        public override Type GetElementType()
        {
            return originalTool.GetElementType();
        }

        /// <summary>
        /// Symmetry follows the wrapped relation tool, unlike RelationshipTool, which always
        /// returns false.
        /// </summary>
        public override bool IsSymmetric()
        {
            return originalTool.IsSymmetric();
        }
    }

    /// <summary>
    /// Works the same way as the box tool, but creates labeled boxes.
    /// </summary>
    public class LabeledBoxTool : EntityTool<ConcreteCustomLabeledBox>
    {
        private ElementDefinition definition;

        public ElementDefinition Definition
        {
            get { return definition; }
        }

        public LabeledBoxTool(CanvasProcessor canvas, ToolDefinition toolDefinition, ToolParameters parameters)
            : base(canvas, toolDefinition, parameters)
        {
            this.definition = (parameters as CustomToolParameters)?.Definition;
        }

        public override SizeF GetDefaultSize()
        {
            return definition.DefaultSize;
        }

        public override CreationResult<ConcreteCustomLabeledBox> CreateNewEntity()
        {
            CustomLabeledBox element = new CustomLabeledBox(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(CustomLabeledBox), null));
            element.Definition = definition;
            element.AddStereotypes(definition.Stereotypes);
            element.SetTaggedValues(definition.TaggedValues.Select(x => x.Clone()));
            element.Style = definition.Style;
            element.StyleClass = definition.StyleClass;

            // The labeled box also starts at the origin with the definition's default size.
            return new CreationResult<ConcreteCustomLabeledBox>(element.CreateTypedDiagramElement(new RectangleF(new PointF(0.0F, 0.0F), definition.DefaultSize)));
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCustomLabeledBox);
        }

        public override Type GetElementType()
        {
            return typeof(CustomLabeledBox);
        }

    }

    /// <summary>
    /// Creates custom relationships directly from the definition instead of through a wrapped tool.
    /// </summary>
    public class RelationshipTool : RelationTool
    {
        private ElementDefinition definition;

        public ElementDefinition Definition
        {
            get { return definition; }
        }

        public RelationshipTool(CanvasProcessor canvas, ToolDefinition toolDefinition, ToolParameters parameters)
            : base(canvas, toolDefinition, parameters)
        {
            this.definition = (parameters as CustomToolParameters)?.Definition;
        }

        public override ConcreteRelation CreateRelationship()
        {
            CustomRelationship element = new CustomRelationship(Canvas.Project, Canvas.Project.GetDefaultName(typeof(CustomRelationship), null))
            {
                // The definition is set in the object initializer, before the stereotypes, tagged
                // values and styles are applied.
                Definition = definition
            };
            element.AddStereotypes(definition.Stereotypes);
            element.SetTaggedValues(definition.TaggedValues.Select(x => x.Clone()));
            element.Style = definition.Style;
            element.StyleClass = definition.StyleClass;
            // The relation is created from an empty rectangle and then given its default size. The
            // cast assumes that CreateDiagramElement returns a ConcreteRelation.
            var diagramElement = (ConcreteRelation)element.CreateDiagramElement(RectangleF.Empty);
            diagramElement.SetDefaultSize();
			return diagramElement;

		}
	
		/// <summary>
		/// The same rule as DerivedRelationshipTool applies: two custom ends need a matching
		/// connection in the diagram definition, and any other pair is accepted.
		/// </summary>
		protected override bool CanBeItemsInRelation (IModelElement fromElement, IModelElement toElement)
		{
			if (fromElement is ICustomElement && toElement is ICustomElement)
			{
				ICustomElement fromCustomElement = (ICustomElement)fromElement;
				ICustomElement toCustomElement = (ICustomElement)toElement;

				return definition.DiagramDefinition.HasConnection (fromCustomElement.Definition, toCustomElement.Definition, definition);
			}

			return true;
		}

		public override Type GetConcreteElementType ()
		{
			return typeof (ConcreteCustomRelationship);
		}

		public override Type GetElementType ()
		{
			return typeof (CustomRelationship);
		}

	    /// <summary>
	    /// Always reports non-symmetric, whatever the definition holds.
	    /// </summary>
	    public override bool IsSymmetric()
	    {
	        return false;
	    }
	}
}
