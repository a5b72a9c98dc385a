using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui.Utils;
using GarreTix.Controls.Base;
using GarreTix.Controls.CodeEditorControl;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.CustomTabControl;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.FormattedTextBox;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Cooperation.ItemProperties;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Idef0;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.DiagramItems.Presentation;
using ElleRen.Core.DiagramItems.Roadmap;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.DiagramItems.UserStories;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.Uml.Timing;
using ElleRen.Core.DiagramItems.Upn;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodes;
using ElleRen.Dialogs.Properties.Bpmn;
using ElleRen.Dialogs.Properties.ErdChen;
using ElleRen.Dialogs.Properties.Fields;
using ElleRen.Dialogs.Properties.Infographic;
using ElleRen.Dialogs.Properties.Roadmap;
using ElleRen.Dialogs.Properties.SysML;
using ElleRen.Dialogs.Properties.UI;
using ElleRen.Dialogs.Properties.Upn;
using ElleRen.Dialogs.Properties.UserStories;
using ElleRen.Dialogs.Properties.Uml;
using ElleRen.Dialogs.Styles;
using ElleRen.Forms.ElementBrowser;
using ElleRen.Properties;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Synchro.Synchronization;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.Charts;
using ElleRen.Controls.Documentation;

namespace ElleRen.Dialogs.Properties
{
    using Settings = ElleRen.Properties.Settings;
using AreaChart = ElleRen.Core.DiagramItems.Infographic.AreaChart;
using TableChart = ElleRen.Core.DiagramItems.Infographic.TableChart;

    public class ItemPropertiesForm : DialogForm, IPropertiesDialog
    {
        #region UI elements
        #region Tab pages

        /// <summary>
        ///   Page containing general item settings - its name and a few others depending
        ///   on the type of modeled element.
        /// </summary>
        private BetterTabPage generalTabPage;

        /// <summary>
        ///   Page for choosing style - colors, line width and others where applicable.
        /// </summary>
        private BetterTabPage styleTabPage;

        /// <summary>
        ///   Page for editing element documentation.
        /// </summary>
        private BetterTabPage documentationTabPage;

        /// <summary>
        ///   Page containing editor for Tagged values, which are additional specifications
        ///   which can be parsed and used during code generation, for example.
        /// </summary>
        private BetterTabPage taggedValuesTabPage;

        /// <summary>
        ///   Page with list of elements related to selected element, where possible.
        /// </summary>
        private BetterTabPage relatedElementsTabPage;
        private BetterTabPage partsTabPage;
        #endregion

        /// <summary>
        ///   Control for editing Tagged Values of the element.
        /// </summary>
        private TaggedValuesControl taggedValuesControl;

        /// <summary>
        ///   Control for picking element style - colors, fonts and similar parameters.
        /// </summary>
        private StylePicker stylePicker;

        /// <summary>
        ///   Control for editing element documentation.
        /// </summary>
        private MultiDocumentationControl multiDocumentationControl;

        /// <summary>
        ///   Control for displaying elements related to selected element.
        /// </summary>
        private RelatedElementsControl relatedElementsControl;

        /// <summary>
        ///   Control for element parts configuration - a multi-diagram support...
        /// </summary>
        private PartsConfigurationControl partsConfigurationControl;

        /// <summary>
        ///   Control displaying standard options for most diagram elements.
        /// </summary>
        private GeneralTabControl generalTabControl;

        #endregion

        private Project project;
        private IConcreteDiagramElement editedDiagramElement;
        private IModelElement editedModelElement;

        #region Properties

        /// <summary>
        ///   Owning project of the edited element. Must be set before showing
        ///   the window.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        /// <summary>
        ///   Diagram element which properties are being edited. Must be set before showing
        ///   the window or <c>EditedModelElement</c> must be set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IConcreteDiagramElement EditedDiagramElement
        {
            get { return editedDiagramElement; }
            set { editedDiagramElement = value; }
        }

        /// <summary>
        /// The setter keeps only diagram elements. Any other value, including a model element, is
        /// stored as null.
        /// </summary>
        object IPropertiesDialog.EditedItem
        {
            get
            {
                return editedDiagramElement;
            }
            set
            {
                editedDiagramElement = value as IConcreteDiagramElement;
            }
        }

        /// <summary>
        ///   Model element which properties are being edited. Must be set before showing
        ///   the dialog box or <c>EditedDiagramElement</c> must be set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModelElement EditedModelElement
        {
            get { return editedModelElement; }
            set { editedModelElement = value; }
        }

        #endregion

        /// <summary>
        ///   List of all of the tabs that will be displayed according to
        ///   content of this DLG...
        /// </summary>
        private List<PropertiesEditorPage> editorPages = new List<PropertiesEditorPage>();
        /// <summary>
        /// flag set during initialization to disable controls when one of 
        /// underlying fields is changed
        /// </summary>
        private bool initializing = false;
        /// <summary>
        /// Flag whether change was made, to know wether or not ask the user
        /// upon closing the dialog box...
        /// </summary>
        private bool wasChanged = false;
        private bool firstControlFocusSet = false;
        private bool readOnlyMode = false;
        #region UI elements
        /// <summary>
        ///   Ubiquitous button for confirming the dialog.
        /// </summary>
        private Button okButton;
        /// <summary>
        ///   Ubiquitous button for discarding all changes.
        /// </summary>
        private Button cancelButton;
        /// <summary>
        ///   Tab control containing 'active' tabs with editors for all possible
        ///   properties of edited element, including common ones - stuff all over
        ///   the place.
        /// </summary>
        private BetterTabControl propertiesTabControl;
        #endregion
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private IContainer components = null;
        
        #region Public Methods

        /// <summary>
        ///   Constructor for editing a diagram element in a <c>Project</c>
        /// </summary>
        public ItemPropertiesForm(Project project, IConcreteDiagramElement item)
        {
            // Each constructor runs InitializeComponent before Initialize, because BuildCommonTabs
            // and BindData use the controls it creates.
            InitializeComponent();
            editedDiagramElement = item;
            editedModelElement = item.ModelElement;
            // When the diagram element has no model element, the lock check gives false and the
            // dialog opens editable.
            Initialize(project, ((IChangeNotifiable)item.ModelElement)?.IsLocked() ?? false);
        }

        /// <summary>
        ///   Constructor for standalone editing of a element in a <c>Project</c>
        /// </summary>
        public ItemPropertiesForm(Project project, IModelElement item)
        {
            InitializeComponent();
            editedModelElement = item;
            // The model element must implement IChangeNotifiable, or this cast throws.
            Initialize(project, ((IChangeNotifiable)editedModelElement).IsLocked());
        }

        #endregion

        #region Public Methods
        /// <summary>
        ///   Basic initialization that has to be done on every constructor.
        /// </summary>
        private void Initialize(Project project, bool readOnlyMode)
        {
            // SetMinimumSize runs before the tabs are built, so layout never goes below 500 by
            // 300.
            SetMinimumSize(500, 300);

            this.project = project;
            this.readOnlyMode = readOnlyMode;
            BuildCommonTabs();
            // Both layouts set the same properties. They differ only in tab position, caption
            // alignment, borders, outline and underline.
            if (Settings.Default.PropertiesTabsPosition == TabsPosition.Left)
            {
                propertiesTabControl.TabsPosition = TabsPosition.Left;
                propertiesTabControl.TabCaptionAlignment = StringAlignment.Center;
                propertiesTabControl.ShowIcons = true;
                propertiesTabControl.UseAccentColorForActiveTabs = false;
                propertiesTabControl.DrawTabBorders = true;
                propertiesTabControl.DrawInactiveTabBackground = false;
                propertiesTabControl.DrawBodyOutline = true;
                propertiesTabControl.DrawTabUnderline = false;
                propertiesTabControl.ActiveTabFont = new Font(propertiesTabControl.Font, FontStyle.Bold);
            }
            else
            {
                propertiesTabControl.TabsPosition = TabsPosition.Top;
                propertiesTabControl.TabCaptionAlignment = StringAlignment.Near;
                propertiesTabControl.ShowIcons = true;
                propertiesTabControl.UseAccentColorForActiveTabs = false;
                propertiesTabControl.DrawTabBorders = false;
                propertiesTabControl.DrawInactiveTabBackground = false;
                propertiesTabControl.DrawBodyOutline = false;
                propertiesTabControl.DrawTabUnderline = true;
                propertiesTabControl.ActiveTabFont = new Font(propertiesTabControl.Font, FontStyle.Bold);
            }
            // BindData runs last because it needs project, readOnlyMode and the common tabs to be
            // in place.
            BindData();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without this feature, OK is hidden, so no edits can be applied. The dialog can still
            // be opened and closed.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditPropertiesDialog))
            {
                okButton.Visible = false;
            }

            // The documentation toolbar is updated here because the control's final visibility is
            // known only once the form has loaded.
            multiDocumentationControl.UpdateToolbarVisibility();
        }

        ///<summary>
        ///  Initialize all editors.
        ///</summary>
        private void BindData()
        {
            // While this is true, NotifyChange ignores changes, so filling the editors with
            // existing values does not trigger the close prompt.
            initializing = true;
            bool modernIcons = Settings.Default.UseOutlineRibbonIcons;
            // With outline icons on, the named workspace icon is used. If the setting is off or
            // the key has no icon, the fallback bytes are used, and with no fallback the FieldsTab
            // icon.
            AnyImage tabDef(string key, byte[]? fallback = null) => (modernIcons
                                                                      ? WorkspaceCommandIcons.Get(key)
                                                                      : null)
                                                                     ?? SvgIcon.FromBytes(fallback ?? Resources.Properties.Resources.FieldsTab);
            AnyImage tabAttributes = tabDef("PropTabAttributes");
            // The element name is put in front of the localized title. This assumes the model
            // element implements INamedItem.
            Text = ((INamedItem)editedModelElement).Name + " - " + Text;

            // The general tab needs the tagged-values control, so it is linked before the tagged
            // values are loaded below.
            generalTabControl.AssociatedTaggedValuesControl = taggedValuesControl;
            generalTabControl.Project = project;
            generalTabControl.EditedDiagramElement = editedDiagramElement;
            generalTabControl.EditedModelElement = editedModelElement;

            stylePicker.LoadStyle(editedModelElement);

            LoadTaggedValues();
            relatedElementsControl.ContextItem = editedModelElement;
            
            // Documentation is loaded from the model element only. The second argument is left
            // null here.
            multiDocumentationControl.SetDocumentationsFrom(editedModelElement, null);
            multiDocumentationControl.Project = project;

            List<PropertiesEditorPage> editorsPages = new List<PropertiesEditorPage>();
            List<BetterTabPage> associatedTabPages = new List<BetterTabPage>();
            // Multi-part elements skip these interface-based tabs. They get their field tabs from
            // their compartments in the branch further down.
            if (editedModelElement is not IAbstractMultiPartElement)
            {
                if (editedModelElement is IElementWithAttributes)
                {
                    associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                 LocalizedFormName,
                                                                 "Form",
                                                                 "Attributes")) { Icon = tabAttributes });
                    editorsPages.Add(new Fields.AttributesControl(this, project));
                }
                if (editedModelElement is IElementWithOperations)
                {
                    associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                 LocalizedFormName,
                                                                 "Form",
                                                                 "Operations")) { Icon = tabAttributes });
                    editorsPages.Add(new Fields.OperationsControl(this, project));
                }
                if (editedModelElement is IElementWithEnumerationItems)
                {
                    associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                 LocalizedFormName,
                                                                 "Form",
                                                                 "EnumerationItems")) { Icon = tabAttributes });
                    editorsPages.Add(new Fields.EnumerationValuesControl(this, project));
                }
                if (editedModelElement is IElementWithRules)
                {
                    associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                 LocalizedFormName,
                                                                 "Form",
                                                                 "Rules")) { Icon = tabAttributes });
                    editorsPages.Add(new Fields.RulesControl(this, project));
                }
                if (editedModelElement is IElementWithReceptions)
                {
                    associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                 LocalizedFormName,
                                                                 "Form",
                                                                 "Receptions")) { Icon = tabAttributes });
                    editorsPages.Add(new Fields.ReceptionsControl(this, project));
                }
            }
            // From here on, the first matching type wins, so an element gets the tabs of only one
            // branch. A more derived type must be tested before any base type or interface it also
            // matches.
            if (editedModelElement is UmlClass)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "TemplateParameters")) { Icon = tabAttributes });
                editorsPages.Add(new TemplateParamsDefinitionControl(this, project));
            }
            else if (editedModelElement is UpnProcess)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "Attachments")) { Icon = tabAttributes });
                editorsPages.Add(new Dialogs.Properties.Upn.AttachmentsDefinitionControl(this, project));
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "Resources")) { Icon = tabAttributes });
                editorsPages.Add(new Dialogs.Properties.Upn.ResourcesDefinitionControl(this, project));
            }
            else if (editedModelElement is IUmlElementWithTriggers)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlTriggers")) { Icon = tabAttributes });
                editorsPages.Add(new TriggersDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlCommunicationMessage)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlCommunicationMessage")) { Icon = tabAttributes });
                editorsPages.Add(new CommunicationMessageDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlAssociation)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "Relationship")) { Icon = tabAttributes });
                editorsPages.Add(new RelationDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlSequenceAction)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "SequenceMessage")) { Icon = tabAttributes });
                editorsPages.Add(new MessageDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlComponent)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlComponentInterfaces")) { Icon = tabAttributes });
                editorsPages.Add(new Uml.ComponentInterfacesDefinitionControl(this, project));
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlComponentRealizations")) { Icon = tabAttributes });
                editorsPages.Add(new Uml.ComponentRealizationsDefinitionControl(this, project));
            }
            else if (editedModelElement is ElleRen.Core.DiagramItems.Roadmap.Roadmap)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "Roadmap")) { Icon = tabAttributes });
                editorsPages.Add(new Roadmap.RoadmapDefinitionControl(this, project));
            }
            else if (editedModelElement is RoadmapLabel)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "RoadmapLabel")) { Icon = tabAttributes });
                editorsPages.Add(new Roadmap.LabelDefinitionControl(this, project));
            }
            else if (editedModelElement is RoadmapMilestone)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "RoadmapMilestone")) { Icon = tabAttributes });
                editorsPages.Add(new Roadmap.MilestoneDefinitionControl(this, project));
            }
            else if (editedModelElement is Idef0Activity)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "KeyPerformanceIndicators")) { Icon = tabAttributes });
                editorsPages.Add(new Idef0.KpiDefinitionControl(this, project));
            }
            else if (editedModelElement is IErdEntity)
            {
                // A plain ErdEntity gets entity, attributes, indexes, data and XOR-group tabs, in
                // that order. Any other IErdEntity gets only the attributes tab.
                if (editedModelElement is ErdEntity)
                {
                    EntityControl entityControl = new EntityControl(this, project);
                    associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                 LocalizedFormName,
                                                                 "Form",
                                                                 "ErdEntity")) { Icon = tabAttributes });
                    editorsPages.Add(entityControl);
                }

                EntityAttributesControl attributesControl = new EntityAttributesControl(this, project);
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "ErdAttributes")) { Icon = tabAttributes });
                editorsPages.Add(attributesControl);

                if (editedModelElement is ErdEntity)
                {
                    EntityIndexesControl indexesControl = new EntityIndexesControl(this, project);
                    associatedTabPages.Add(
                                        new BetterTabPage(
                                            Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "ErdIndexes")) { Icon = tabAttributes });
                    editorsPages.Add(indexesControl);
                    // The attributes editor is given the indexes editor so it can reach the
                    // indexes while the dialog is open. Both must come from this same dialog.
                    attributesControl.EntityIndexesControl = indexesControl;

                    associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                 LocalizedFormName,
                                                                 "Form",
                                                                 "ErdData")) { Icon = tabAttributes });
                    editorsPages.Add(new EntityDataControl(this, project));

                    associatedTabPages.Add(new BetterTabPage(
                                               Localizer.Instance.GetLocalized(
                                                   LocalizedFormName, "Form", "ErdXorGroups")) { Icon = tabAttributes });
                    editorsPages.Add(new EntityXorGroupsControl(this, project));
                }
            }
            else if (editedModelElement is ErdRelation)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "ErdRelation")) { Icon = tabAttributes });
                editorsPages.Add(new ErdRelationDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlState)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlState")) { Icon = tabAttributes });
                editorsPages.Add(new StateDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlTimingFrame)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "TimingTickMarkValues")) { Icon = tabAttributes });
                editorsPages.Add(new TickMarkValuesDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlTimingLifeline)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "TimingStates")) { Icon = tabAttributes });
                TimingStatesControl statesControl = new TimingStatesControl(this, project);
                editorsPages.Add(statesControl);

                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "TimingEvents")) { Icon = tabAttributes });
                TimingEventDefinitionControl eventControl = new TimingEventDefinitionControl(this, project);
                editorsPages.Add(eventControl);
                // The states editor is given the events editor, so the TimingStates tab must be
                // built before or along with the TimingEvents tab.
                statesControl.EventControl = eventControl;
            }
            else if (editedModelElement is UmlActivity)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlActivityParameters")) { Icon = tabAttributes });
                editorsPages.Add(new Uml.ActivityDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlFragment)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlFragment")) { Icon = tabAttributes });
                editorsPages.Add(new FragmentDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlFrame)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlFrame")) { Icon = tabAttributes });
                editorsPages.Add(new FrameDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlObject)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlObject")) { Icon = tabAttributes });
                editorsPages.Add(new ObjectDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlInteractionUse)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlInteractionUse")) { Icon = tabAttributes });
                editorsPages.Add(new Uml.InteractionUseDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlSwimlane)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlSwimlane")) { Icon = tabAttributes });
                editorsPages.Add(new SwimlaneDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlUseCase)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlUseCase")) { Icon = tabAttributes });
                editorsPages.Add(new UseCaseDefinitionControl(this, project));
            }
            else if (editedModelElement is UmlTemplateBinding)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlTemplateBinding")) { Icon = tabAttributes });
                editorsPages.Add(new Uml.TemplateBindingsControl(this, project));
            }
            else if (editedModelElement is SysMLFrame)
            {
                // SysML frames reuse the "UmlFrame" caption key but get their own SysML editor.
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UmlFrame")) { Icon = tabAttributes });
                editorsPages.Add(new SysML.FrameDefinitionControl(this, project));
            }
            else if (editedModelElement is ElleRen.Core.DiagramItems.UserInterface.UIGrid)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UIGridColumns")) { Icon = tabAttributes });
                editorsPages.Add(new UI.GridColumnsDefinitionControl(this, project));
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UIGridRows")) { Icon = tabAttributes });
                editorsPages.Add(new UI.GridRowsDefinitionControl(this, project));
            }
            else if (editedModelElement is UIListBox)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UIListBox")) { Icon = tabAttributes });
                editorsPages.Add(new UI.ListBoxDefinitionControl(this, project));
            }
            else if (editedModelElement is UITabControl)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UITabControl")) { Icon = tabAttributes });
                editorsPages.Add(new Dialogs.Properties.UI.TabControlDefinitionControl(this, project));
            }
            else if (editedModelElement is UIMenu)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "UIMenu")) { Icon = tabAttributes });
                editorsPages.Add(new Dialogs.Properties.UI.MenuDefinitionControl(this, project));
            }
            else if (editedModelElement is ErdChenAttribute)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "ErdChenAttribute")) { Icon = tabAttributes });
                editorsPages.Add(new Dialogs.Properties.ErdChen.ErdChenAttributeControl(this, project));
            }
            else if (editedModelElement is ErdChenEntity)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "ErdChenEntity")) { Icon = tabAttributes });
                editorsPages.Add(new Dialogs.Properties.ErdChen.ErdChenEntityControl(this, project));
            }
            else if (editedModelElement is ErdChenParticipation)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "ErdChenParticipation")) { Icon = tabAttributes });
                editorsPages.Add(new ErdChen.ErdChenParticipationControl(this, project));
            }
            else if (editedModelElement is ErdChenRelationship)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "ErdChenRelationship")) { Icon = tabAttributes });
                editorsPages.Add(new ErdChen.ErdChenRelationshipControl(this, project));
            }
            else if (editedModelElement is PresentationDiagramView)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "PresentationDiagramView")) { Icon = tabAttributes });
                editorsPages.Add(new Presentation.DiagramViewDefinitionControl(this, project));
            }
            else if (editedModelElement is INode)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "Node")) { Icon = tabAttributes });
                editorsPages.Add(new Dialogs.Properties.BehaviorTrees.NodeDefinitionControl(this, project));
            }
            else if (editedModelElement is UserStory)
            {
                associatedTabPages.Add(new BetterTabPage(
                                           Localizer.Instance.GetLocalized(
                                               LocalizedFormName, "Form", "UserStory")) { Icon = tabAttributes });
                editorsPages.Add(new UserStories.UserStoryControl(this, project));
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "KnownFacts")) { Icon = tabAttributes });
                editorsPages.Add(new UserStories.KnownFactsControl(this, project));
            }
            else if (editedModelElement is Sprint)
            {
                associatedTabPages.Add(new BetterTabPage(
                                           Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "Sprint")) { Icon = tabAttributes });
                editorsPages.Add(new UserStories.SprintControl(this, project));
            }
            else if (editedModelElement is CrcCard)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                    LocalizedFormName,
                                                                    "Form",
                                                                    "CrcCardHeader")) { Icon = tabAttributes });
                editorsPages.Add(new CrcCardHeaderDefinitionControl(this, project));
                associatedTabPages.Add(
                                    new BetterTabPage(Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "CrcCard")) { Icon = tabAttributes });
                editorsPages.Add(new CrcCardDefinitionControl(this, project));
            }
            else if (editedModelElement is IAbstractMultiPartElement multiPartElement)
            {
                foreach (IElementCompartment compartment in multiPartElement.Compartments)
                {
                    if (compartment is IOperationsCompartment)
                    {
                        associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                     LocalizedFormName,
                                                                     "Form",
                                                                     "Operations")) { Icon = tabAttributes });
                        editorsPages.Add(new OperationsCompartmentControl(
                                                            this,
                                                            project,
                                                            (IOperationsCompartment)compartment));
                    }
                    else if (compartment is IAttributesCompartment)
                    {
                        // The caption key is the compartment type's name, so two attribute
                        // compartments of different types get different captions.
                        associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                     LocalizedFormName,
                                                                     "Form",
                                                                     compartment.Type.Name)) { Icon = tabAttributes });
                        editorsPages.Add(new AttributesCompartmentControl(
                                                            this,
                                                            project,
                                                            (IAttributesCompartment)compartment));
                    }
                    else if (compartment is IConstraintsCompartment)
                    {
                        associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                                     LocalizedFormName,
                                                                     "Form",
                                                                     compartment.Type.Name)) { Icon = tabAttributes });
                        editorsPages.Add(new ConstraintsCompartmentControl(
                                                            this,
                                                            project,
                                                            (IConstraintsCompartment)compartment));
                    }
                }
            }
            else if (editedModelElement is BpmnChoreographyTask)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "BpmnChoreographyTask")) { Icon = tabAttributes });
                editorsPages.Add(new Bpmn.ChoreographyDefinitionControl(this, project));
            }
            else if (editedModelElement is BpmnChoreographySubProcess)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "BpmnSubChoreography")) { Icon = tabAttributes });
                editorsPages.Add(new Bpmn.SubChoreographyDefinitionControl(this, project));
            }
            else if (editedModelElement is BpmnEvent)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "BpmnEvent")) { Icon = tabAttributes });
                editorsPages.Add(new Bpmn.EventDefinitionControl(this, project));
            }
            else if (editedModelElement is BpmnTask)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "BpmnTask")) { Icon = tabAttributes });
                editorsPages.Add(new Bpmn.TaskDefinitionControl(this, project));
                // Tasks and sub-processes both get a BPMN resources tab. Each builds its own
                // ResourcesDefinitionControl instance.
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "BpmnResources")) { Icon = tabAttributes });
                editorsPages.Add(new Bpmn.ResourcesDefinitionControl(this, project));
            }
            else if (editedModelElement is BpmnSubProcess)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "BpmnSubProcess")) { Icon = tabAttributes });
                editorsPages.Add(new Bpmn.SubProcessDefinitionControl(this, project));
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "BpmnResources")) { Icon = tabAttributes });
                editorsPages.Add(new Bpmn.ResourcesDefinitionControl(this, project));
            }
            else if (editedModelElement is BpmnTransaction)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "BpmnTransaction")) { Icon = tabAttributes });
                editorsPages.Add(new Bpmn.TransactionDefinitionControl(this, project));
            }
            else if (editedModelElement is BpmnGateway)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "BpmnGateway")) { Icon = tabAttributes });
                editorsPages.Add(new Bpmn.GatewayDefinitionControl(this, project));
            }
            else if (editedModelElement is BpmnResource)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "BpmnParameters")) { Icon = tabAttributes });
                editorsPages.Add(new Bpmn.ResourceParametersDefinitionControl(this, project));
            }
            else if (editedModelElement is AreaChart)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "AreaChart")) { Icon = tabAttributes });
                editorsPages.Add(new Infographic.AreaChartDefinitionControl(this, project));
            }
            else if (editedModelElement is CircularChart)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "CircularChart")) { Icon = tabAttributes });
                editorsPages.Add(new Infographic.CircularChartDefinitionControl(this, project));
            }
            else if (editedModelElement is TableChart)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "TableChart")) { Icon = tabAttributes });
                editorsPages.Add(new Infographic.TableChartDefinitionControl(this, project));
            }

            // The tests from here on are not part of the chain above. They can add tabs on top of
            // whatever branch matched.
            if (editedModelElement is IDataSummaryElement)
            {
                associatedTabPages.Add(new BetterTabPage(Localizer.Instance.GetLocalized(
                                                             LocalizedFormName,
                                                             "Form",
                                                             "Data")) { Icon = tabAttributes });
                editorsPages.Add(new Infographic.DataSeriesDefinitionControl(this, project));
            }

            if (editedModelElement is IElementWithSysMLFields)
            {
                associatedTabPages.Add(new BetterTabPage(
                                           Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "Fields")) { Icon = tabAttributes });
                editorsPages.Add(new SysML2.UsageFieldsControl(this, project));
            }

            if (editedModelElement is IElementWithSysMLAliases)
            {
                associatedTabPages.Add(new BetterTabPage(
                                           Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "Aliases")) { Icon = tabAttributes });
                editorsPages.Add(new SysML2.AliasesControl(this, project));
            }

            // A standalone model element (no diagram element) or a diagram element that has a
            // model gets the cooperation and associated-diagrams tabs. A diagram element without a
            // model loses the general, documentation, tagged-value and related-element tabs
            // instead.
            if (editedDiagramElement == null || editedDiagramElement.HasModel)
            {
                associatedTabPages.Add(
                                    new BetterTabPage(
                                        Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "Cooperation")) { Icon = SvgIcon.FromBytes(Resources.Properties.Resources.CooperationTab) });
                editorsPages.Add(new CooperationPropertiesPanel(this, project));
                
                associatedTabPages.Add(
                                    new BetterTabPage(
                                        Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "AssociatedDiagrams")) { Icon = SvgIcon.FromBytes(Resources.Properties.Resources.AssociatedDiagramsTab) });
                editorsPages.Add(new AssociatedDiagramsControl(this, project));
            }
            else
            {
                propertiesTabControl.TabPages.Remove(documentationTabPage);
                propertiesTabControl.TabPages.Remove(generalTabPage);
                propertiesTabControl.TabPages.Remove(taggedValuesTabPage);
                propertiesTabControl.TabPages.Remove(relatedElementsTabPage);
            }

            // Source-code owners get the multi-file editor. Only when that test fails does a
            // single source-code element get the single editor.
            if (editedModelElement is ISourceCodeOwner)
            {
                associatedTabPages.Add(
                                    new BetterTabPage(
                                        Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "SourceCodes")) { Icon = SvgIcon.FromBytes(Resources.Properties.Resources.SourceCodeTab) });
                editorsPages.Add(new MultiSourceCodeControl(this, project));
            }
            else if (editedModelElement is ISourceCodeElement)
            {
                associatedTabPages.Add(
                                    new BetterTabPage(
                                        Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "SourceCode")) { Icon = SvgIcon.FromBytes(Resources.Properties.Resources.SourceCodeTab) });
                editorsPages.Add(new SourceCodeDefinitionControl(this, project));
            }

            // The parts tab works on a diagram element, so it is removed when only a model element
            // is being edited.
            if (editedDiagramElement != null)
            {
                partsConfigurationControl.Element = editedDiagramElement;
            }
            else
            {
                propertiesTabControl.TabPages.Remove(partsTabPage);  
            }
            
            // Reading Handle forces the tab control's window handle to be created before the
            // editor pages are inserted below.
            nint retrieveHandle = propertiesTabControl.Handle;
            // editorsPages and associatedTabPages are filled in pairs above. Index i in one list
            // must belong to index i in the other, so every editor Add needs exactly one tab-page
            // Add next to it.
            for (int i = 0; i < editorsPages.Count; i++)
            {
                Control control = editorsPages[i];
                control.Dock = DockStyle.Fill;
                BetterTabPage tabPage = associatedTabPages[i];
                bool wasDataLoaded = false;
                // unfortunately data retrieving needs data from allready docked controls
                control.Parent = this;
                if (editedDiagramElement != null)
                {
                    wasDataLoaded = editorsPages[i].LoadData(editedDiagramElement);
                }
                else
                {
                    wasDataLoaded = editorsPages[i].LoadData(editedModelElement);
                }
                // The editor is detached whether or not it loaded. Pages that return false are
                // never shown and never saved.
                control.Parent = null;
                if (wasDataLoaded)
                {
                    if (tabPage != null)
                    {
                        // With outline icons on, the icon is replaced by the one for the page's
                        // type. If that key has no icon, the icon set at construction stays.
                        if (modernIcons) tabPage.Icon = WorkspaceCommandIcons.Get(GetModernTabIconKey(editorsPages[i])) ?? tabPage.Icon;
                        tabPage.Controls.Add(control);
                        // Pages are inserted after the first tab. Position 1 + i keeps the order
                        // in which they were built: the page with i = 0 goes to index 1, i = 1 to
                        // index 2.
                        propertiesTabControl.InsertTabPage(1 + i, tabPage);
                    }
                    // Only pages that loaded data go into editorPages. That list alone drives
                    // saving in OkButton_Click and tab activation handling.
                    editorPages.Add(editorsPages[i]);
                }
            }

            // These flags are checked after all pages are inserted, so the general, style and
            // documentation tabs are removed by reference and not by index.
            if (!editedModelElement.HasGeneralSettings)
                propertiesTabControl.TabPages.Remove(generalTabPage);
            if (!editedModelElement.HasStyleSettings)
                propertiesTabControl.TabPages.Remove(styleTabPage);
            if (!editedModelElement.HasDocumentationSettings)
                propertiesTabControl.TabPages.Remove(documentationTabPage);
            // initializing is cleared only after every page has loaded. Change notifications
            // raised while the values load therefore never mark the dialog as changed.
            initializing = false;

            // Read-only mode is applied last, so it reaches the controls of every editor page just
            // inserted.
            if (readOnlyMode) SetReadOnlyMode();
        }

        /// <summary>
        /// Creates all tab pages for universal tabs that are not bound to any specific 
        /// combination of diagram/model elements in project, that is Description, Documentation,
        /// Style and Tagged values
        /// </summary>
        private void BuildCommonTabs()
        {
            generalTabPage = new BetterTabPage();
            generalTabPage.Name = "generalTabPage";
            generalTabPage.Text = "General";
            bool modernIcons = Settings.Default.UseOutlineRibbonIcons;
            generalTabPage.Icon = (modernIcons ? WorkspaceCommandIcons.Get("PropTabGeneral") : null)
                                  ?? SvgIcon.FromBytes(Resources.Properties.Resources.HomeTab);
            generalTabControl = new GeneralTabControl();
            generalTabControl.DataChanged +=
                GeneralTabControl_DataChanged;
            generalTabControl.Dock = DockStyle.Fill;
            generalTabPage.AddControl(generalTabControl);
            propertiesTabControl.AddTabPage(generalTabPage);
            // The general tab is made active first. BindData may remove it later, in which case
            // OnActivated picks the first remaining tab.
            propertiesTabControl.ActiveTab = generalTabPage;

            styleTabPage = new BetterTabPage();
            styleTabPage.Name = "styleTabPage";
            styleTabPage.Text = "Style";
            styleTabPage.Icon = (modernIcons ? WorkspaceCommandIcons.Get("PropTabStyle") : null)
                                ?? SvgIcon.FromBytes(Resources.Properties.Resources.StyleTab);
            stylePicker = new StylePicker();
            stylePicker.SelectedStyleChanged +=
                StylePicker_StyleChanged;
            stylePicker.Dock = DockStyle.Fill;
            styleTabPage.AddControl(stylePicker);
            propertiesTabControl.AddTabPage(styleTabPage);

            documentationTabPage = new BetterTabPage();
            documentationTabPage.Name = "documentationTabPage";
            documentationTabPage.Text = "Documentation";
            documentationTabPage.Icon = (modernIcons ? WorkspaceCommandIcons.Get("PropTabDocumentation") : null)
                                        ?? SvgIcon.FromBytes(Resources.Properties.Resources.DocumentationTab);
            multiDocumentationControl = new MultiDocumentationControl();
            multiDocumentationControl.Dock = DockStyle.Fill;
            documentationTabPage.AddControl(multiDocumentationControl);
            propertiesTabControl.AddTabPage(documentationTabPage);

            taggedValuesTabPage = new BetterTabPage();
            taggedValuesTabPage.Name = "taggedValuesTabPage";
            taggedValuesTabPage.Text = "TaggedValues";
            taggedValuesTabPage.Icon = (modernIcons ? WorkspaceCommandIcons.Get("PropTabTaggedValues") : null)
                                       ?? SvgIcon.FromBytes(Resources.Properties.Resources.TaggedValuesTab);
            taggedValuesControl = new TaggedValuesControl();
            taggedValuesControl.Dock = DockStyle.Fill;
            taggedValuesControl.TaggedValuesChanged +=
                TaggedValuesControl_TaggedValuesChanged;
            taggedValuesTabPage.AddControl(taggedValuesControl);
            propertiesTabControl.AddTabPage(taggedValuesTabPage);

            relatedElementsTabPage = new BetterTabPage();
            relatedElementsTabPage.Name = "relatedElementsTabPage";
            relatedElementsTabPage.Text = "RelatedElements";
            relatedElementsTabPage.Icon = (modernIcons ? WorkspaceCommandIcons.Get("PropTabRelatedElements") : null)
                                          ?? SvgIcon.FromBytes(Resources.Properties.Resources.RelatedElementsTab);
            relatedElementsControl = new RelatedElementsControl();
            relatedElementsControl.Dock = DockStyle.Fill;
            relatedElementsTabPage.AddControl(relatedElementsControl);
            propertiesTabControl.AddTabPage(relatedElementsTabPage);

            partsTabPage = new BetterTabPage();
            partsTabPage.Name = "partsTabPage";
            partsTabPage.Text = "Parts";
            partsTabPage.Icon = (modernIcons ? WorkspaceCommandIcons.Get("PropTabParts") : null)
                                ?? SvgIcon.FromBytes(Resources.Properties.Resources.ElementPartsTab);
            partsConfigurationControl = new PartsConfigurationControl();
            partsConfigurationControl.Dock = DockStyle.Fill;
            partsTabPage.AddControl(partsConfigurationControl);
            propertiesTabControl.AddTabPage(partsTabPage);
        }

        /// <summary>
        /// Converts properties page to icon token.
        /// </summary>
        private static string GetModernTabIconKey(PropertiesEditorPage page)
            => page switch
            {
                OperationsControl or Fields.OperationsCompartmentControl => "PropTabOperations",
                EnumerationValuesControl or UI.ListBoxDefinitionControl or UI.MenuDefinitionControl => "PropTabEnumerationItems",
                RulesControl or Fields.ConstraintsCompartmentControl => "PropTabRules",
                ReceptionsControl => "PropTabReceptions",
                TemplateParamsDefinitionControl or Uml.TemplateBindingsControl or Uml.ActivityDefinitionControl
                    or Bpmn.ResourceParametersDefinitionControl => "PropTabTemplateParameters",
                CooperationPropertiesPanel => "PropTabCooperation",
                AssociatedDiagramsControl or Presentation.DiagramViewDefinitionControl => "PropTabAssociatedDiagrams",
                MultiSourceCodeControl or SourceCodeDefinitionControl => "PropTabSourceCode",
                Upn.AttachmentsDefinitionControl => "InsertLink",
                Upn.ResourcesDefinitionControl or Bpmn.ResourcesDefinitionControl => "AddResourceItem",
                TriggersDefinitionControl or TimingEventDefinitionControl or Bpmn.EventDefinitionControl => "Simulate",
                RelationDefinitionControl or ErdRelationDefinitionControl or ErdChen.ErdChenRelationshipControl
                    or ErdChen.ErdChenParticipationControl => "RouteRelation",
                MessageDefinitionControl or CommunicationMessageDefinitionControl => "SendByEmail",
                EntityControl or ErdChen.ErdChenEntityControl => "FieldProperties",
                EntityIndexesControl => "Sort",
                EntityDataControl or Infographic.DataSeriesDefinitionControl or UI.GridColumnsDefinitionControl
                    or UI.GridRowsDefinitionControl or Infographic.TableChartDefinitionControl => "InsertTable",
                UseCaseDefinitionControl => "UseCases",
                UserStories.UserStoryControl => "UserStories",
                UserStories.KnownFactsControl => "PropTabDocumentation",
                UserStories.SprintControl => "Refresh",
                Bpmn.TaskDefinitionControl or Bpmn.ChoreographyDefinitionControl or Bpmn.SubProcessDefinitionControl
                    or Bpmn.SubChoreographyDefinitionControl or Bpmn.TransactionDefinitionControl => "GlobalTasks",
                SysML2.AliasesControl => "Aliases",
                _ => "PropTabAttributes"
            };

        /// <summary>
        /// Makes controls allowing to change the values read-only. This is
        /// supposed to be done when the item is read-only for real, e.g. locked
        /// when synchronizing with a team server
        /// </summary>
        private void SetReadOnlyMode()
        {
            // Every nested control is visited, including those on editor pages inserted by
            // BindData. Each control gets at most one of the treatments below, because every match
            // ends with continue.
            List<Control> allControls = ControlUtils.GetAllControls(Controls);
            foreach (Control control in allControls)
            {
                // A TextBox inside a FormattedTextBox is left alone. The FormattedTextBox itself
                // is made read-only further down.
                TextBox textBox = control as TextBox;
                if (textBox != null && ControlUtils.FindParent<FormattedTextBox>(control) == null)
                {
                    textBox.ReadOnly = true;
                    continue;
                }
                CodeEditor codeEditor = control as CodeEditor;
                if (codeEditor != null)
                {
                    codeEditor.IsReadOnly = true;
                    continue;
                }
                FastGrid fastGrid = control as FastGrid;
                if (fastGrid != null)
                {
                    fastGrid.AllowEditing = false;
                    continue;
                }
                // Every button is disabled, including OK and Cancel, and tab-page buttons such as
                // add or remove.
                Button button = control as Button;
                if (button != null)
                {
                    button.Enabled = false;
                    continue;
                }
                ComboBox comboBox = control as ComboBox;
                if (comboBox != null)
                {
                    comboBox.Enabled = false;
                    continue;
                }
                ThemedComboBox themedCombo = control as ThemedComboBox;
                if (themedCombo != null)
                {
                    themedCombo.Enabled = false;
                    continue;
                }
                ThemedTextBox themedTextBox = control as ThemedTextBox;
                if (themedTextBox != null)
                {
                    themedTextBox.ReadOnly = true;
                    continue;
                }
                RadioButton radioButton = control as RadioButton;
                if (radioButton != null)
                {
                    radioButton.Enabled = false;
                    continue;
                }
                CheckBox checkBox = control as CheckBox;
                if (checkBox != null)
                {
                    checkBox.Enabled = false;
                    continue;
                }
                FormattedTextBox formattedTextBox = control as FormattedTextBox;
                if (formattedTextBox != null)
                {
                    formattedTextBox.ReadOnly = true;
                    continue;
                }
            }
            // enable the cancel button (close button)
            cancelButton.Enabled = true;
        }

        #endregion

        /// <summary>
        ///   Handles click on "OK" button - applies all changes to model.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Every edit from every tab is collected here and run as one CombinedCommand, so the
            // whole dialog is one undoable change. Pages never change the model directly.
            List<GarreTix.Common.Commands.Command> subCommands = new List<GarreTix.Common.Commands.Command>();
            // The general, tagged-value and style commands are added even when nothing changed.
            // Only the parts command and the per-page commands are checked for null.
            subCommands.Add(generalTabControl.GetSaveCommand());
            // Documentation commands are requested for a one-element list holding just the edited
            // model element.
            subCommands.AddRange(multiDocumentationControl.GetChangeCommands(new List<IDocumentable>{(IDocumentable)editedModelElement}));
            Command partsCommand = partsConfigurationControl.GetCommand();
            if (partsCommand != null) subCommands.Add(partsCommand);
            subCommands.Add(SaveTaggedValues());
            // Each loaded page is asked for a save command twice. This pass uses the diagram
            // element and the second pass uses the model element. Pages that have nothing for one
            // kind return null and are skipped.
            foreach (PropertiesEditorPage page in editorPages)
            {
                // The element is passed by ref, so a page can replace it. Every later page and the
                // layout refresh below then see the replacement, so the order of editorPages
                // matters.
                Command editorSaveCommand = page.GetSaveCommand(ref editedDiagramElement);
                if (editorSaveCommand != null)
                    subCommands.Add(editorSaveCommand);
            }
            // The model-element pass runs only while a model element is set. A page may have
            // cleared it through the ref argument.
            if (editedModelElement != null)
            {
                foreach (PropertiesEditorPage page in editorPages)
                {
                    Command editorSaveCommand = page.GetSaveCommand(ref editedModelElement);
                    if (editorSaveCommand != null)
                        subCommands.Add(editorSaveCommand);
                }
            }
            // The style command comes last, after any element replacement by the pages.
            subCommands.Add(stylePicker.GetStyleCommand(editedModelElement));
            CombinedCommand combinedCommand =
                new CombinedCommand("ElementPropertiesChanged", subCommands);
            // Everything is executed in one call. If a sub-command fails, what happens to the
            // others depends on CombinedCommand and Project.Execute.
            project.Execute(combinedCommand);
            // The layout is invalidated and then rebuilt, because the saved values can change the
            // element's size or text. Standalone model elements have no layout to refresh.
            if (editedDiagramElement != null)
            {
                editedDiagramElement.InvalidateLayout();
                editedDiagramElement.RefreshLayout();
            }
            // okButton has DialogResult.OK, so OnFormClosing skips the unsaved-changes question on
            // this path.
            Close();
        }

        private Command SaveTaggedValues()
        {
            return
                taggedValuesControl.GetTaggedValuesCommand(editedModelElement);
        }

        private void LoadTaggedValues()
        {
            taggedValuesControl.Project = project;
            // The tagged values are copied into a new list, so edits stay in the control until OK
            // builds the save command.
            taggedValuesControl.TaggedValues =
                new List<TaggedValue>(
                    ((ITaggedValuable)editedModelElement).TaggedValues);
            // Default tagged values are added after the copy, so they appear next to the element's
            // existing values.
            taggedValuesControl.AddDefaultTaggedValues(
                editedModelElement);
        }

        #region Localization
        /// <summary>
        ///   Applies localization to the form and its controls.
        /// </summary>
        public override SpecializedLocalizer ApplyLocalization()
        {
            // Set the localized values of each control’s Text property.
            Dictionary<string, Component> applicableControls =
                new Dictionary<string, Component>
                {
                    {"Title", this},
                    {"OK", okButton},
                    {"Cancel", cancelButton}
                };
            Localizer.Instance.LocalizeComponents(
                LocalizedFormName, "Form", applicableControls);

            SpecializedLocalizer specLocalizer =
                Localizer.Instance.GetSpecializedLocalizer(
                    LocalizedFormName, "Form");
            generalTabPage.Text = specLocalizer.Get("General", true);
            styleTabPage.Text = specLocalizer.Get("Style", true);
            documentationTabPage.Text = specLocalizer.Get("Documentation", true);
            taggedValuesTabPage.Text = specLocalizer.Get("TaggedValues", true);
            relatedElementsTabPage.Text = specLocalizer.Get("RelatedElements", true);
            // Only the form title, the buttons and the five tab captions named here are localized.
            // Per-type captions are localized in BindData, and the parts caption keeps its text
            // from BuildCommonTabs.
            return null;
        }

        public override string LocalizedFormName
        {
            get { return @"ItemPropertiesForm"; }
        }
        #endregion

        #region IPropertiesDialog + external access
        /// <summary>
        /// Show the tab page for style setting.
        /// </summary>
        internal void ShowStyleTab()
        {
            propertiesTabControl.ActiveTab =
                styleTabPage;
        }

        /// <summary>
        /// Show the tab page with documentation.
        /// </summary>
        internal void ShowDocumentationTab()
        {
            // This can be called when the documentation tab is unavailable, in which case nothing
            // happens.
            if (documentationTabPage == null)
                return;
            propertiesTabControl.ActiveTab =
                documentationTabPage;
            if (multiDocumentationControl != null)
            {
                multiDocumentationControl.FocusText();
            }
        }

        /// <summary>
        /// Show the tab page with tagged values.
        /// </summary>
        internal void ShowTaggedValuesTab()
        {
            propertiesTabControl.ActiveTab =
                taggedValuesTabPage;
        }
        #endregion

        /// <summary>
        /// Activates the first tab page when the form is activated and no tab is active.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // A tab is activated only when none is, such as after the general tab was removed. At
            // least one tab page must remain.
            if (propertiesTabControl.ActiveTab == null)
                propertiesTabControl.ActiveTab = propertiesTabControl.TabPages[0];
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            
            // When ShowDocumentationTab was called before the form was shown, focus is set again
            // here, because focus set before showing does not stick.
            if (propertiesTabControl.ActiveTab == documentationTabPage)
            {
                multiDocumentationControl?.FocusText();
            }
        }

        /// <summary>
        /// Ask user if changes should be applied upon closing dialog
        /// with changes made.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The question is asked only when the dialog closes without OK, for example by Cancel,
            // Escape or the window's close button.
            if (DialogResult != DialogResult.OK)
            {
                // Validate commits any value still being typed. Its change events can set
                // wasChanged before the check below.
                Validate();

                if (wasChanged)
                {
                    // The message box is optional, and DialogResult.Yes is passed as the answer to
                    // use when it is not shown, so closing then goes ahead without asking. Yes
                    // means close and discard the edits.
                    bool modelChanged =
                        OptionalMessageBoxForm.ShowLocalizedMessageBox(this,
                            "CloseItemPropertiesDialog", MessageBoxIcon.Information,
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1,
                            "ElementPropertiesCloseMsgBox", DialogResult.Yes) == DialogResult.Yes;
                    // On No, the close is cancelled. DialogResult is reset to None because
                    // otherwise the form would still carry the Cancel result.
                    if (!modelChanged)
                    {
                        e.Cancel = true;
                        DialogResult = DialogResult.None;
                    }
                }
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Notify this dialog that something was changed - used for changed
        /// detection.
        /// </summary>
        public void NotifyChange(PropertiesEditorPage changedPage)
        {
            // The page argument is not used; any change marks the whole dialog.
            if (!initializing)
            {
                wasChanged = true;
            }
        }

        private void TaggedValuesControl_TaggedValuesChanged(object sender, EventArgs e)
        {
            NotifyChange(null);
        }

        private void StylePicker_StyleChanged(object sender, EventArgs e)
        {
            NotifyChange(null);
        }

        protected override void OnResize(EventArgs e)
        {
            // Layout is suspended so child controls are laid out once at ResumeLayout and not
            // repeatedly during the base resize handling.
            SuspendLayout();
            base.OnResize(e);
            ResumeLayout();
        }
        
        private void PropertiesTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            BetterTabPage selectedPage = propertiesTabControl.ActiveTab;
            if (selectedPage == null)
                return;
            if (selectedPage == documentationTabPage)
            {
                multiDocumentationControl.FocusText();
            }
            // Only the first control of a tab is checked. Editor pages are added as the only
            // control of their tab page in BindData.
            if (selectedPage.Controls.Count > 0)
            {
                if (selectedPage.Controls[0] is PropertiesEditorPage editorPage)
                {
                    editorPage.OnActivated();
                }
            }
        }

        /// <summary>
        /// Only the base handling runs. No extra rescaling is done here.
        /// </summary>
#if !MONO
        protected override void OnDpiChanged(DpiChangedEventArgs e)
        {
            base.OnDpiChanged(e);
            // the dialog handles that by itself
        }
#endif

        /// <summary>
        /// The general tab's editor values are exposed so other editor pages can read them through
        /// this dialog.
        /// </summary>
        public Dictionary<string, object> GetEditorValues() => generalTabControl.GetEditorValues();
        public object GetEditorValue(string key) => generalTabControl.GetEditorValue(key);

        private void GeneralTabControl_DataChanged(object sender, EventArgs e)
        {
            NotifyChange(null);
        }

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.propertiesTabControl = new GarreTix.Controls.CustomTabControl.BetterTabControl();
            this.stylePicker = new ElleRen.Dialogs.Styles.StylePicker();
            this.multiDocumentationControl = new ElleRen.Controls.Documentation.MultiDocumentationControl();
            this.taggedValuesControl = new TaggedValuesControl();
            this.relatedElementsControl = new ElleRen.Forms.ElementBrowser.RelatedElementsControl();
            this.partsConfigurationControl = new PartsConfigurationControl();
            this.generalTabControl = new GeneralTabControl();
            this.propertiesTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(344, 450);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(425, 450);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // propertiesTabControl
            // 
            this.propertiesTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertiesTabControl.Location = new System.Drawing.Point(12, 12);
            this.propertiesTabControl.Name = "propertiesTabControl";
            this.propertiesTabControl.Size = new System.Drawing.Size(488, 432);
            this.propertiesTabControl.TabIndex = 0;
            this.propertiesTabControl.SelectedIndexChanged += new System.EventHandler(this.PropertiesTabControl_SelectedIndexChanged);
            // 
            // ItemPropertiesForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(512, 485);
            this.Controls.Add(this.propertiesTabControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemPropertiesForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Item Properties";
            this.propertiesTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
