/*
 * Builds one undoable insertion command for the toolbar tool the user picked, placing the new
 * element relative to the current diagram and selection. BuildCommand needs a diagram and a
 * canvas, resolves the tool through GetChosenTool, stores it as the processor's last insert tool
 * and then hands off by tool type to a box, relationship or sequence builder. Each builder returns
 * null when it cannot produce a command. The relationship and box builders wrap model
 * registration, diagram creation and container changes in a CombinedCreateCommand, so they run and
 * undo as one step.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.MetaModel;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Tools.Uml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.ExpanderToolbar;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
    /// <summary>
    /// Subclasses change only where the tool comes from, by overriding GetChosenTool; all building
    /// logic stays here.
    /// </summary>
    public class InsertElementAction : CommandBuilderAction
    {
        public InsertElementAction(CommandContext context) : base(context)
        {
            
        }

        /// <summary>
        /// Returns null, meaning no command, when there is no diagram or canvas, no chosen tool, no
        /// meta-model element type for the tool, or a tool type other than Box, Relationship or
        /// Sequence.
        /// </summary>
        public override GarreTix.Common.Commands.Command BuildCommand()
        {
            if (Context.Diagram != null && Context.Processor?.Canvas != null)
            {
                
                var chosenTool = GetChosenTool();
                if (chosenTool != null)
                {
                    var elementType = MetaModel.MetaModel.Instance.GetElementTypeForDiagramElement(chosenTool.ForDiagramElementType);

                    
                    if (elementType != null)
                    {
                        // The tool is stored before the type check, so it is remembered even if
                        // the chosen builder later returns null; RepeatLastInsertElementAction
                        // reads it back from here.
                        Context.Processor.LastUsedToolForInsert = chosenTool;
                        // A non-null command argument at index 1 takes precedence over the
                        // selection, so a caller can insert relative to elements other than the
                        // selected ones.
                        List<ConcreteDiagramElementBase> contextElements = Context.Argument<List<ConcreteDiagramElementBase>>(1) ?? Context.GetSelectedElements().GetBases();
                        if (chosenTool.Type == ToolType.Box)
                        {
                            return BuildBoxElementCommand(chosenTool, contextElements);
                        }
                        else if (chosenTool.Type == ToolType.Relationship)
                        {
                            return BuildRelationshipCommand(chosenTool, contextElements);
                        }
                        else if (chosenTool.Type == ToolType.Sequence)
                        {
                            return BuildSequenceCommand(chosenTool, contextElements);
                        }
                    } 
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the tool from the toolbar button held as the processor's context object; returns
        /// null if that object is not a button or its tool is not a ToolDefinition.
        /// </summary>
        protected virtual ToolDefinition GetChosenTool()
        {
            return (Context.Processor.ContextObject as GarreTix.Controls.ExpanderToolbar.Button)?.Tool as ToolDefinition;
        }

        /// <summary>
        /// Needs a target element from the context selection and one of the three sequence message
        /// tools; the Send default is either replaced by the tool's own type or the method returns
        /// null.
        /// </summary>
        private GarreTix.Common.Commands.Command BuildSequenceCommand(ToolDefinition chosenTool, List<ConcreteDiagramElementBase> elements)
        {
            var targetElement = Context.Processor.ContextSelection.Element?.BaseElement;
            
            var tool = chosenTool.Tool(Context.Processor.Canvas);
            
            UmlSequenceActionType type = UmlSequenceActionType.Send;
            if (tool is SequenceActionTool messageTool)
                type = messageTool.Type;
            else if (tool is SequenceSelfMessageTool selfMessageTool)
                type = selfMessageTool.Type;
            else if (tool is SequenceRecursiveMessageTool recMessageTool)
                type = recMessageTool.Type;
            else
                return null;
            if(targetElement!=null)
            { 
                // If no context element differs from the target (only the target is selected, or
                // the list is empty), a self message is added on the target. Otherwise a single
                // message command is built over every context element's specification, including
                // the target if it is in the list.
                var fromElements = elements.Where(x => x != targetElement).ToList();
                if (targetElement!=null && fromElements.Count==0)
                {
                    return new AddSelfSequenceActionCommand(targetElement.Specification, Context.Diagram, Context.Processor.Canvas, type);
                }
                return new AddSequenceActionCommand(elements.GetSpecifications(), 
                    Context.Diagram, Context.Processor.Canvas, type);
            }
            return null;
        }

        /// <summary>
        /// Works in one of two modes, depending on whether the context selection has a target
        /// element: a single free-standing relation, or one relation from each source element to
        /// the target.
        /// </summary>
        private GarreTix.Common.Commands.Command BuildRelationshipCommand(ToolDefinition chosenTool, List<ConcreteDiagramElementBase> elements)
        {
            
            var targetElement = Context.Processor.ContextSelection.Element?.BaseElement;
           
            var tool = chosenTool.Tool(Context.Processor.Canvas);
            
            if (tool is RelationTool entityTool)
            {
               
                // With no target, one unconnected relation is drawn diagonally across a free
                // 150x150 area. For example, free bounds at (200,300) give a start of (200,300)
                // and an end of (350,450). Its visibility comes from the canvas's common tool
                // settings.
                if (targetElement == null)
                {
                  
                    CreationResult<ConcreteRelation> entityCreationResult = entityTool.CreateNewEntity();
                    ConcreteRelation createdElement = entityTool.CreateNewEntity().CreatedElement;
                    IAbstractRelation modelElement = createdElement.ModelElement as IAbstractRelation;
                    IReadOnlyList<IModelElement> modelElements = entityTool.CreateNewEntity().CreatedModelElements;

                    RectangleF defaultBounds = Context.Processor.Canvas.GetFreePosition(new Size(150, 150));

                    if(createdElement is ConcreteRelation e)
                    {
                        e.StartPoint = new PointF(defaultBounds.X, defaultBounds.Y);
                        e.EndPoint = new PointF(defaultBounds.Right, defaultBounds.Bottom);
                        return new CreateCommand(e, Context.Diagram, Context.Processor.Canvas.CommonToolSettings.DefaultElementProjectVisibility); 
                    }
                }
                else
                {
                    
                    // Every context element other than the target becomes a source pointing at the
                    // target. With A, B and target C selected, you get A→C and B→C. If nothing but
                    // the target is in context, the target becomes its own source and one self
                    // relation is made.
                    List<ConcreteDiagramElementBase> fromElements = elements.Where(x => x != targetElement).ToList();
                    if (targetElement != null && fromElements.Count==0)
                        fromElements.Add(targetElement);
                    Type elementType = chosenTool.Tool(Context.Processor.Canvas).GetElementType();
                    
                    List<ElleRen.Core.Commands.Command> cmds = new List<ElleRen.Core.Commands.Command>();
                    List<IConcreteDiagramElement> concreteElements = new List<IConcreteDiagramElement>();
                    List<IModelElement> modelElementsToAdd = new List<IModelElement>();
                    foreach (var fromElement in fromElements)
                    {
                        CreationResult<ConcreteRelation> entityCreationResult = entityTool.CreateNewEntity();
                        ConcreteRelation createdElement = entityCreationResult.CreatedElement;
                        IAbstractRelation modelElement = createdElement.ModelElement as IAbstractRelation;
                        IReadOnlyList<IModelElement> modelElements = entityCreationResult.CreatedModelElements;

                        // Both ends are set twice: on the model relation using ModelElement, and
                        // on the diagram relation using Specification, so the model and the
                        // drawing agree.
                        if (modelElement is IAbstractRelation relationElement && createdElement is ConcreteRelation rel)
                        {
                            relationElement.FromItem = fromElement.ModelElement;
                            relationElement.ToItem = targetElement.ModelElement;
                            rel.FromItem = fromElement.Specification;
                            rel.ToItem = targetElement.Specification;
                            if (targetElement == fromElement)
                            {
                                // When both ends are the same element, the relation's route has to
                                // be calculated as a self loop.
                                rel.CalculateSelfRelation();

                            }

                            concreteElements.Add(rel);
                            modelElementsToAdd.Add(relationElement);
                            modelElementsToAdd.AddRange(modelElements);
                        }
                    }
                    // Model elements are registered before any diagram element is created, so the
                    // diagram elements refer to model items that already exist when the combined
                    // command runs.
                    cmds.Add(new AddModelElementsCommand(Context.Project, modelElementsToAdd));
                    foreach (var diagramElement in concreteElements)
                    {
                        cmds.Add(new ElleRen.Core.Commands.CreateCommand(diagramElement, Context.Diagram, global::ElleRen.Properties.Settings.Default.DefaultElementProjectVisibility));
                    }
                    // Every created relation is reported as created, and the first becomes the
                    // primary one; if no relation was built, the list is empty and the primary is
                    // null.
                    return new CombinedCreateCommand("InsertElement", cmds, concreteElements, concreteElements.FirstOrDefault());

                }
            }

            return null;
        }

        /// <summary>
        /// Places the new box in one of three ways: inside a single selected container, next to an
        /// anchor element, or wrapped around the context elements.
        /// </summary>
        private GarreTix.Common.Commands.Command BuildBoxElementCommand(ToolDefinition chosenTool, List<ConcreteDiagramElementBase> contextElements)
        {
            IConcreteDiagramElement insertedDiagramElement;
            RectangleF totalBounds;
            // Group bounds grown by 10 on each side leave a margin around the context elements;
            // only the wrapping case uses them, and with no context they default to 100x100 at the
            // origin.
            if (contextElements.Count > 0)
            {
                totalBounds = ElementGroup.GetGroupBounds(contextElements);
                totalBounds = GarreTix.Common.Drawing.DrawingUtils.InflateRectangle(totalBounds, 10);
            }
            else
            {
                totalBounds = new RectangleF(0, 0, 100, 100);
            }
            
            var tool = chosenTool.Tool(Context.Processor.Canvas);
            Type elementType = tool.GetElementType();
         
            if (tool is IEntityTool entityTool)
            {
                
                var entityCreationResult = entityTool.CreateNewEntity();
                insertedDiagramElement = entityTool.CreateNewEntity().CreatedElement;
                var modelElement = insertedDiagramElement.ModelElement;
                var modelElements = entityTool.CreateNewEntity().CreatedModelElements;

                // Picks out the context elements that can go inside the new element; those are
                // later moved into it.
                bool isAnyContainer = contextElements.Any(x => x.IsContainerAllowed(insertedDiagramElement));

                List<ElleRen.Core.Commands.Command> cmds = new List<ElleRen.Core.Commands.Command>();

                // Exactly one selected container: a free spot of the element's default size is
                // searched within the container's bounds, with the container's own specification
                // passed in the set argument.
                if (contextElements.Count == 1 && contextElements[0].IsContainer)
                {
                    var tb = contextElements[0].Bounds;
                    insertedDiagramElement.Bounds = Context.Processor.Canvas.GetFreePosition(
                        insertedDiagramElement.GetDefaultBounds().Size, tb,null,
                        new HashSet<IConcreteDiagramElement>()
                        {
                            contextElements[0].Specification
                        });
                }
                else if (!(contextElements.Count > 1 || isAnyContainer) || contextElements.Count == 0)
                {
                    // Reached with no context elements, or with exactly one that cannot be
                    // wrapped. The anchor is that element, or else the most recently created
                    // element in the diagram.
                    var elm = contextElements.FirstOrDefault()?.Specification;
                    
                    if (elm == null)
                    {
                        elm = Context.Processor.Canvas.Diagram.AllElements.OrderByDescending(x => x.CreationDate)
                            .FirstOrDefault();
                    }
                    if(elm!=null)
                    {
                        // The position hint is 50 units right of the anchor and centred on it
                        // vertically. For example, anchor Top 100 and Height 80 with a new element
                        // of Height 40 gives y = 100 + (80 - 40) / 2 = 120.
                        insertedDiagramElement.Bounds = Context.Processor.Canvas.GetFreePosition(
                            insertedDiagramElement.GetDefaultBounds().Size,null,
                            new PointF(elm.Bounds.Right + 50, elm.Bounds.Top + (elm.Bounds.Height - insertedDiagramElement.Height) / 2));
                    }
                    else
                    {
                        // An empty diagram has no anchor, so any free position of the default size
                        // is used.
                        insertedDiagramElement.Bounds  = Context.Processor.Canvas.GetFreePosition(insertedDiagramElement.GetDefaultBounds().Size);

                    }
                }
                else
                {
                    // Wrapping case: measures the gap between the element's bounds and its nesting
                    // area on each side, then grows the group bounds by those gaps so the children
                    // land inside the nesting area. For example, bounds (0,0,100,100) with a
                    // nesting area starting at y=20 give a top gap of 20 and zero elsewhere.
                    var boundsBeforeChange = insertedDiagramElement.GetContainerNestingArea();
                    float childLocationLeftBeforeChange = boundsBeforeChange.X - insertedDiagramElement.Bounds.X;
                    float childLocationTopBeforeChange = boundsBeforeChange.Y - insertedDiagramElement.Bounds.Y;
                    float childLocationRightBeforeChange = insertedDiagramElement.Bounds.Right - boundsBeforeChange.Right;
                    float childLocationBottomBeforeChange = insertedDiagramElement.Bounds.Bottom - boundsBeforeChange.Bottom;


                    insertedDiagramElement.Bounds = GarreTix.Common.Drawing.DrawingUtils.InflateRectangle(totalBounds, childLocationTopBeforeChange, childLocationRightBeforeChange
                        , childLocationBottomBeforeChange, childLocationLeftBeforeChange);

                }



                // Model elements are registered only when the tool produced some.
                if (modelElements.Count>0)
                {
                    cmds.Add(new AddModelElementsCommand(Context.Project, modelElements));
                    // A Repository visibility setting moves the new model elements into the
                    // context folder, and a Database setting moves them to the diagram. Both need
                    // a non-null context folder; otherwise they stay where AddModelElementsCommand
                    // put them.
                    if(Context.ContextFolder!=null && global::ElleRen.Properties.Settings.Default.DefaultElementProjectVisibility == ElementProjectVisibility.Repository)
                        cmds.Add(new MoveElementsToRepositoryCommand(Context.ContextFolder, modelElements));
                    else if (Context.ContextFolder != null && global::ElleRen.Properties.Settings.Default.DefaultElementProjectVisibility == ElementProjectVisibility.Database)
                        cmds.Add(new MoveElementsToRepositoryCommand(Context.Diagram, modelElements));
                }
                cmds.Add(new CreateCommand(insertedDiagramElement, Context.Diagram, global::ElleRen.Properties.Settings.Default.DefaultElementProjectVisibility));
                // Container links are added last, after the element exists in the diagram. A
                // single container receives the new element, while in the wrapping case the new
                // element receives the allowed context elements.
                if (contextElements.Count == 1 && contextElements[0].IsContainer)
                {
                    cmds.Add(new AddToContainerCommand(new List<IConcreteDiagramElement> { insertedDiagramElement }, contextElements[0].Specification, false));
                }
                else if (isAnyContainer)
                {
                    cmds.Add(new AddToContainerCommand(contextElements.Where(x => x.IsContainerAllowed(insertedDiagramElement)).Select(x => x.Specification).ToList(), insertedDiagramElement, true));
                }
                return new CombinedCreateCommand("InsertElement", cmds, insertedDiagramElement);
            }
            return null; 
        }
    }
}
