/*
 * Handles drops onto the diagram canvas. The screen drop point is converted to diagram
 * coordinates, and the payload kind (file, toolbox button, project tree item or items, elements
 * from another diagram, shape, design pattern, field, plain or formatted text) chooses a handler
 * that builds a project command. For text, the element under the cursor decides the result: list
 * boxes, grids, UML classes, ERD entities and enumerations receive lines, columns or members, and
 * longer texts become comments or text items. Short text over empty canvas opens a menu of element
 * types. The drop point is kept in dropLocation because the menu's click handler runs later and
 * places the new element there. After a drop, auto-routed paths around the selection are
 * recomputed and drag feedback, auto-scrolling and snap lines are cleared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Controls.StyledPanel;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.DiagramControl;
using ElleRen.Patterns.DesignPatterns;
using ElleRen.Types;
using ElleRen.Core.Commands.SysML2;
using AddEnumerationItemCommand = ElleRen.Core.Commands.ContextCommands.AddEnumerationItemCommand;
using ElleRen.Core.DiagramItems.UmlObjects;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;

namespace ElleRen;

public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable, IZoomable, IClipboardEditor, IContextEditor, IDiagramEditor
{
    private void Canvas_DragDrop(object? sender, DragEventArgs e)
    {
        // When drag and drop is disabled the drop is ignored completely, so none of the cleanup at
        // the end of the method runs either.
        if (!allowedDragAndDrop)
            return;

        ConfirmEditing(false, false);
        // DragEventArgs carries screen coordinates; they are first made relative to the canvas,
        // and GetRealLocation then yields the diagram coordinates that every handler below
        // receives.
        Point clientLocation = canvas.PointToClient(new Point(e.X, e.Y));
        Point realLocation = GetRealLocation(clientLocation.X, clientLocation.Y);
        // Stored in a field because ElementTypeContextMenuStrip_ItemClicked fires after the menu
        // is closed, when the event arguments are gone.
        dropLocation = realLocation;
        AssociatedProcessor.EnterContextEditor(this);

        // File drops are checked outside the else-if chain below, so a drag carrying a file and
        // another listed format is handled by both paths.
        if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop)!;
            if (files.Length > 0)
            {
                // Only the first file is imported; any further dropped files are ignored.
                AddDragDropFile(files[0]);
            }
        }

        // Only the first matching format is handled, so order matters: a drag that offers Unicode
        // text and FormattedText is handled as plain text.
        if (e.ContainsDragDropData<GarreTix.Controls.ExpanderToolbar.Button>())
        {
            //drop item from toolbox
            DropItemFromToolbox(e, realLocation);
        }
        else if (e.ContainsDragDropData<ProjectItemWrapper>())
        {
            //drop item from project tree
            DropItemFromProjectTree(e, realLocation);
        }
        else if (e.ContainsDragDropData<List<ProjectItemWrapper>>())
        {
            //drop item from project tree
            DropItemsFromProjectTree(e, realLocation);
        }
        else if (e.ContainsDragDropData<IEnumerable<IConcreteDiagramElement>>())
        {
            //drop item from another diagram
            DropItemFromOtherDiagram(e, realLocation);
        }
        else if (e.ContainsDragDropData<Graphic>())
        {
            //drop shape
            DropShapeItem(e, realLocation);
        }
        else if (e.ContainsDragDropData<DesignPattern>())
        {
            DropDesignPattern(e, realLocation);
        }
        else if (e.ContainsDragDropData<DiagramNavigableField>())
        {
            //drop field onto another element
            canvasProcessor.ClearDraggedField();
            // The dragged-field state is cleared before the drop is applied.
            canvasProcessor.DropField(e, realLocation);
            // The element under the cursor is reported as changed so views showing its fields
            // refresh.
            if (HoverElement != null) OnItemChanged(new ItemChangeEventArgs(HoverElement));
        }
        else if (e.ContainsDragDropData<List<ConcreteField>>())
        {
            //drop field onto another element
            canvasProcessor.ClearDraggedField();
            canvasProcessor.DropFields(e, realLocation);
            if (HoverElement != null) OnItemChanged(new ItemChangeEventArgs(HoverElement));
        }
        else if (e.Data.GetDataPresent(DataFormats.UnicodeText, false))
        {
            //drop text
            DropText(e, realLocation);
        }
        else if (e.ContainsDragDropData<FormattedText>())
        {
            DropFormattedText(e, realLocation);
        }

        // Runs after every handler, including when nothing matched, and is a no-op without a
        // selection.
        RecalculateAutoPathForSelectionArea();

        // While the drop context menu is still open, the dragged bounds stay visible.
        if (!ContextMenus.DropContextMenu.Visible)
            CanvasProcessor.HideDraggedBounds();
        StopAutoScrolling();
        ClearAutoSnapLines();
        // Diagram bounds are recomputed because the drop may have placed elements outside the
        // previous extent.
        canvasProcessor.UpdateDiagramBounds(GetCurrentReservedView());
        InvalidateCanvas();
    }

    private void DropDesignPattern(DragEventArgs e, Point realLocation)
    {
        DesignPattern pattern = e.GetDragDropData<DesignPattern>();
        // The pattern is identified by its file name, and the drop point is passed as a PointF.
        AssociatedProcessor.Execute(DialogCommandCatalog.ApplyDesignPattern,
            new CommandArgument(pattern.FileName),
            new CommandArgument(new PointF(realLocation.X, realLocation.Y))
        );
    }

    private void DropFormattedText(DragEventArgs e, Point realLocation)
    {
        FormattedText? formattedText = e.GetDragDropData<FormattedText>();
        if (formattedText == null) return;
        // Formatted text of more than seven words over empty canvas becomes a formatted text item;
        // for example, eight words do, seven go to DropText. In that branch only the plain text is
        // passed on, so formatting is dropped.
        if (HoverElement == null && formattedText.Text.CountWords() > 7)
        {
            FormattedTextItem factoryItem = new FormattedTextItem(Project, Project.GetDefaultName(typeof(FormattedTextItem)));
            ConcreteFormattedTextItem diagramElement = factoryItem.CreateTypedDiagramElement();
            factoryItem.Text = formattedText;
            diagramElement.Location = realLocation;
            Command addCommand = new CreateCommand(diagramElement, Diagram);
            Project.Execute(addCommand);
        }
        else
        {
            DropText(formattedText.Text, realLocation);
        }
    }

    private void DropText(DragEventArgs e, Point realLocation)
    {
        // Missing or non-string data becomes an empty string, so blank or whitespace-only text is
        // ignored.
        string text = (e.Data.GetData(DataFormats.UnicodeText) as string ?? "").Trim();
        if (text.Length == 0) return;
        DropText(text, realLocation);
    }

    private void DropText(string text, Point realLocation)
    {
        // List boxes and grids are checked before the word count, so even long text fills them
        // instead of becoming a comment.
        if (HoverElement is ConcreteListBox listBox)
        {
            // Each line of the text becomes one list box item.
            var cmd = new Core.Commands.UI.SetListBoxItemsCommand((Core.DiagramItems.UserInterface.UIListBox)listBox.ModelElement, text.SplitLines().ToList());
            Project.Execute(cmd);
        }
        else if (HoverElement is ConcreteGrid grid)
        {
            // The grid holds columns only: the first row of the dropped table gives them.
            var columns = (text.SplitTable().FirstOrDefault() ?? new List<string>()).ToDictionary(x => new Core.DiagramItems.UserInterface.UIGridColumn(x), x => (Core.DiagramItems.UserInterface.UIGridColumn)null);
            // Each cell of the first row becomes a key with a null value; an empty table yields no
            // columns.
            var cmd = new Core.Commands.UI.SetGridColumnsCommand((Core.DiagramItems.UserInterface.UIGrid)grid.ModelElement, columns);
            Project.Execute(cmd);
        }
        else if (HoverElement is { } && text.CountWords() > 7)
        {
            // Text of more than seven words over an element that is not a list box or grid is
            // attached as a comment. This test comes before the class, entity and enumeration
            // checks, so long text never becomes a member.
            AddCommentCommand addComment = new AddCommentCommand(HoverElement, Diagram, CanvasProcessor, text);
            Project.Execute(addComment);
        }
        else if (HoverElement is ConcreteUmlClass umlClass)
        {
            // Hovering an operation field adds the text as a private operation; anywhere else on
            // the class it becomes a private attribute.
            if (HoverField?.ConcreteField?.Field is OperationField)
            {
                AddOperationCommand cmd = new AddOperationCommand(HoverElement, umlClass.ModelElement,
                    CanvasProcessor, VisibilityType.Private, text);
                Project.Execute(cmd);
            }
            else
            {
                AddAttributeCommand cmd = new AddAttributeCommand(
                    HoverElement, umlClass.ModelElement, CanvasProcessor, VisibilityType.Private, text);
                Project.Execute(cmd);
            }
        }
        else if (HoverElement is ConcreteErdEntity erdEntity)
        {
            AddErdAttributeCommand cmd = new AddErdAttributeCommand(erdEntity, CanvasProcessor, text);
            Project.Execute(cmd);
        }
        else if (HoverElement is ConcreteUmlEnumeration enumeration)
        {
            AddEnumerationItemCommand cmd = new AddEnumerationItemCommand(enumeration, CanvasProcessor, text);
            Project.Execute(cmd);
        }
        else
        {
            // Reached with no hovered element, or with a hovered element of another kind; in both
            // cases the drop point decides placement.
            if (text.CountWords() <= 7)
            {
                BetterContextMenu elementTypeContextMenu = new BetterContextMenu();
                // The dropped text travels in the menu's Tag and is read back in the click handler
                // through e.OwnerControl.Tag.
                elementTypeContextMenu.Tag = text;
                elementTypeContextMenu.MenuItemClicked += ElementTypeContextMenuStrip_ItemClicked;
                // Relation types allowed on this diagram are left out; every other allowed element
                // type becomes a menu entry tagged with its ElementType.
                List<ElementType> types = MetaModel.Instance.GetDiagramType(Diagram).AllowedElements
                    .Where(x => !typeof(IAbstractRelation).IsAssignableFrom(x.Type)).ToList();
                elementTypeContextMenu.Menu.ClearItems();
                foreach (ElementType type in types)
                {
                    GarreTix.Controls.BetterToolbars.Model.Item item = elementTypeContextMenu.AddItem(
                        type.Name,
                        ProjectTreeIcons.ImageList.GetImage(type.Type.Name, GarreTix.Common.Collections.IconSize.Small, this.DeviceDpi,
                            null));
                    item.Tag = type;
                }

                // After a separator, formatted text, text and UML comment entries are added
                // whatever the diagram type allows.
                elementTypeContextMenu.Menu.AddItem(new GarreTix.Controls.BetterToolbars.Model.SeparatorItem());
                ElementType formattedText = MetaModel.Instance.GetElementType(typeof(FormattedTextItem));
                GarreTix.Controls.BetterToolbars.Model.Item formattedTextItem = elementTypeContextMenu.AddItem(
                    formattedText.Name,
                    ProjectTreeIcons.ImageList.GetImage(formattedText.Type.Name, GarreTix.Common.Collections.IconSize.Small,
                        this.DeviceDpi, null));
                formattedTextItem.Tag = formattedText;
        
                ElementType textType = MetaModel.Instance.GetElementType(typeof(TextItem));
                GarreTix.Controls.BetterToolbars.Model.Item textItem = elementTypeContextMenu.AddItem(
                    textType.Name,
                    ProjectTreeIcons.ImageList.GetImage(textType.Type.Name, GarreTix.Common.Collections.IconSize.Small,
                        this.DeviceDpi, null));
                textItem.Tag = textType;
                ElementType commentType = MetaModel.Instance.GetElementType(typeof(UmlComment));
                GarreTix.Controls.BetterToolbars.Model.Item commentItem = elementTypeContextMenu.AddItem(
                    commentType.Name,
                    ProjectTreeIcons.ImageList.GetImage(commentType.Type.Name, GarreTix.Common.Collections.IconSize.Small,
                        this.DeviceDpi, null));
                commentItem.Tag = commentType;

                elementTypeContextMenu.ShowMenu(this.canvas);
            }
            else
            {
                // More than seven words over empty canvas becomes a plain text item at the drop
                // point without asking.
                TextItem item = new TextItem(Project, Project.GetDefaultName(typeof(TextItem)));
                ConcreteTextItem diagramElement = item.CreateTypedDiagramElement();
                item.Text = text;
                diagramElement.Location = realLocation;
                Command addCommand = new CreateCommand(diagramElement, Diagram);
                Project.Execute(addCommand);
            }
        }
    }

    private void ElementTypeContextMenuStrip_ItemClicked(object? sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
    {
        // Only entries tagged with an ElementType create anything; items without one leave the
        // diagram unchanged.
        ElementType? elementType = e.Item?.Tag as ElementType;
        if (elementType != null)
        {
            IConcreteDiagramElement element;
            if (elementType.Type == typeof(FormattedTextItem))
            {
                FormattedTextItem item = new FormattedTextItem(Project, Project.GetDefaultName(elementType.Type));
                item.Text = new FormattedText(e.OwnerControl.Tag as string);
                element = item.CreateTypedDiagramElement();
            }
            else if (elementType.Type == typeof(TextItem))
            {
                TextItem item = new TextItem(Project, Project.GetDefaultName(elementType.Type));
                item.Text = e.OwnerControl.Tag as string;
                element = item.CreateTypedDiagramElement();
            }
            else if (elementType.Type == typeof(UmlComment))
            {
                // A UML comment takes the dropped text through its constructor and needs a fresh
                // model id from the project.
                UmlComment item = new UmlComment(Project, Project.GenerateUniqueIdForModelElement(), Project.GetDefaultName(elementType.Type), e.OwnerControl.Tag as string);
                element = item.CreateDiagramElement();
            }
            else
            {
                // Every other type is built by reflection, so it needs a constructor taking the
                // project and a name; the default name is then replaced by the dropped text.
                ModelElement item = (ModelElement)Activator.CreateInstance(elementType.Type, Project, Project.GetDefaultName(elementType.Type))!;
                item.Name = e.OwnerControl.Tag as string;
                element = item.CreateDiagramElement();
            }
            element.SetDefaultSize();
            // The element is placed at the point saved when the drop happened, not where the menu
            // was clicked.
            element.Location = dropLocation;
            Command cmd = new CreateCommand(element, Diagram);
            Project.Execute(cmd);
        }
    }

    private void DropShapeItem(DragEventArgs e, Point realLocation)
    {
        Graphic graphic = e.GetDragDropData<Graphic>()!;
        // Finds the element at the drop point, if any, to decide whether the shape attaches to it.
        IConcreteDiagramElement? droppedButNotPlaced = Diagram.GetElementAt(realLocation, CanvasProcessor.CommonToolSettings.RelationsAlwaysOnTop, true);

        // The shape is attached to the element only if it accepts the graphic and the point is not
        // inside a container's main area; drops inside that area, or onto empty canvas, go through
        // the DropDrawing command.
        if (droppedButNotPlaced != null 
            && droppedButNotPlaced.CanBeObjectDroppedToThisElement(graphic)
            && (!droppedButNotPlaced.IsContainer || !droppedButNotPlaced.IsInContainerMainArea(realLocation)))
        {
            ElementDropper dropper = new ElementDropper(canvasProcessor);
            Command? cmd = dropper.GetDropAnyObjectToConcreteItemCommand(graphic, realLocation, AssociatedProcessor.ContextGridSettings ?? GridSettings, true, true)?.Command;

            Project.Execute(cmd!);

            // The created element is looked up among the sub-commands so it can be selected; if
            // none is found, null is passed to the selection.
            IConcreteDiagramElement? created = cmd!.GetAllSubCommands().OfType<AddConcreteElementToDiagramCommand>().FirstOrDefault()?.CreatedElement;
            canvasProcessor.Selection.SelectElement(created);
        }
        else
        {
            AssociatedProcessor.Execute(CommandCatalog.DropDrawing, new CommandArgument(graphic), new CommandArgument(realLocation));
        }
    }

    private void RecalculateAutoPathForSelectionArea()
    {
        if (Diagram.HasAutoRoutedPaths)
        {
            Rectangle area = Rectangle.Empty;
            // Rectangle.Empty lies at the origin, so the union spans from (0,0) to the selection's
            // far corner; a selection at (100,50) of size 20x10 gives (0,0,120,60).
            area = Rectangle.Union(area, Selection.GetBounds());
            if (!area.IsEmpty)
            {
                ApplyAutoPathsToDiagramCommand applyCommand = new ApplyAutoPathsToDiagramCommand(Diagram, area);
                // This command runs directly rather than through Project.Execute like the drop
                // commands above.
                applyCommand.Execute();
            }
        }
    }

    private void AddDragDropFile(string filename)
    {
        try
        {
            // The extension test is case-sensitive, so a name ending in ".SIMP" goes to the image
            // branch.
            if (filename.EndsWith(".simp"))
            {
                DiagramImportUtils.ImportDiagram(mainForm, Diagram.Folder, new GarreTixPath(PathKind.Absolute, filename));
            }
            else
            {
                // Any other file is tried as an image; if it cannot be loaded, the exception is
                // caught below and the drop is silently ignored.
                System.Drawing.Image bitmap = System.Drawing.Image.FromFile(filename);
                DrawingImage item = new DrawingImage(Project, Project.GetDefaultName(typeof(DrawingItem)));
                ConcreteImage wrapper = new ConcreteImage(item);

                wrapper.Image = Project.AddImage(bitmap);
                // The element's size is the image's pixel width and height, read before the loaded
                // bitmap is disposed.
                wrapper.Size = new SizeF(bitmap.Width, bitmap.Height);
                bitmap.Dispose();

                Command dropCmd = new CreateCommand(wrapper, Diagram);
                Project.Execute(dropCmd);
            }
        }
        catch (Exception)
        {
            //ignore the error, it is not a bitmap
        }
    }
}
