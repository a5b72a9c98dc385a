/*
 * Tools that place UML elements on a diagram. Most derive from EntityTool and only supply
 * CreateNewEntity plus the model and concrete type pair. Several also call SetDefaultSize, and
 * ConditionalNodeTool nests three stacked regions inside its node. CommunicationMessageTool
 * handles the mouse itself: a press creates a message through a CreateCommand, dragging moves its
 * end point, and release keeps it only when both ends sit on accepted items, otherwise undoing the
 * creation. ContainmentTool and ControlFlowTool only build a relation with an optional stereotype
 * and leave the rest to their base tools.
 */
using System;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Structurizer;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.StateBehaviors;
using ElleRen.Core.DiagramItems.Concurrency;
using ElleRen.Core.ObjectFlow;
using System.Windows.Forms;


namespace ElleRen.DiagramTools.UmlTools
{
    public class AcceptTimeEventActionTool : EntityTool
    {
        public AcceptTimeEventActionTool(SimDiagramControl control): base(control) { }
        public override ConcreteEntity CreateNewEntity() { 
            // This passes null as the second argument to GetDefaultName, where the UI tools pass
            // an empty string. No SetDefaultSize call follows, unlike the action tool below.
            return (ConcreteEntity)new UmlAcceptTimeEventAction(Control.Project, Control.Project.GetDefaultName(typeof(UmlAcceptTimeEventAction), null)).
                GetConcreteItem(System.Drawing.RectangleF.Empty);
        }
        
        public override Type GetElementType() { return typeof(UmlAcceptTimeEventAction); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlAcceptTimeEventAction); }
    }

    class ActionTool : EntityTool
    {
        public ActionTool(SimDiagramControl control): base(control) { }

        public override ConcreteEntity CreateNewEntity() {
            // The action is created from RectangleF.Empty, so SetDefaultSize is called before it
            // is returned to give it its default size.
            var action = (ConcreteEntity)new UmlAction(Control.Project, Control.Project.GetDefaultName(typeof(UmlAction), null)).
                GetConcreteItem(System.Drawing.RectangleF.Empty);
                action.SetDefaultSize();
            return action;
        }

        public override Type GetElementType() { return typeof(UmlAction); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlAction); }
    }

    class ActivityFinalNodeTool : EntityTool
    {
        public ActivityFinalNodeTool(SimDiagramControl control) : base(control) { }
        
        public override ConcreteEntity CreateNewEntity() {
            return (ConcreteEntity)new UmlActivityFinalNode(Control.Project, Control.Project.GetDefaultName(typeof(UmlActivityFinalNode), null)).
                GetConcreteItem(System.Drawing.RectangleF.Empty);
        }
        
        public override Type GetElementType() { return typeof(UmlActivityFinalNode); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlActivityFinalNode); }
    }
    
    public class ActivityParameterNodeTool : EntityTool
    {
        public ActivityParameterNodeTool(SimDiagramControl control): base(control) { }
        /// <summary>
        /// The stereotype kept here feeds both the default name and the node's stereotype list in
        /// CreateNewEntity.
        /// </summary>
        public ActivityParameterNodeTool(SimDiagramControl control, string stereotype): base(control) {
            this.stereotype = stereotype;
        }

        public override ConcreteEntity CreateNewEntity() {
            // The stored stereotype is passed to GetDefaultName, so the suggested name may differ
            // by stereotype. The plain constructor leaves it unset.
            var activityParameterNode = (ConcreteEntity)new UmlActivityParameterNode(Control.Project,
                                         Control.Project.GetDefaultName(typeof(UmlActivityParameterNode), stereotype)).
                                                GetConcreteItem(System.Drawing.RectangleF.Empty);
                // Only a non-empty stereotype is added, so a tool built without one yields a node
                // with no stereotype from this step.
                if (!string.IsNullOrEmpty(stereotype))
                {
                    activityParameterNode.Stereotypes.Add(this.Stereotype);
                }
                activityParameterNode.SetDefaultSize();                                   
                return activityParameterNode;
        }

        public override Type GetElementType() { return typeof(UmlActivityParameterNode); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlActivityParameterNode); }
    }
    
    public class BoundaryTool : EntityTool
    {
        public BoundaryTool(SimDiagramControl control): base(control) { }

        public override ConcreteEntity CreateNewEntity() {
            var boundary = (ConcreteEntity)new UmlBoundary(Control.Project, Control.Project.GetDefaultName(typeof(UmlBoundary), null)).
                GetConcreteItem(RectangleF.Empty);
                boundary.SetDefaultSize();
                
                return boundary;
        }

        public override Type GetElementType() { return typeof(UmlBoundary); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlBoundary); }
    }

    class CallBehaviorActionTool : EntityTool
    {
        public CallBehaviorActionTool(SimDiagramControl control): base(control) { }

        public override ConcreteEntity CreateNewEntity() {
            var callBehaviorAction = (ConcreteEntity)new UmlCallBehaviorAction(Control.Project, Control.Project.GetDefaultName(typeof(UmlCallBehaviorAction), null)).
                GetConcreteItem(System.Drawing.RectangleF.Empty);

            callBehaviorAction.SetDefaultSize();
                
            return callBehaviorAction;
        }

        public override Type GetElementType() { return typeof(UmlCallBehaviorAction); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlCallBehaviorAction); }
    }

    public class CommunicationLifelineTool : EntityTool
    {
        public CommunicationLifelineTool(SimDiagramControl control): base(control) { }

        public override ConcreteEntity CreateNewEntity() {
            // The lifeline gets an empty string rather than null as the second argument to
            // GetDefaultName, and it is not given a default size.
            var lifeline = (ConcreteEntity)new UmlCommunicationLifeline(Control.Project, Control.Project.GetDefaultName(typeof(UmlCommunicationLifeline), "")).
                GetConcreteItem(System.Drawing.RectangleF.Empty);
            return lifeline;

        }

        public override Type GetElementType() { return typeof(UmlCommunicationLifeline); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlCommunicationLifeline); }
    }

    public class CommunicationMessageTool : Tool
    {
        /// <summary>
        /// The stereotype goes to the base constructor and is also kept, so CreateRelationship can
        /// add a non-empty Stereotype to each new message.
        /// </summary>
        public CommunicationMessageTool(SimDiagramControl control, string stereotype): base(control, stereotype)
        {
            AllowTemporaryTools= false;
            this.stereotype = stereotype;
        }
        public CommunicationMessageTool(SimDiagramControl control): this(control, null) { }

        /// <summary>
        /// A message is created and executed on every press, even over empty canvas. That lets
        /// MouseUp rely on a single Undo to discard it when either end is missing.
        /// </summary>
        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            base.MouseDown(e);
            ConcreteRelation rel = CreateRelationship();

            if (e.OverItem != null)
            {
                
                // Only entities, communication lifelines and concurrency items can be a message
                // source. Anything else, or no item at all, leaves FromItem null, and MouseUp then
                // discards the message.
                if (e.OverItem.ModelElement is UmlEntity ||
                    e.OverItem.ModelElement is UmlCommunicationLifeline || 
                    e.OverItem.ModelElement is IConcurrencyItem)
                    rel.FromItem = e.OverItem;
                else rel.FromItem = null;
            }
            else rel.FromItem = null;

            rel.StartPoint = startPosition;
            
            // Creating through Execute records the message in the project's command history, which
            // is what MouseUp's Undo reverses. The visibility comes from application settings.
            Control.Diagram.Model.Project.Execute(new CreateCommand(rel, Control.Diagram,
                ElleRen.Properties.Settings.Default.DefaultElementProjectVisibility));

            // ActiveItem marks the message being dragged; MouseMove and MouseUp read it back and
            // cast it to ConcreteRelation.
            Control.ActiveItem = rel;

        }

        public override void MouseMove(EnhancedMouseEventArgs e)
        {
            base.MouseMove(e);
            // This does nothing when no message is active, for example after MouseUp has cleared
            // ActiveItem.
            if (Control.ActiveItem != null)
            {
                ConcreteRelation rel = (ConcreteRelation) Control.ActiveItem;
                // The area is invalidated before and after moving the end point, each time with a
                // 20-unit margin, so both the old and the new line are repainted. Dragging the end
                // from (10,10) to (50,40) repaints around both positions.
                Control.InvalidateRealPos(Rectangle.Round(rel.Bounds), 20);
                rel.EndPoint = endPosition;
                Control.InvalidateRealPos(Rectangle.Round(rel.Bounds), 20);
            }
        }

        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            base.MouseUp(e);
            // Here 'activeItem' is 'relation'.
            ConcreteRelation rel = (ConcreteRelation) Control.ActiveItem;
            if (rel != null)
            {
                if (e.OverItem != null)
                {
                    // The target accepts the same kinds as the source. A drop elsewhere leaves
                    // ToItem unset, so the check below fails.
                    if (e.OverItem.ModelElement is UmlEntity ||
                        e.OverItem.ModelElement is UmlCommunicationLifeline ||
                        e.OverItem.ModelElement is IConcurrencyItem)
                        rel.ToItem = e.OverItem;
                }

                // With both ends attached, the end point is set and both ends are recomputed onto
                // the items' perimeters before the message is selected. Otherwise Undo reverses
                // the most recent executed command, which is expected to be the CreateCommand
                // issued on the press.
                if (rel.FromItem != null && rel.ToItem != null)
                {
                    rel.EndPoint = endPosition;
                    rel.CalculatePerimeterStartPosition(false);
                    rel.CalculatePerimeterEndPosition(false);
                    Control.Selection.Element = Control.ActiveItem;

                }
                else Control.Project.ExecutedCommands.Undo();
            }
            // This is cleared in both cases so that later mouse moves no longer drag this message.
            Control.ActiveItem = null;

        }

        /// <summary>
        /// Messages get an empty name instead of a project default name. The stereotype is added
        /// before the concrete item is built from empty bounds.
        /// </summary>
        protected ConcreteRelation CreateRelationship()
        {
            var rel = new UmlCommunicationMessage(Control.Project, "");
            if(!String.IsNullOrEmpty(Stereotype))
            {
                rel.Stereotypes.Add(Stereotype);
            }
            var relation = (ConcreteRelation)rel.GetConcreteItem(System.Drawing.RectangleF.Empty); 
            return relation;
        }


        public override Type GetElementType() { return typeof(UmlCommunicationMessage); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlCommunicationMessage); }
    }

    public class ConditionalNodeTool : EntityTool
    {
        public ConditionalNodeTool(SimDiagramControl control): base(control) { }

        public override ConcreteEntity CreateNewEntity() {
            // The hard cast requires GetConcreteItem to return a ConcreteUmlConditionalNode for
            // this model class.
            ConcreteUmlConditionalNode conditionalNode = (ConcreteUmlConditionalNode)new UmlConditionalNode(Control.Project, Control.Project.GetDefaultName(typeof(UmlConditionalNode), null)).
                GetConcreteItem(System.Drawing.RectangleF.Empty);

            // The node's bounds are split into three equal horizontal bands, if, then and else,
            // each spanning the full width. For bounds (0,0,120,90), the bands start at y 0, 30
            // and 60, each 30 high. If the bounds are empty, all three regions are zero-sized.
            RectangleF bounds = conditionalNode.Bounds;
            conditionalNode.AddNestedItem(CreateActivityRegion("if", new RectangleF(bounds.X, bounds.Y,
                                                                                    bounds.Width, 
                                                                                    bounds.Height/3)));
            
            conditionalNode.AddNestedItem(CreateActivityRegion("then", new RectangleF(bounds.X, bounds.Y 
                                                                                       + bounds.Height/3,
                                                                                       bounds.Width, 
                                                                                       bounds.Height/3)));
            
            conditionalNode.AddNestedItem(CreateActivityRegion("else", new RectangleF(bounds.X, bounds.Y 
                                                                                       + (bounds.Height/3)*2,
                                                                                       bounds.Width, 
                                                                                       bounds.Height/3)));
                
            return conditionalNode;
        }

        /// <summary>
        /// Regions use the given name as their label rather than a default name. The as cast yields
        /// null if the concrete item is not a ConcreteUmlActivityRegion.
        /// </summary>
        ConcreteUmlActivityRegion CreateActivityRegion(string name, RectangleF bounds)
        {
            return (new UmlActivityRegion(Control.Project, name)).GetConcreteItem(bounds) as ConcreteUmlActivityRegion;
        }

        public override Type GetConcreteElementType() { return typeof(ConcreteUmlConditionalNode); }
        public override Type GetElementType() { return typeof(UmlConditionalNode); }
    }

    class ConnectorTool: EntityTool
    {
        public ConnectorTool(SimDiagramControl control): base(control) { }

        public override ConcreteEntity CreateNewEntity() {
            var connector = (ConcreteEntity)new UmlConnector(Control.Project, Control.Project.GetDefaultName(typeof(UmlConnector), null)).
                    GetConcreteItem(System.Drawing.RectangleF.Empty);
                connector.SetDefaultSize();
                
                return connector;
        }

        public override Type GetElementType() { return typeof(UmlConnector); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlConnector); }
    }

    public class ContainmentTool : RelationTool
    {
        public ContainmentTool(SimDiagramControl control): base(control) { }

        public override ConcreteRelation CreateRelationship()
        {
            // The relation is named with an empty string, and a stereotype is added only when
            // non-empty.
            var rel = new UmlContainment(Control.Project, "");
            if (!String.IsNullOrEmpty(Stereotype))
            {
                rel.Stereotypes.Add(Stereotype);
            }
            var relation = (ConcreteRelation)rel.GetConcreteItem(System.Drawing.RectangleF.Empty);
            return relation;
        }

        /// <summary>
        /// Containment reports itself as not symmetric, unlike whatever RelationTool returns by
        /// default for other relations.
        /// </summary>
        public override bool IsSymmetric() { return false; }
        public override Type GetElementType() { return typeof(UmlContainment); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlContainment); }
    }

    public class ControlFlowTool : AssociationTool
    {
        /// <summary>
        /// The ControlFlow relation type is handed to the AssociationTool base, while
        /// CreateRelationship below still builds the concrete control-flow object itself.
        /// </summary>
        public ControlFlowTool(SimDiagramControl control): 
                base(control, UmlRelationType.ControlFlow) { }

        /// <summary>
        /// The override makes each drawn edge a UmlControlFlow instead of the base association,
        /// with the tool's stereotype added when non-empty.
        /// </summary>
        public override ConcreteRelation CreateRelationship()
        {
            var rel = new UmlControlFlow(Control.Project, "");
            if (!String.IsNullOrEmpty(Stereotype))
            {
                rel.Stereotypes.Add(Stereotype);
            }
            var relation = (ConcreteRelation)rel.GetConcreteItem(System.Drawing.RectangleF.Empty);
            return relation;
        }

        public override Type GetElementType() { return typeof(UmlControlFlow); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlControlFlow); }
    }

    public class ControlTool : EntityTool
    {
        public ControlTool(SimDiagramControl control): base(control) { }

        public override ConcreteEntity CreateNewEntity() {
            // The lowercase local is separate from the Control property used to reach the project.
            // The new control element gets its default size before it is returned.
            var control = (ConcreteEntity)new UmlControl(Control.Project, Control.Project.GetDefaultName(typeof(UmlControl), null)).
                    GetConcreteItem(System.Drawing.RectangleF.Empty);
                control.SetDefaultSize();
                
                return control;
        }

        public override Type GetElementType() { return typeof(UmlControl); }
        public override Type GetConcreteElementType() { return typeof(ConcreteUmlControl); }
    }
}
