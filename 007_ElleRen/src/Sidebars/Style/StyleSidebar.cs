/*
 * Sidebar control that hosts a StylePropertiesEditor, keeps it loaded with the style of whatever
 * is currently selected, and turns each edit made in it into SetStyle commands run through the
 * project. The project's CommandExecuted event and the sidebar's own visibility changes both
 * re-read the application's context selection and pass it to one of the two EditStyleOf overloads.
 * Those overloads set the edited element list, the main element and the parent, then load the
 * editor. Edits become one CombinedCommand over all edited elements, and repeated edits of the
 * same property can be merged into the previous undo entry. After each edit, the layouts of
 * affected elements and their relationships are invalidated and the diagram is redrawn.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Dialogs.Styles;
using ElleRen.Dialogs.Styles.Properties;
using ElleRen.Sidebars.Base;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;


namespace ElleRen.Sidebars.Style
{
    public class StyleSidebar : BaseSidebar
    {
        /// <summary>
        /// Together with lastChangeDateTime, decides whether the next edit of the same property is
        /// merged into the previous undo entry; both are cleared by every EditStyleOf call that
        /// gets past its early returns.
        /// </summary>
        private StylePropertyItem lastChangedProperty;
        private DateTime lastChangeDateTime;
        /// <summary>
        /// Element whose style the editor shows; the merge check also compares the top undo
        /// command's target against it.
        /// </summary>
        private IStyleable mainEditedElement;
        /// <summary>
        /// Everything a change is applied to; while null, both editor event handlers do nothing.
        /// </summary>
        private IList<IStyleable> editedElements;
        /// <summary>
        /// In field mode, the passed main element or the owner of the first selected field; null
        /// when whole elements are edited.
        /// </summary>
        private IStyleable parentElement;
        private StylePropertiesEditor stylePropertiesEditor;

        public IStyleable MainEditedElement => mainEditedElement;

        public IList<IStyleable> EditedElements => editedElements;

        private IContainer components = null;

        public StyleSidebar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Moves the CommandExecuted subscription from the old project to the new one, so only the
        /// current project's commands refresh the sidebar and the handler is not attached twice.
        /// </summary>
        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);
            if (e.OldProject != null)
            {
                e.OldProject.CommandExecuted -= Project_CommandExecuted;
            }

            if (Project != null)
            {
                Project.CommandExecuted += Project_CommandExecuted;
            }
        }

        /// <summary>
        /// Runs only while the sidebar is visible and forces a reload, so the editor shows the
        /// style a command just set even when the selection itself has not changed.
        /// </summary>
        public void Project_CommandExecuted(object sender, CommandEventArgs e)
        {
            if (Visible)
            {
                if (this.MainForm.ApplicationProcessor.ContextSelection != null)
                {
                    if (this.MainForm.ApplicationProcessor.ContextSelection.IsAnyFieldSelected)
                    {
                        // The main element is the first selected field that is an IStyleableField,
                        // or null if none is.
                        EditStyleOf(
                            this.MainForm.ApplicationProcessor.ContextSelection.Selection,
                            (IStyleableField)this.MainForm.ApplicationProcessor.ContextSelection.ConcreteFields.FirstOrDefault(x => x is IStyleableField), true);
                    }
                    else
                    {
                        EditStyleOf(
                            this.MainForm.ApplicationProcessor.ContextSelection.Selection,
                            (IStyleable)this.MainForm.ApplicationProcessor.ContextSelection.Element, true);
                    }
                }
                else
                {
                    // With no context selection, the single-element overload with null disables
                    // the sidebar, or returns at once if nothing was being edited.
                    EditStyleOf((IStyleable)null, (IConcreteDiagramElement)null);
                }
            }
        }

        /// <summary>
        /// Resyncs on every visibility change; the ParentForm check skips this while the control is
        /// not yet placed in a form.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (ParentForm != null
                && this.Project?.ApplicationProcessor?.ContextSelection != null)
            {
                if (Project.ApplicationProcessor.ContextSelection.Elements.Any())
                {
                    EditStyleOf(
                        Project.ApplicationProcessor.ContextSelection.Selection,
                        (IStyleable)Project.ApplicationProcessor.ContextSelection.Element,
                        true);
                }
                else
                {
                    EditStyleOf(Project.ApplicationProcessor.ContextSelection.Selection,
                        (IStyleable)Project.ApplicationProcessor.ContextSelection.ModelElement,
                        true);
                }
            }
        }

        /// <summary>
        /// Loads the editor for a possibly multiple selection. It returns early while the sidebar
        /// is not hosted or has no editor, and disables itself on a null or empty selection.
        /// Otherwise it reloads only when forced, or when the main element differs and is not
        /// already the single selected field or model element. For example, if model element M
        /// alone is selected and already being edited, passing null as mainElement causes no
        /// reload.
        /// </summary>
        public void EditStyleOf(IProjectSelection selection, IStyleable mainElement, bool enforceRefresh = false)
        {
            if (ParentForm == null)
            {
                return;
            }

            if (stylePropertiesEditor == null)
            {
                return;
            }

            // Any selection change starts a fresh undo step instead of merging into the previous
            // one.
            lastChangeDateTime = DateTime.MinValue;
            lastChangedProperty = null;

            if (selection == null || selection.IsEmpty)
            {
                mainEditedElement = null;
                Enabled = false;
            }
            else if (enforceRefresh
                || (selection.ConcreteFields.Count != 0
                    && mainEditedElement != mainElement
                    && !(selection.ConcreteFields.Count == 1
                        && mainEditedElement == selection.ConcreteFields.FirstOrDefault()))
                || (mainEditedElement != mainElement
                    && !(selection.ModelElements.Count == 1
                        && mainEditedElement == selection.ModelElements.FirstOrDefault())))
            {
                
                // Field mode applies when at least one selected concrete field wraps a styleable
                // field.
                var isAnyFieldSelected = selection.ConcreteFields.Select(x => x.Field).OfType<IStyleable>().Any();
               
                // If any element is selected
                if (!selection.IsEmpty || isAnyFieldSelected)
                {
                    if (isAnyFieldSelected)
                    {
                        // All styleable selected fields are edited together, with the given
                        // element or else the first of them as the main one.
                        editedElements = selection.ConcreteFields.Select(x => x.Field).OfType<IStyleable>().ToList();
                        mainEditedElement = mainElement;
                        if (mainEditedElement != null)
                        {
                            parentElement = mainElement;
                        }
                        else
                        {
                            mainEditedElement = editedElements.FirstOrDefault();
                            parentElement = selection.ConcreteFields.FirstOrDefault().Owner;
                        }
                    }
                    else
                    {
                        // Selected diagram elements are used first, and model elements only when
                        // no diagram element is styleable.
                        editedElements = selection.Elements.OfType<IStyleable>().ToList();
                        if (editedElements.Count == 0)
                        editedElements = selection.ModelElements.OfType<IStyleable>().ToList();
                        mainEditedElement = mainElement ?? editedElements.FirstOrDefault();
                        parentElement = null;
                    }
                    // Falls back to StyleSet.Default when there is no project or it has no style
                    // set.
                    stylePropertiesEditor.DefaultStyleSet = Project?.StyleSet ?? StyleSet.Default;
                    stylePropertiesEditor.IsFieldStyling = mainEditedElement is IStyleableField;
                    // EditedStyle is null when no styleable element was found.
                    stylePropertiesEditor.EditedStyle = mainEditedElement?.Style;
                    Enabled = true;
                }
                else
                {
                    mainEditedElement = null;
                    Enabled = false;
                }
            }
        }

        /// <summary>
        /// Edits exactly one element. Returning early when it is already the main element keeps the
        /// merge tracking intact for repeated calls. A null element disables the sidebar but leaves
        /// mainEditedElement as it was.
        /// </summary>
        public void EditStyleOf(IStyleable styledElement, IConcreteDiagramElement parentElement)
        {
            if (ParentForm == null)
            {
                return;
            }

            if (mainEditedElement == styledElement)
            {
                return;
            }

            lastChangeDateTime = DateTime.MinValue;
            lastChangedProperty = null;

            if (styledElement == null)
            {
                Enabled = false;
            }
            else
            {
                mainEditedElement = styledElement;
                this.parentElement = parentElement;
                editedElements = new List<IStyleable> { styledElement };
                
                // A field with no style of its own shows its default field style, so the editor
                // displays the values that are actually in effect.
                if (styledElement.Style == null && mainEditedElement is IStyleableField fieldElement)
                {
                    
                    var fieldStyle = fieldElement.GetDefaultFieldStyle();

                    stylePropertiesEditor.DefaultStyleSet = Project.StyleSet ?? StyleSet.Default;
                    stylePropertiesEditor.IsFieldStyling = true;
                    stylePropertiesEditor.EditedStyle = fieldStyle;
                }
                else
                {
                    stylePropertiesEditor.DefaultStyleSet = Project.StyleSet ?? StyleSet.Default;
                    stylePropertiesEditor.IsFieldStyling = false;
                    stylePropertiesEditor.EditedStyle = styledElement.Style;
                }
                Enabled = true;
            }
        }

        /// <summary>
        /// Adds the new alternate style to a copy of each edited element's style and sets all of
        /// them in one combined command, which gives one undo step.
        /// </summary>
        private void StylePropertiesEditor_AlternateStyleAdded(object sender, StyleEventArgs e)
        {
            if (editedElements == null)
            {
                return;
            }

            // Works on a copy so that a selection change while the command runs cannot alter the
            // list being processed.
            List<IStyleable> elementsToModify = new List<IStyleable>(editedElements);

            var command = CombinedCommand.Create("SetStyle",
                (IStyleable x) =>
                {
                    var style = new ItemStyle(x.Style);
                    style.AddAlternateStyle(e.Style);
                    return new SetStyleCommand(x, null, style);
                },
                ElementUtils.BreakStylableGroups(elementsToModify));

            Project.Execute(command);
        }

        private void StylePropertiesEditor_EditedStyleChanged(object sender, StylePropertyEventArgs e)
        {
            if (editedElements != null)
            {
                // Some properties for fields don't have direct API other than setting style of the text.
                StylePropertyApplicator secondaryStyleApplicator = null;

                // Text properties also turn off UseDefaultTextStyle for the same selector;
                // otherwise the new text value would not take effect.
                if (e.Property.IsTextStyleProperty())
                {
                    secondaryStyleApplicator = new StylePropertyApplicator(StylePropertyType.UseDefaultTextStyle, e.Property.Group?.Selector, false);
                }

                List<IStyleable> elementsToModify = new List<IStyleable>(editedElements);

                // Fields of edited model elements that carry custom styles receive the same
                // change.
                elementsToModify.AddRange(
                    editedElements.OfType<ModelElement>()
                        .SelectMany(x => x.GetFieldsWithCustomStyles()));

                // A null name targets the main style; otherwise the change goes to the sub-style
                // currently open in the editor.
                string styleName = stylePropertiesEditor.IsMainStyleEdited ? null : stylePropertiesEditor.EditedSubStyle?.Name;
                // When the event carries no new value, the property's current value is applied
                // instead.
                StylePropertyApplicator styleApplicator = new StylePropertyApplicator(e.Property.Type, e.Property.Group?.Selector, e.NewValue ?? e.Property.GetValue(), styleName);

                var command = CombinedCommand.Create("SetStyle",
                    (IStyleable x) =>
                    {
                        // Each element gets a new ItemStyle built from its current one, and the
                        // command sets it.
                        var style = new ItemStyle(x.Style);
                        styleApplicator.ApplyToStyle(style, stylePropertiesEditor);
                        secondaryStyleApplicator?.ApplyToStyle(style, stylePropertiesEditor);
                        return new SetStyleCommand(x, null, style);
                    },
                    ElementUtils.BreakStylableGroups(elementsToModify));

                bool cumulated = false;
                // Merging requires the same property object within 60 seconds. For example, a size
                // changed once and again 45 seconds later gives one undo entry, while a third
                // change 70 seconds later starts a new one.
                if (lastChangedProperty == e.Property && DateTime.Now.Subtract(lastChangeDateTime).TotalSeconds < 60)
                {
                    if (Project.ExecutedCommands.UndoStack.Count > 0)
                    {
                        Command cmd = Project.ExecutedCommands.UndoStack.First.Value;
                        if (cmd is SetStyleCommand setStyle)
                        {
                            // Only one target element - main edited element
                            if (setStyle.Parameter == mainEditedElement)
                            {
                                cmd.CumulateWith(command);
                                cumulated = true;
                            }
                        }
                    }
                }

                if (cumulated)
                {
                    // When merged, the command runs directly, so the project records no new entry;
                    // the earlier entry now carries it through CumulateWith.
                    command.Execute();
                }
                else
                {
                    Project.Execute(command);
                }

                // Style changes can alter sizes, so layouts are redone before the diagram is
                // redrawn.
                InvalidateLayoutOfEditedElements();

                MainForm?.RefreshDiagram();

                // Recorded last, after the command has run, because any EditStyleOf call made
                // meanwhile clears both fields.
                lastChangeDateTime = DateTime.Now;
                lastChangedProperty = e.Property;
            }
        }

        /// <summary>
        /// Fields are resolved to their owner's model element, so the whole element around an
        /// edited field is re-laid out.
        /// </summary>
        private void InvalidateLayoutOfEditedElements()
        {
            foreach (var item in editedElements)
            {
                if (item is IModelElement me) RefreshElementLayout(me);
                else if (item is IConcreteDiagramElement cde) RefreshElementLayout(cde);
                else if (item is BaseField f) RefreshElementLayout(f.OwnerElement?.Model);
                else if (item is NameField n) RefreshElementLayout(n.OwnerElement?.Model);
            }
        }

        /// <summary>
        /// Null is ignored. Every instance of the model element is invalidated, and the
        /// relationships of each of its diagram instances are refreshed.
        /// </summary>
        private void RefreshElementLayout(IModelElement modelElement)
        {
            if (modelElement == null) return;
            modelElement.InvalidateLayoutOfAllInstances();

            foreach (var cde in modelElement.ConcreteElements)
            {
                foreach (var rel in cde.Relationships)
                {
                    rel.RefreshLayout();
                }
            }
        }

        /// <summary>
        /// Same as the model overload, but for one diagram element and its own relationships.
        /// </summary>
        private void RefreshElementLayout(IConcreteDiagramElement element)
        {
            if (element == null) return;
            element.InvalidateLayoutOfAllInstances();
            foreach (var rel in element.Relationships)
            {
                rel.RefreshLayout();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                Project.CommandExecuted -= Project_CommandExecuted;
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editor and wires both of its events; EditStyleOf does nothing until the
        /// editor exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.stylePropertiesEditor = new StylePropertiesEditor();
            this.SuspendLayout();
            // 
            // stylePropertiesEditor
            // 
            this.stylePropertiesEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stylePropertiesEditor.Location = new System.Drawing.Point(0, 0);
            this.stylePropertiesEditor.Name = "stylePropertiesEditor";
            this.stylePropertiesEditor.ShowAdvancedSettings = false;
            this.stylePropertiesEditor.Size = new System.Drawing.Size(400, 116);
            this.stylePropertiesEditor.TabIndex = 0;
            this.stylePropertiesEditor.EditedStyleChanged += new StylePropertiesEditor.StylePropertyChangedEventHandler(this.StylePropertiesEditor_EditedStyleChanged);
            this.stylePropertiesEditor.AlternateStyleAdded += StylePropertiesEditor_AlternateStyleAdded;
            // 
            // StyleSidebar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.stylePropertiesEditor);
            this.Name = "StyleSidebar";
            this.Size = new System.Drawing.Size(400, 116);
            this.ResumeLayout(false);
        }
    }
}
