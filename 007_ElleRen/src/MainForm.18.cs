/*
 * Builds the toolbox sections for the package, SysML package, profile, communication and
 * concurrency diagrams, plus a section for custom diagrams. Each fixed builder creates a new
 * ExpanderGroup and gives it a title from the form's Toolbox localization section and the small
 * button style. It then passes AddToolButton a localized label, an SVG icon decoded from resource
 * bytes, a tool from a catalog and a shortcut key for each tool. The custom section works
 * differently: GetCustomDiagramToolGroup stores an empty group in the customDiagramToolGroup
 * field. UpdateCustomDiagramToolGroup later fills that group and adds one more group to
 * mainToolbox per element group of a CustomDiagramDefinition, so it does nothing until the builder
 * has run.
 */
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Licensing;
using ElleRen.Resources.Properties;
using ElleRen.Synchro;
using ElleRen.Core.CustomDiagramming;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using Control = System.Windows.Forms.Control;
using DataFormats = System.Windows.Forms.DataFormats;
using IDataObject = System.Windows.Forms.IDataObject;
using Keys = System.Windows.Forms.Keys;
using Screen = System.Windows.Forms.Screen;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
    {
        #region Private Methods

        /// <summary>
        /// Returns a new group on every call. The constructor gets the fixed name "PackageDiagram",
        /// which is separate from the localized Title set next.
        /// </summary>
        private ExpanderGroup GetUmlPackageDiagramToolGroup()
        {
            ExpanderGroup toolGroup = new ExpanderGroup("PackageDiagram");
            toolGroup.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlPackageDiagram");
            toolGroup.Style = ButtonListStyle.Small;
            // Created once and used for every button label below, so each Get call needs only the
            // label key.
            SpecializedLocalizer    toolboxLocalizer    = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");
    
            // Each shortcut letter appears once in this group (P, C, I, A, R, G, U, J, D), so a
            // tool added here should take a letter that is not yet in that set.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Package", true),                   ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlPackage),                  UmlToolCatalog.PackageTool,                     Keys.P);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Class", true),                     ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlClass),                    UmlToolCatalog.ClassTool,                       Keys.C);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Import", true),                    ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlImport),                   UmlToolCatalog.ImportTool,                      Keys.I);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Access", true),                    ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlAccess),                   UmlToolCatalog.AccessTool,                      Keys.A);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Refine", true),                    ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlRefine),                   UmlToolCatalog.RefineTool,                      Keys.R);
            // Merge is bound to UmlToolCatalog.MergeDependencyTool here, whereas the SysML group
            // binds the same label, icon and key G to UmlToolCatalog.MergeTool.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Merge", true),                     ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlMergeDependency),                   UmlToolCatalog.MergeDependencyTool,             Keys.G);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Use", true),                       ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlUsage),                  UmlToolCatalog.UsageTool,                       Keys.U);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Containment", true),               ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlContainment),            UmlToolCatalog.ContainmentTool,                 Keys.J);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Dependency", true),                ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlDependency),             UmlToolCatalog.DependencyTool,                  Keys.D);
            // Frame passes Keys.None, the WinForms value for no key, so it is the only tool in
            // this group without a letter.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Frame", true),                     ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlFrame),                     UmlToolCatalog.FramePkgTool,                    Keys.None);

            return toolGroup;
        }

        /// <summary>
        /// Builds the SysML variant of the package toolbox. It has no Class tool and adds Model,
        /// View, Viewpoint, Stakeholder and Block after Package. Model and View come from
        /// UmlToolCatalog, and the other three come from SysMLToolCatalog.
        /// </summary>
        private ExpanderGroup GetSysMLPackageDiagramToolGroup()
        {
            ExpanderGroup toolGroup = new ExpanderGroup("SysMLPackageDiagram");
            // Uses the same UmlPackageDiagram title key as the UML package group, so both groups
            // show the same heading and differ only in the name given to the constructor.
            toolGroup.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlPackageDiagram");
            toolGroup.Style = ButtonListStyle.Small;
            SpecializedLocalizer    toolboxLocalizer    = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // The letters in this group are P, M, V, W, S, B, I, A, R, G, U, J and D, each used
            // once, with Frame on Keys.None.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Package", true),                     ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlPackage),                  UmlToolCatalog.PackageTool,                     Keys.P);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Model", true),                       ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlModel),                  UmlToolCatalog.ModelTool,                     Keys.M);
            // View and Viewpoint reuse the package icon, Stakeholder reuses the actor icon and
            // Block reuses the class icon, because no dedicated icon resource is referenced for
            // any of them.
            AddToolButton(toolGroup, toolboxLocalizer.Get("View", true),                        ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlPackage),                  UmlToolCatalog.ViewTool,                     Keys.V);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Viewpoint", true),                   ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlPackage),                  SysMLToolCatalog.ViewpointTool,                     Keys.W);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Stakeholder", true),                 ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlActor),                  SysMLToolCatalog.StakeholderTool,                     Keys.S);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Block", true),                       ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlClass),                  SysMLToolCatalog.BlockTool,                     Keys.B);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Import", true),                      ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlImport),                   UmlToolCatalog.ImportTool,                      Keys.I);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Access", true),                      ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlAccess),                   UmlToolCatalog.AccessTool,                      Keys.A);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Refine", true),                      ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlRefine),                   UmlToolCatalog.RefineTool,                      Keys.R);
            // Here Merge maps to UmlToolCatalog.MergeTool rather than the MergeDependencyTool used
            // in the UML package group, even though both buttons show the same label, icon and
            // key.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Merge", true),                       ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlMergeDependency),                   UmlToolCatalog.MergeTool,                       Keys.G);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Use", true),                         ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlUsage),                  UmlToolCatalog.UsageTool,                       Keys.U);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Containment", true),                 ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlContainment),            UmlToolCatalog.ContainmentTool,                 Keys.J);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Dependency", true),                  ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlDependency),             UmlToolCatalog.DependencyTool,                  Keys.D);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Frame", true),                       ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlFrame),                     UmlToolCatalog.FramePkgTool,                    Keys.None);

            return toolGroup;
        }

        /// <summary>
        /// Builds the profile toolbox. Unlike the package groups, it has no Frame tool, and it ends
        /// with Template Binding, which passes Keys.None in the same way Frame does there.
        /// </summary>
        private ExpanderGroup GetUmlProfileDiagramToolGroup()
        {
            ExpanderGroup toolGroup = new ExpanderGroup("ProfileDiagram");
            toolGroup.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlProfileDiagram");
            toolGroup.Style = ButtonListStyle.Small;
            SpecializedLocalizer    toolboxLocalizer    = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");
    
            // Profile reuses the package icon and Meta Class reuses the class icon. The letters P,
            // S, M, A, R, E and G are each used once in this group.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Profile", true),                   ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlPackage),                  UmlToolCatalog.ProfileTool,                     Keys.P);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Stereotype", true),                ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlStereotype),               UmlToolCatalog.StereotypeClassTool,             Keys.S);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Meta Class", true),                ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlClass),                    UmlToolCatalog.MetaclassTool,                   Keys.M);
            // Apply and Reference both use the dependency icon, so their two buttons differ by
            // label, not by icon.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Apply", true),                     ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlDependency),             UmlToolCatalog.ApplyTool,                       Keys.A);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Reference", true),                 ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlDependency),             UmlToolCatalog.ReferenceTool,                   Keys.R);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Extension", true),                 ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlExtension),              UmlToolCatalog.ExtensionTool,                   Keys.E);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Generalization", true),            ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlGeneralization),         UmlToolCatalog.GeneralizationTool,              Keys.G);
            // Template Binding takes the realization icon and Keys.None, so it is the one profile
            // tool without a letter.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Template Binding", true),          ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlRealization),              UmlToolCatalog.TemplateBindingTool,             Keys.None);

            return toolGroup;
        }

        /// <summary>
        /// Builds the communication toolbox from six UmlToolCatalog tools. The first two are the
        /// communication variants of the lifeline and message tools.
        /// </summary>
        private ExpanderGroup GetUmlCommunicationDiagramToolGroup()
        {
            ExpanderGroup toolGroup = new ExpanderGroup("CommunicationDiagram");
            toolGroup.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlCommunicationDiagram");
            toolGroup.Style = ButtonListStyle.Small;
            SpecializedLocalizer    toolboxLocalizer    = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // The label key here is "Object", although the tool is CommunicationLifelineTool. The
            // concurrency group binds this same tool and key L under the "Lifeline" label instead.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Object", true),                      ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlCommunicationLifeline),      UmlToolCatalog.CommunicationLifelineTool,       Keys.L);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Message", true),                     ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlMessage),               UmlToolCatalog.CommunicationMessageTool,        Keys.M);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Swimlane", true),                    ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlSwimlane),                UmlToolCatalog.SwimlaneTool,                    Keys.S);
            // Actor takes A here. In the concurrency group, A goes to Association and Actor moves
            // to C, so letters must be checked again whenever a tool is copied between groups.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Actor", true),                       ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlActor),                 UmlToolCatalog.ActorTool,                       Keys.A);
            // Generalization uses Z and Dependency uses J, so the letters G and D are not used in
            // this group. The same pair of keys recurs in the concurrency group.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Generalization", true),              ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlGeneralization),         UmlToolCatalog.GeneralizationTool,              Keys.Z);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Dependency", true),                  ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlDependency),             UmlToolCatalog.DependencyTool,                  Keys.J);

            return toolGroup;
        }

        /// <summary>
        /// Builds the concurrency toolbox: seven general tools from UmlToolCatalog, followed by
        /// nine tools from ConcurrencyToolCatalog, giving 16 buttons in all.
        /// </summary>
        private ExpanderGroup GetConcurrencyDiagramToolGroup()
        {
            ExpanderGroup toolGroup = new ExpanderGroup("ConcurrencyDiagram");
            // The title key is ConcurrencyDiagram, with no Uml prefix, unlike the other fixed
            // groups.
            toolGroup.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "ConcurrencyDiagram");
            toolGroup.Style = ButtonListStyle.Small;
            SpecializedLocalizer    toolboxLocalizer    = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            AddToolButton(toolGroup, toolboxLocalizer.Get("Lifeline", true),                    ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlCommunicationLifeline),      UmlToolCatalog.CommunicationLifelineTool,       Keys.L);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Message", true),                     ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlMessage),               UmlToolCatalog.CommunicationMessageTool,        Keys.M);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Swimlane", true),                    ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlSwimlane),                UmlToolCatalog.SwimlaneTool,                    Keys.S);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Actor", true),                       ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlActor),                 UmlToolCatalog.ActorTool,                       Keys.C);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Generalization", true),              ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlGeneralization),         UmlToolCatalog.GeneralizationTool,              Keys.Z);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Dependency", true),                  ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlDependency),             UmlToolCatalog.DependencyTool,                  Keys.J);
            // Association uses the unspecified-association icon and takes A, which leaves Actor
            // above on C.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Association", true),                 ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlUnspecifiedAssociation),   UmlToolCatalog.AssociationTool,               Keys.A);
            // Every ConcurrencyToolCatalog entry shares the generic rectangle icon, so these nine
            // buttons are told apart only by label. Their letters (T, H, E, X, Q, O, I, U, P)
            // avoid the seven letters already taken above, giving 16 distinct shortcuts in the
            // group.
            AddToolButton(toolGroup, toolboxLocalizer.Get("Task", true),                        ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),    ConcurrencyToolCatalog.TaskTool,                Keys.T);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Hardware Boundary", true),           ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),    ConcurrencyToolCatalog.HardwareBoundaryTool,    Keys.H);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Event Flag", true),                  ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),    ConcurrencyToolCatalog.EventFlagTool,           Keys.E);
            AddToolButton(toolGroup, toolboxLocalizer.Get("MailBox", true),                     ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),    ConcurrencyToolCatalog.MailBoxTool,             Keys.X);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Queue", true),                       ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),    ConcurrencyToolCatalog.QueueTool,               Keys.Q);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Semaphore", true),                   ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),    ConcurrencyToolCatalog.SemaphoreTool,           Keys.O);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Timer", true),                       ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),    ConcurrencyToolCatalog.TimerTool,               Keys.I);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Mutex", true),                       ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),    ConcurrencyToolCatalog.MutexTool,               Keys.U);
            AddToolButton(toolGroup, toolboxLocalizer.Get("Pool", true),                        ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),    ConcurrencyToolCatalog.PoolTool,                Keys.P);

            return toolGroup;
        }

        /// <summary>
        /// Creates the custom-diagram group with no buttons and a fixed, unlocalized title. It
        /// stores the group in customDiagramToolGroup as well as returning it. Each call replaces
        /// the field with a new group, and UpdateCustomDiagramToolGroup fills whichever group the
        /// field holds at that time.
        /// </summary>
        private ExpanderGroup GetCustomDiagramToolGroup()
        {
            customDiagramToolGroup = new ExpanderGroup("CustomDiagram");
            customDiagramToolGroup.Title = "CustomDiagram";
            customDiagramToolGroup.Style = ButtonListStyle.Small;

            return customDiagramToolGroup;
        }

        /// <summary>
        /// Rebuilds the custom tools from a definition. For example, a definition with three
        /// element definitions and two element groups holding 2 and 0 definitions gives the stored
        /// group three buttons and shows it. It also adds two new visible groups, with 2 and 0
        /// buttons.
        /// </summary>
        private void UpdateCustomDiagramToolGroup(CustomDiagramDefinition customDiagramDef)
        {
            // Before the window is loaded the toolbox has no groups yet; loading it sets the toolbox
            // again for the diagram in context.
            if (customDiagramToolGroup == null)
                return;
            // Clearing comes before the null check, so a null definition also leaves the stored
            // group with no buttons from an earlier call while keeping its current visibility.
            customDiagramToolGroup.ClearButtons();
           
            if (customDiagramDef != null)
            {
                // When there are no element definitions, the stored group is hidden rather than
                // shown empty. The element groups below are handled in either case.
                if (customDiagramDef.ElementDefinitions.Count > 0)
                {
                    foreach (ElementDefinition elemDefinition in customDiagramDef.ElementDefinitions)
                    {
                        AddCustomDiagramElementTool(customDiagramToolGroup, elemDefinition);
                    }
                    customDiagramToolGroup.Visible = true;
                }
                else
                {
                    customDiagramToolGroup.Visible = false;
                }

                foreach(var elemGroup in customDiagramDef.ElementGroups)
                {
                    // Each element group gets a new ExpanderGroup whose name and title are both
                    // elemGroup.Name, without localization. Two element groups with the same name
                    // still get two separate ExpanderGroups.
                    ExpanderGroup customGroup = new ExpanderGroup(elemGroup.Name);
                    customGroup.Title = elemGroup.Name;
                    // The group is recorded in customDiagramGroups and added to mainToolbox before
                    // its buttons are filled. This method only adds to that list and to the
                    // toolbox, and it removes no group added by earlier calls.
                    customDiagramGroups.Add(customGroup);
                    mainToolbox.AddGroup(customGroup);
                    // The group is shown even when elemGroup has no element definitions.
                    customGroup.Visible = true;

                    foreach (ElementDefinition elemDefinition in elemGroup.ElementDefinitions)
                    {
                        // Uses the same AddCustomDiagramElementTool helper as the stored group,
                        // with the new group as the target.
                        AddCustomDiagramElementTool(customGroup, elemDefinition);
                    }
                }
            }

            // Runs once after all buttons and groups have changed, on every path past the early
            // return, including when the definition is null.
            mainToolbox.RefreshLayout();
        }

        #endregion
    }
}
