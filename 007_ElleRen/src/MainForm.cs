/*
 * Manages the main window's project lifecycle, its child windows and its status bar. When a
 * project is created or closed, the code swaps the backup helper and the command processor,
 * reattaches project events and enables or disables menus to match. Navigation requests reuse any
 * existing child window that already shows the same resource and open a new one only when none
 * does. Project deletion events close the windows that show the deleted item and refresh the tree.
 * Shared state lives in Project, the children list, applicationProcessor and the last activated
 * form. CloseProject depends on ClearProject running before the client and processor are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Configuration;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ProgressForm;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Controls;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Generation;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Types;
using ElleRen.Drawing;
using ElleRen.Forms;
using ElleRen.Forms.ProjectDocumenting;
using ElleRen.Properties;
using ElleRen.Saving;
using EvnoRio.Gui;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen {
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IWin32Window, IApplicationCommandProcessorProvider, ITutorialTargetContext {
        /// <summary>
        /// Runs only when the setting allows it. Each saved window entry is restored in order. The
        /// entry flagged active sets activeWindow, and a later flagged entry overwrites it. If the
        /// flagged entry cannot be restored, the null result replaces any earlier pick. Activation
        /// happens once, after the loop has finished.
        /// </summary>
        private void RestoreLastOpenWindows() {
            if (Settings.Default.RestoreLastOpenWindows) {
                IMainFormChild? activeWindow = null;

                foreach (var openWindow in this.Project.OpenWindows) {
                    var newWindow = this.RestoreLastOpenWindow(openWindow);

                    if (openWindow.IsActive) {
                        activeWindow = newWindow;
                    }
                }

                if (activeWindow != null) {
                    ActivateFormOrMdiChild(activeWindow.GetOrCreateForm() as MainFormChild);
                }
            }
        }

        /// <summary>
        /// True when the window shows the diagram or folder.
        /// </summary>
        private static bool ShowsItem(IMainFormChild child, object item) {
            // References are compared directly. The null-conditional yields null when the child is
            // not of the tested type, so that clause cannot match a non-null item.
            return (child as EditorForm)?.Diagram == item || (child as DiagramMainFormChildPlaceholder)?.Diagram == item
                || (child as FolderOverviewForm)?.Folder == item;
        }

        /// <summary>
        /// A diagram gets a lightweight placeholder child rather than a full editor. The
        /// placeholder is added to children here so later duplicate checks find it. A folder opens
        /// through OpenFolderOverviewForm. The method returns null when the resource no longer
        /// exists, is already shown, or has another window type.
        /// </summary>
        private IMainFormChild? RestoreLastOpenWindow(OpenWindow openWindow) {
            switch (openWindow.Type) {
                case WindowType.Diagram: { 
                        // The stored id is first looked up as a project item and then mapped to
                        // its diagram. An unknown id therefore produces no window.
                        var diagram = this.Project.GetDiagramOfItem(this.Project.GetItemById(openWindow.ResourceId));

                        if (diagram != null) {
                            // This duplicate guard keeps one window per diagram, even when the
                            // saved list names the same diagram twice.
                            if (!this.children.Any(x => ShowsItem(x, diagram))) {
                                var formChild = new DiagramMainFormChildPlaceholder(this, diagram);
                                formChild.OwningTabContainer = this.tabPanel;
                                this.children.Add(formChild);
                                return formChild;
                            }
                        }
                    }
                    break;
                case WindowType.FolderOverview: { 
                        var folder = this.Project.GetFolderById(openWindow.ResourceId);

                        if (folder != null) {
                            if (!this.children.Any(x => ShowsItem(x, folder))) {
                                var formChild = this.OpenFolderOverviewForm(folder);
                                formChild.OwningTabContainer = tabPanel;
                                return formChild;
                            }
                        }
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Events are detached before the processor is disposed. The field is then set to null so
        /// later null checks see that no processor is present.
        /// </summary>
        private void ClearProject() {
            this.DetachProjectEvents();

            if (applicationProcessor != null) {
                applicationProcessor.Dispose();
                applicationProcessor = null;
            }
        }

        /// <summary>
        /// Any previous backup helper is disposed before a new one is bound to the current Project.
        /// The author string joins first and last name with one space, for example "Ann" and "Lee"
        /// become "Ann Lee". Default type and style sets are applied only when their setting is
        /// non-blank and the name is found, and unknown names are ignored. The method must run
        /// after Project is set, because everything here dereferences it.
        /// </summary>
        private void InitializeProject() {
            this.Backuper?.Dispose();
            this.Backuper = new AutoBackuper(Project);

            Project.SetCurrentPerson(ApplicationInfo.LicenseIdHash, Settings.Default.UserFirstName, Settings.Default.UserLastName, Settings.Default.UserEmail);
            Project.Authors = Settings.Default.UserFirstName + " " + Settings.Default.UserLastName;
            // This subscription keeps the title bar in step with project renames through
            // project_NameChanged.
            Project.NameChanged += new EventHandler(project_NameChanged);

            if (!String.IsNullOrWhiteSpace(Settings.Default.DefaultTypeSet)) {
                var ts = ApplicationProfile.Default.DefaultCommonDataRepository.GetTypeSet(Settings.Default.DefaultTypeSet);

                if (ts != null) {
                    Project.TypeManager.AddUsedTypeSet(ts);
                    Project.DefaultTypeSetName = ts.Name;
                }
            }

            if (!String.IsNullOrWhiteSpace(Settings.Default.DefaultStyleSet)) {
                var ss = AllStyleSets.Instance.GetStyleSet(Settings.Default.DefaultStyleSet);
                if (ss != null) Project.StyleSet = ss;
            }

            UpdateLayoutByProject();

        }

        private void project_NameChanged(object? sender, EventArgs e) {
            UpdateTitleBar();
        }

        /// <summary>
        /// Opens the project's first folder when the setting is on and at least one folder exists.
        /// Otherwise it returns null.
        /// </summary>
        private MainFormChild? ShowProjectOverview() {
            if (Settings.Default.ShowProjectOverviewOnLoaded) {
                if (this.Project.Folders.Count > 0) {
                    return this.NavigateToFolderOrDiagram(this.Project.Folders.First().Uid, false); 
                }
            }

            return null;
        }

        internal void ExecuteCommand(Command command) {
            this.Project.Execute(command);
        }

        /// <summary>
        /// Example: with minimalSelectedItemsRequired 2 and one element selected, the method falls
        /// back to every element of the processor's context diagram. It returns null when the last
        /// activated form is not a diagram form or there is no context diagram.
        /// </summary>
        internal List<IConcreteDiagramElement>? GetSelectedOrAllElements(int minimalSelectedItemsRequired = 1) {
            if (this.LastActivatedForm is IDiagramControlForm diagramControlForm) {
                if (diagramControlForm.SelectedElements.Count() >= minimalSelectedItemsRequired) {
                    return diagramControlForm.SelectedElements.ToList();
                } else {
                    var diagram = applicationProcessor.ContextDiagram;

                    if (diagram != null) {
                        return diagram.AllElements.ToList<IConcreteDiagramElement>();
                    }
                }
            }

            return null;
        }

        internal DiagramNavigableField? GetEditedField() {
            if (this.LastActivatedForm is IDiagramControlForm diagramControlForm) {
                return diagramControlForm.EditedField;
            }

            return null;
        }

        public SimDiagramControl? GetActiveDiagramControl() {
            if (this.lastActivatedForm is IDiagramControlForm diagramControlForm) {
                return diagramControlForm.DiagramControl;
            }

            return null;
        }

        public IWin32Window? GetActiveForm() {
#pragma warning disable CA1416 // 'IWin32Window.Handle' is unsupported on: 'ios', 'maccatalyst', 'tvos'
            return Form.ActiveForm is MainForm || Form.ActiveForm == null ? this.GetActiveMdiChild() : Form.ActiveForm;
#pragma warning restore CA1416 // 'IWin32Window.Handle' is unsupported on: 'ios', 'maccatalyst', 'tvos'
        }

        public IWin32Window? GetActiveMdiChild() {
            return this.activeMdiChild;
        }

        internal List<IModelElement>? GetSelectedModelElements() {
            return ApplicationProcessor?.ContextSelection?.GetSelectedModelElements();
        }

        /// <summary>
        /// Resolves the element's parent diagram and opens or activates its window. The editor then
        /// navigates to the element. The result is null for a null element, a missing diagram, or a
        /// window that is not an EditorForm.
        /// </summary>
        public IWin32Window? NavigateToElement(IConcreteDiagramElement? element, bool selectElement, bool setFocusOnlyIfNotActive = false) {
            if (element == null)
                return null;

            var diagram = element.ParentDiagram;

            if (diagram == null)
                return null;

            if (this.NavigateToFolderOrDiagram(diagram.Uid, setFocusOnlyIfNotActive) is EditorForm form) {
                form.NavigateToElement(element, selectElement);
                return form;
            } else {
                return null;
            }
        }

        internal void SelectElements(IEnumerable<IConcreteDiagramElement> items) {
            if (this.LastActivatedForm is EditorForm form) {
                form.SelectElements(items);
            }
        }

        /// <summary>
        /// Keeps the zoom control in step with the active diagram's zoom.
        /// </summary>
        public void ZoomChanged(float newZoom) {
            this.zoomControl.Zoom = newZoom;
        }

        /// <summary>
        /// The preview navigator uses this rectangle to draw the visible part of the diagram.
        /// </summary>
        public void DrawAreaChanged(Rectangle newDrawArea) {
            this.previewSidebar.Navigator.DiagramDrawArea = newDrawArea;
        }

        /// <summary>
        /// Toggles full screen based on IsFullScreen. Layout is suspended for the whole switch and
        /// resumed with a forced layout pass at the end.
        /// </summary>
        public void SwitchFullscreen() {
            this.SuspendLayout();

            if (IsFullScreen()) {
                // The full-screen toolbox width is stored before the normal width is restored, so
                // each mode keeps its own width.
                Settings.Default.FullScreenToolboxWidth = this.mainToolbox.Width;
                this.TitleBarVisible = true;
                this.ribbonBar.IsCollapsed = false;
                // The window is set to Normal before the border style and maximized bounds change.
                // It then returns to the state saved on entry, so the maximized bounds are
                // computed for a bordered window.
                this.WindowState = FormWindowState.Normal;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.UpdateMaximizedBounds();
                this.WindowState = this.previousWindowState;
                this.statusStrip.Visible = Settings.Default.ShowStatusBar;
                this.mainToolbox.Width = Settings.Default.ToolboxWidth;

                var mainSide = this.manager.GetMainSide();

                if (mainSide != null) {
                    mainSide.Width = this.savedSidebarWidth;
                }

                ApplyGuiStyle();

                // A one-pixel nudge forces a resize pass after the style change. The direction
                // stays within MaximumSize: a window already at maximum width shrinks first, then
                // grows back.
                if (this.WindowState == FormWindowState.Normal) {
                    if (this.Width < this.MaximumSize.Width) {
                        this.Width++;
                        this.Width--;
                    } else {
                        this.Width--;
                        this.Width++;
                    }
                }
            } else {
                // Entering full screen saves the normal toolbox width and the window state. The
                // exit branch restores from these values.
                Settings.Default.ToolboxWidth = this.mainToolbox.Width;
                this.previousWindowState = this.WindowState;
                this.WindowState = FormWindowState.Normal;
                this.FormBorderStyle = FormBorderStyle.None;
                this.UpdateMaximizedBounds();
                this.TitleBarVisible = false;
                this.ribbonBar.IsCollapsed = true;
                this.WindowState = FormWindowState.Maximized;
                this.topToolStripPanel.Visible = false;
                this.bottomToolStripPanel.Visible = false;
                this.statusStrip.Visible = false;
                this.mainToolbox.Width = Settings.Default.FullScreenToolboxWidth;

                var mainSide = this.manager.GetMainSide();

                if (mainSide != null) {
                    // The sidebar width is saved before it is shrunk to 100 pixels, so leaving
                    // full screen can restore it through savedSidebarWidth.
                    this.savedSidebarWidth = mainSide.Width;
                    this.manager.GetMainSide().Width = 100;
                }

                this.Padding = new Padding(0);
            }

            this.ResumeLayout(true);
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            // The status bar controls can still be null if a resize arrives before they are
            // created, hence this check.
            if (this.toolStripStatusLabel != null && this.serverSyncToolStripSplitButton != null && this.registerToolStripStatusLabel != null) {
                // The general label hides once the sync button's right edge passes the register
                // label. It reappears only when its full width fits again. Example: sync right
                // edge 400, label width 150 and register left 520 give 550, which is not below
                // 520, so the label stays hidden.
                if (this.toolStripStatusLabel.Visible && this.serverSyncToolStripSplitButton.Bounds.Right > this.registerToolStripStatusLabel.Bounds.Left) {
                    this.toolStripStatusLabel.Visible = false;
                } else if (!this.toolStripStatusLabel.Visible && this.serverSyncToolStripSplitButton.Bounds.Right + this.toolStripStatusLabel.Width < this.registerToolStripStatusLabel.Bounds.Left) {
                    this.toolStripStatusLabel.Visible = true;
                }
            }
        }

        private bool IsFullScreen() {
            // Either a hidden title bar or a borderless frame counts as full screen.
            return this.TitleBarVisible == false || this.FormBorderStyle == FormBorderStyle.None;
        }

        /// <summary>
        /// Diagrams are gathered from docked MDI children and from top-level open forms, so
        /// floating editors are included too.
        /// </summary>
        public List<Diagram> GetOpenDiagrams() {
            var openedDiagrams = new List<Diagram>();

            foreach (var child in this.GetMdiChildren()) {
                if (child is EditorForm editorForm) {
                    openedDiagrams.Add(editorForm.Diagram);
                }
            }

            foreach (var openedForm in Application.OpenForms) {
                if (openedForm is EditorForm editorForm) {
                    openedDiagrams.Add(editorForm.Diagram);
                }
            }

            return openedDiagrams;
        }

        /// <summary>
        /// Each deletion handler closes the windows tied to the deleted object first, then rebuilds
        /// the project tree.
        /// </summary>
        private void Project_DocumentDeleted(object? sender, DocumentEventArgs e) {
            this.CloseWindowWithDocument(e.Document);
            this.RefreshProjectTree();
        }

        private void Project_ResourceItemDeleted(object? sender, ResourceItemEventArgs e) {
            this.CloseWindowWithResourceItem(e.ResourceItem);
            this.RefreshProjectTree();
        }

        private void Project_ModelElementDeleted(object? sender, ModelElementEventArgs e) {
            // Only use cases have windows that close on model element deletion. Other element
            // types are ignored.
            if (e.ModelElement is UmlUseCase diagramItem) {
                this.CloseWindowWithUseCase(diagramItem);
                this.RefreshProjectTree();
            }
        }

        private void Project_FolderDeleted(object? sender, FolderEventArgs e) {
            this.CloseWindowWithFolder(e.Folder);
            this.RefreshProjectTree();
        }

        private void Project_DiagramDeleted(object? sender, DiagramEventArgs e) {
            this.CloseWindowWithDiagram(e.Diagram);
            this.RefreshProjectTree();
        }

        /// <summary>
        /// The progress form is created lazily on the first report. DoEvents lets it paint before
        /// work resumes. At exactly 1.0f it is closed and released, so the next operation creates a
        /// fresh one.
        /// </summary>
        private void ShowProgress(object? sender, ProgressEventArgs e) {
            if (this.progressForm == null) {
                this.progressForm = new ProgressForm();
                this.progressForm.Show(this);
                Application.DoEvents();
            }

            this.progressForm.SetProgress(e.Progress);

            if (e.Progress == 1.0f) {
                this.progressForm.Close();
                this.progressForm = null;
            }
        }

        /// <summary>
        /// Looks for an open template form editing this same document by reference. It is
        /// reactivated unless setFocusOnlyIfNotActive is true and it is already the active child.
        /// If none is found, a new MDI child is created and shown.
        /// </summary>
        internal MainFormChild? NavigateToProjectTemplate(SimDocument simDocument, bool setFocusOnlyIfNotActive = false) {
            var children = this.GetMdiChildren();

            foreach (var child in children) {
                if (child is DocumentationTemplatesForm documentationTemplatesForm) {
                    if (documentationTemplatesForm.EditedResource == simDocument) {
                        if (!setFocusOnlyIfNotActive || GetActiveMdiChild() != documentationTemplatesForm) this.ActivateMdiChildWithoutBlink(documentationTemplatesForm);
                        return documentationTemplatesForm;
                    }
                }
            }
            
            var form = new DocumentationTemplatesForm(this, this.Project, (IDocumentationTemplateResource)simDocument);
            form.MdiParent = this;
            form.Show();

            return null;
        }

        /// <summary>
        /// Uses the same lookup as the document overload, but for a template script. The script is
        /// passed to the form as a template resource.
        /// </summary>
        internal MainFormChild? NavigateToProjectTemplate(DocumentationTemplateScript template, bool setFocusOnlyIfNotActive = false) {
            var children = this.GetMdiChildren();

            foreach (var child in children) {
                if (child is DocumentationTemplatesForm documentationTemplatesForm) {
                    if (documentationTemplatesForm.EditedResource == template) {
                        if (!setFocusOnlyIfNotActive || GetActiveMdiChild() != documentationTemplatesForm) this.ActivateMdiChildWithoutBlink(documentationTemplatesForm);
                        return documentationTemplatesForm;
                    }
                }
            }

            var form = new DocumentationTemplatesForm(this, this.Project, (IDocumentationTemplateResource)template);
            form.MdiParent = this;
            form.Show();

            return null;
        }

        /// <summary>
        /// Reuses the document window that already shows this document, and creates a new
        /// DocumentForm as an MDI child otherwise.
        /// </summary>
        internal MainFormChild? NavigateToProjectDocument(SimDocument simDocument, bool setFocusOnlyIfNotActive = false) {
            var children = this.GetMdiChildren();

            foreach (var child in children) {
                if (child is DocumentForm documentForm) {
                    if (documentForm.CurrentDocument == simDocument) {
                        if (!setFocusOnlyIfNotActive || GetActiveMdiChild() != documentForm) this.ActivateMdiChildWithoutBlink(documentForm);
                        return documentForm;
                    }
                }
            }
            
            var form = new DocumentForm(this, this.Project, simDocument);
            form.MdiParent = this;
            form.Show();

            return null;
        }

        /// <summary>
        /// The string is matched against the short Name of each registered diagram type.
        /// </summary>
        internal DiagramsForm? NavigateToDiagramsOverview(string diagramType, bool setFocusOnlyIfNotActive = false) {
            var type = DiagramTypes.DiagramNames.FirstOrDefault(x => x.Key.Name == diagramType).Key;

            var children = this.GetMdiChildren();

            foreach (var child in children) {
                if (child is DiagramsForm diagramsForm) {
                    if (diagramsForm.DiagramType == type) {
                        if (!setFocusOnlyIfNotActive || GetActiveMdiChild() != diagramsForm) {
                            this.ActivateMdiChildWithoutBlink(diagramsForm);
                        }
                        return diagramsForm;
                    }
                }
            }

            // Filtering uses exact runtime type equality, so diagrams of derived types are not
            // listed.
            var diagrams = this.Project.Diagrams.Where(x => x.GetType() == type).ToList();

            var form = new DiagramsForm(this, DiagramTypes.DiagramNames[type], type, diagrams);
            form.MdiParent = this;
            form.Show();

            return form;
        }

        /// <summary>
        /// Returns the first child for which IsOfType is true, or null.
        /// </summary>
        internal IMainFormChild? FindMdiChild(Type formType) {
            var children = this.GetMdiChildren();

            foreach (var child in children) {
                if (child.IsOfType(formType)) {
                    return child;
                }
            }

            return null;
        }

        public bool FindAndActivateMdiChild(Type formType) {
            // This uses exact type equality, so a derived form type does not match.
            return this.FindAndActivateMdiChild(x => x.GetType() == formType);
        }

        /// <summary>
        /// Docked MDI children are searched first, and disposed ones are skipped. Floating
        /// containers are searched next, but only those parented to this window or unparented. The
        /// first match is activated and true is returned.
        /// </summary>
        public bool FindAndActivateMdiChild(Func<IMainFormChild, bool> findFunc) {
            var children = this.GetMdiChildren();

            foreach (var child in children) {
                if (!child.IsDisposed && findFunc(child)) {
                    this.ActivateMdiChildWithoutBlink(child);
                    return true;
                }
            }

            foreach (var form in Application.OpenForms.OfType<MainFormChildContainer>()) {
                if (findFunc(form.Content) && (form.MdiParent == this || form.MdiParent == null)) {
                    form.Activate();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Proceeds only when the save prompt's result is false. Placeholders close first, then
        /// every other child except the start page. The whole batch is wrapped in one window
        /// content update.
        /// </summary>
        public async void CloseProject() {
            if (this.Project == null)
                return;

            if (!await SaveBeforeExitQuestionAsync()) {
                this.BeginWindowContentUpdate();
                foreach (var form in this.GetMdiChildren().Where(x => x is DiagramMainFormChildPlaceholder)) form.Close();
                foreach (var form in this.GetMdiChildren()) {
                    if (!(form is StartForm)) {
                        form.Close();
                    }
                }

                this.CloseFloatingMdiForms();
                this.EndWindowContentUpdate();

                // Teardown runs in this order: client project, project, processor and events. The
                // client and default processor are then rebuilt without a project, and
                // ApplicationProcessor falls back to the default one when unset.
                if (this.simClient?.Project != null) this.simClient.CloseProject(false);
                this.Project.Dispose();

                this.ClearProject();
                this.InitializeClient(null);
                this.InitializeDefaultApplicationProcessor(null, this.simClient);
                this.ApplicationProcessor ??= this.defaultApplicationProcessor;

                UpdateLayoutByProject();

                if (Settings.Default.ShowStartPage) {
                    this.ShowStartPage();
                }
            }
        }

        private void CloseFloatingMdiForms() {
            // OpenForms is copied first, because closing a form removes it from that collection
            // during the loop. Only containers whose content belongs to this main window are
            // closed.
            foreach (var openedForm in new List<Form>(Application.OpenForms.Cast<Form>())) {
                if (openedForm is MainFormChildContainer mainFormChildContainer) {
                    if (mainFormChildContainer.Content.MainForm == this) {
                        openedForm.Close();
                    }
                }
            }
        }

        private void UpdateLayoutByProject() {
            UpdateTitleBar();
            RefreshProjectTree();

            var settings = Settings.Default;

            // With a project present, the default processor is registered and events are attached.
            // Without one, the navigator and layer sidebars drop their diagram.
            if (this.Project != null) {
                Project.RegisterProcessor(this.defaultApplicationProcessor);
                AttachProjectEvents();
            } else {
                this.previewSidebar.Navigator.Diagram = null;
                this.layersSidebar.Diagram = null;
            }

            var hasProject = this.Project != null;

            this.windowsTabSwitch.ShowAddButton = this.Project != null; 

            UpdateSidebars();
            UpdateStylePanel();

            this.projectTreeSidebar.ApplySettings(settings);

            this.ribbonBar.UpdateGalleries();
            NotifyChangeEvent(RibbonDefinition.StateChangingEvents.ContextChangeEvent.Instance, applicationProcessor);

            // Several menu items may not exist and are null-checked. Update and commit also
            // require the premium feature. The ribbon collapses whenever there is no project.
            if (this.saveMenuItem != null) this.saveMenuItem.Enabled = hasProject;
            if (this.saveAsMenuItem != null) this.saveAsMenuItem.Enabled = hasProject;
            if (this.updateMenuItem != null) this.updateMenuItem.Enabled = hasProject && ApplicationInfo.IsAvailableFeature(ApplicationFeature.PremiumAccess);
            if (this.commitMenuItem != null) this.commitMenuItem.Enabled = hasProject && ApplicationInfo.IsAvailableFeature(ApplicationFeature.PremiumAccess);
            if (this.printMenuItem != null) this.printMenuItem.Enabled = hasProject;
            this.sendByEmailMenuItem.Enabled = hasProject;
            if (this.exportMenuItem != null) this.exportMenuItem.Enabled = hasProject;
            this.closeProjectMenuItem.Enabled = hasProject;

            this.ribbonBar.IsCollapsed = !hasProject;
        }

        /// <summary>
        /// Valid only while no project is open, and throws NotSupportedException otherwise.
        /// SetProject must come before InitializeProject, which dereferences Project. A project
        /// properties form then opens as an MDI child.
        /// </summary>
        public Project? CreateNewProject() {
            if (this.Project == null) {
                SetProject(new Project("(Project)", ApplicationProfile.Default.DefaultCommonDataRepository), null, false);
                InitializeProject();

                var form = new ProjectForm(this, Project);

                form.MdiParent = this;
                form.Show();

                return Project;
            } else {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The status is refreshed after the activation attempt. License info is shown only if the
        /// software is now activated.
        /// </summary>
        private void RegisterToolStripStatusLabel_Click(object? sender, EventArgs e) {
            AppCore.ActivateSoftware(false);
            UpdateRegisteredStatus();

            if (ApplicationInfo.IsActivated) {
                this.ShowLicenseInfo();
            }
        }

        /// <summary>
        /// Trial users go to the purchase page. Users who are neither on a trial nor activated get
        /// the evaluation request dialog, which is disposed when it closes, and then a status
        /// refresh.
        /// </summary>
        private void ActionToolStripStatusLabel_Click(object? sender, EventArgs e) {
            if (ApplicationInfo.HasTrialLicense) {
                AppCore.GoToPurchasePage("");
            } else {
                if (!ApplicationInfo.IsActivated) {
                    using (var form = new ElleRen.Dialogs.Evaluation.EvaluationLicenseRequestForm()) {
                        form.ShowDialog(this);
                    }

                    UpdateRegisteredStatus();
                }
            }
        }

        /// <summary>
        /// The group change is executed through the processor. All diagram windows are then
        /// invalidated so they redraw.
        /// </summary>
        private void SetActiveAliasGroup(AliasGroup group) {
            applicationProcessor.Execute(CommandCatalog.ChangeActiveAliasGroup,
                new CommandArgument(group));
            InvalidateAllDiagramWindows(false);
        }

        /// <summary>
        /// Pixel values are converted to the selected unit at the form's DPI. Example with unit
        /// symbol u: "X: 10u; Y: 5u  [20u x 8u] 3 " followed by itemsSelectedString. Update
        /// repaints the strip immediately instead of waiting for the message loop.
        /// </summary>
        public void UpdateStatusInfo(RectangleF selectedBounds, int selectedItemCount) {
            var dpi = this.DeviceDpi;

#pragma warning disable CA1416 // 'IWin32Window.Handle' is unsupported on: 'android', 'ios', 'maccatalyst', 'tvos'
            var stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("X: ");
            stringBuilder.Append(this.infoInUnits.FromPixels(selectedBounds.X, dpi).ToString());
            stringBuilder.Append(this.infoInUnits.Symbol);
            stringBuilder.Append("; Y: ");
            stringBuilder.Append(this.infoInUnits.FromPixels(selectedBounds.Y, dpi).ToString());
            stringBuilder.Append(this.infoInUnits.Symbol);
            stringBuilder.Append("  [");
            stringBuilder.Append(this.infoInUnits.FromPixels(selectedBounds.Width, dpi).ToString());
            stringBuilder.Append(this.infoInUnits.Symbol);
            stringBuilder.Append(" x ");
            stringBuilder.Append(this.infoInUnits.FromPixels(selectedBounds.Height, dpi).ToString());
            stringBuilder.Append(this.infoInUnits.Symbol);
            stringBuilder.Append("] ");
            stringBuilder.Append(selectedItemCount.ToString());
            stringBuilder.Append(" ");
            stringBuilder.Append(this.itemsSelectedString);
            this.editorInfoToolStripStatusLabel.Text = stringBuilder.ToString();
            this.statusStrip.Update();
#pragma warning restore CA1416 // 'IWin32Window.Handle' is unsupported on: 'android', 'ios', 'maccatalyst', 'tvos'
        }
    }
}
