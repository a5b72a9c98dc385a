/*
 * Draws and edits a UML transition on a diagram: the relation line ends in an open arrowhead, and
 * a single label is built from the name, trigger events, guard and behavior. That same label
 * serves as the drawn text, the displayed name and the editable name field, while the base
 * relation text is left empty. Dropping an operation field creates a call event with a trigger.
 * Dropping a signal, or an element whose triggers carry a signal event, or a send-signal action,
 * creates a signal event with a trigger. Each drop runs one combined command that adds the new
 * event and trigger to the project and sets the trigger list on the transition. On creation, a
 * transition with no owner is given the state machine of its state machine diagram.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlTransition : ConcreteRelation<UmlTransition>
    {
        public override bool? OverridenShowName
        {
            // GetValueOrDefault turns a null ShowName into false, so this getter never returns
            // null despite its nullable type.
            get { return ShowName.GetValueOrDefault(); }
        }

        protected ConcreteUmlTransition() { }

        public ConcreteUmlTransition(UmlTransition item)
            : base(item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The resolved style supplies the cap pen and the CapSize factor that scales the
            // arrowhead.
            ItemStyle style = param.GetStyle(Style);

            // The selection is drawn first, then the line, then the arrowhead and texts over them.
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);

            // Draw Arrow
            Line endLine = GetEndLine();
            // Both wings are 20 * CapSize long, truncated to int, and rotated -25 and 25 from the
            // end line. For example, a CapSize of 1.26 gives 25.2, which becomes 25.
            var arrowPoint1 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), -25);
            var arrowPoint3 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), 25);

            // The polyline runs wing, tip, wing, which makes an open V at EndPoint rather than a
            // filled head.
            drawer.DrawLines(style.Border.RelationshipCapPen,
                             new List<PointF>(new[]
                                                  {
                                                      arrowPoint1,
                                                      EndPoint,
                                                      arrowPoint3
                                                  }));

            string text = GetTransitionText();

            // the transition's text holds its name already
            DrawRelationshipTexts(drawer, param, text, false);
        }

        /// <summary>
        /// Returns empty so the base relation text is not used; the label comes from
        /// GetTransitionText through DrawRelationshipTexts.
        /// </summary>
        public override string GetRelationText() { return ""; }

        /// <summary>
        /// Builds the label as the name line, then the event names, then "[guard] ", then
        /// "/behavior". For example, name T1, events evA and evB, guard x&gt;0 and behavior doIt
        /// give "T1", a line break, and then "evA, evB[x&gt;0] /doIt".
        /// </summary>
        private string GetTransitionText()
        {
            UmlTransition transition = ModelElement;
            // Without a model element there is nothing to describe, so the label is empty.
            if (transition == null)
            {
                return "";
            }

            var sb = new System.Text.StringBuilder();


            if (IsNameDisplayed)
            {
                sb.AppendLine(Name);
            }

            if (transition.Triggers.Count > 0)
            {
                foreach (UmlTrigger trigger in transition.Triggers)
                {
                    if (trigger != null)
                    {
                        // The name of the trigger's event is preferred. The trigger's own name is
                        // used when the event is null or has no name, and triggers with no usable
                        // name are skipped.
                        string eventName = ((INamedItem)trigger.Event)?.Name ?? trigger.Name;
                        if (!string.IsNullOrEmpty(eventName))
                        {
                            sb.Append(eventName);
                            sb.Append(", ");
                        }
                    }
                }
                // Each event name is followed by ", ", and these two characters are cut from the
                // end once the loop is done.
                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 2, 2);
                }
            }

            if (!string.IsNullOrEmpty(transition.Guard))
            {
                sb.Append('[');
                sb.Append(transition.Guard);
                sb.Append("] ");
            }

            // The name of a behavior element takes precedence over the free-text behavior
            // expression.
            string behavior = ((INamedItem)transition.Behavior)?.Name ?? transition.BehaviorExpression;
            if (!string.IsNullOrEmpty(behavior))
            {
                sb.Append('/');
                sb.Append(behavior);
            }

            return sb.ToString();
        }

        public override DiagramNavigableField GetField(IElementField field)
        {
            return base.GetField(field);
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            return base.GetFieldAtNormalized(location);
        }

        public override DiagramNavigableField GetNameField()
        {
            // The editable name field shows the full transition text as multi-line text inside the
            // rounded name bounds, using the name style's font.
            var result = DiagramNavigableField.GetMultiLineTextField(this, null, "TransitionText", GetTransitionText(), Rectangle.Round(NameBounds), Style.NameStyle.Font, true);
            result.ContextLabel = NameLabel;

            return result;
        }

        /// <summary>
        /// No transition-specific details are read from the XML element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override string GetDisplayedName()
        {
            // The displayed name is the full label, so triggers, guard and behavior show wherever
            // the name is asked for.
            return GetTransitionText();
        }

        public override bool CanBeElementDroppedToThisElement(IConcreteDiagramElement element,
                                                               string name = null,
                                                               bool insideContainerArea = false,
                                                               PointF position = new PointF())
        {
            // The name, container flag and position given here are ignored, and the check runs on
            // the underlying model element with defaults.
            return CanBeElementDroppedToThisElement(element.ModelElement, null, false, new PointF());
        }

        public override bool CanBeElementDroppedToThisElement(IModelElement element,
                                                              string name = null,
                                                              bool insideContainerArea = false,
                                                              PointF position = new PointF())
        {
            // Signals, elements with triggers and send-signal actions are accepted here, and any
            // other element goes to the base rule.
            if ((element is UmlSignal) || (element is IUmlElementWithTriggers) || (element is UmlSendSignalAction))
                return true;

            return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
        }

        public override DropElementResult DropElementToThisElement(IConcreteDiagramElement element,
                                                                   string name = null,
                                                                   bool insideContainerArea = false,
                                                                   PointF position = new PointF())
        {
            if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
            {
                // The model-level overload can still fall back to the base drop if no signal can
                // be resolved from the element.
                return DropElementToThisElement(element.ModelElement, name, insideContainerArea, position);
            }

            return base.DropElementToThisElement(element, name, insideContainerArea, position);
        }

        public override bool CanBeObjectDroppedToThisElement(object obj, ItemGrip overArea = null, string name = null)
        {
            if (obj is OperationField)
                return true;

            return base.CanBeObjectDroppedToThisElement(obj, overArea, name);
        }

        public override DropElementResult DropObjectToThisElement(object obj, ItemGrip overArea = null, string name = null)
        {
            // Dropping an operation field makes a call event that points to that operation, with a
            // trigger named after it.
            var field = obj as OperationField;
            if (field != null)
            {
                var triggers = new List<UmlTrigger>();

                UmlTrigger trigger = new UmlTrigger(Project, field.Name);
                UmlCallEvent ev = new UmlCallEvent(Project, field.Name);
                ev.Operation = field;
                trigger.Event = ev;
                triggers.Add(trigger);

                // The event and trigger are added to the project in the same combined command that
                // sets the triggers, so both run as one execution. The returned result wraps that
                // command.
                var cc = new GarreTix.Common.Commands.CombinedCommand("SetCallTrigger",
                                                                            new GarreTix.Common.Commands.Command[]{
                                                                                new ElleRen.Core.Commands.AddModelElementsCommand(Project, new IModelElement[] { ev, trigger }),
                                                                                new ElleRen.Core.Commands.PropertiesCommands.SetTriggersCommand(ModelElement, triggers)});
                Project.Execute(cc);

                return new DropElementResult(cc);
            }

            return base.DropObjectToThisElement(obj, overArea, name);
        }

        public override DropElementResult DropElementToThisElement(IModelElement element,
                                                                   string name = null,
                                                                   bool insideContainerArea = false,
                                                                   PointF position = new PointF())
        {
            // Only the name is passed to the check, so it runs with the default container flag and
            // position.
            if (CanBeElementDroppedToThisElement(element, name))
            {
                var signal = element as UmlSignal;
                if (signal == null)
                {
                    // For a non-signal element, the signal is taken from the first trigger whose
                    // event is a signal event. If there is none, it comes from the send-signal
                    // action's signal.
                    IUmlEvent uMLEvent = (element as IUmlElementWithTriggers)?.Triggers?.FirstOrDefault(x => x.Event is UmlSignalEvent)?.Event;
                    signal = (uMLEvent as UmlSignalEvent)?.Signal ?? (element as UmlSendSignalAction)?.Signal;
                }

                // If no signal was found, the drop goes to the base implementation.
                if (signal != null)
                {
                    var triggers = new List<UmlTrigger>();

                    // The trigger and the signal event are both named after the signal, and the
                    // event refers to the signal itself.
                    UmlTrigger trigger = new UmlTrigger(Project, signal.Name);
                    UmlSignalEvent ev = new UmlSignalEvent(Project, signal.Name);
                    ev.Signal = signal;
                    trigger.Event = ev;
                    triggers.Add(trigger);

                    var cc = new GarreTix.Common.Commands.CombinedCommand("SetSignalTrigger",
                                                                                new GarreTix.Common.Commands.Command[]{
                                                                                    new ElleRen.Core.Commands.AddModelElementsCommand(Project, new IModelElement[] { ev, trigger }),
                                                                                    new ElleRen.Core.Commands.PropertiesCommands.SetTriggersCommand(ModelElement, triggers)});
                    Project.Execute(cc);

                    return new DropElementResult(cc);
                }
            }

            return base.DropElementToThisElement(element, name, insideContainerArea, position);
        }

        public override bool IsDirected()
        {
            // A transition is always treated as directed from source to target.
            return true;
        }

        public override void OnCreated()
        {
            base.OnCreated();

            // if the owner is not set then set the owner to this diagram's state machine
            if (ModelElement != null && ModelElement.Owner == null)
            {
                // This only happens on a state machine diagram. On any other diagram the owner
                // stays null.
                var diagram = ParentDiagram as Core.Diagrams.UmlDiagrams.UmlStateMachineDiagram;
                if (diagram != null)
                {
                    ModelElement.Owner = diagram.StateMachineModel;
                }
            }
        }
    }
}
