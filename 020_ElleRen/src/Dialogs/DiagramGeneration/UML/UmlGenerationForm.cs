/*
 * Offers six UML diagram types, parses the text in the dialog and builds a diagram of the chosen
 * type in the given folder. The constructor looks up the class, activity, use case, state chart,
 * component and object types from MetaModel, keeps each one in a field and restricts the type
 * combo box to them. On OK, okButton_Click parses the text and picks a diagram class and default
 * box kind by comparing the selection against those fields. DiagramBuilder then adds the parsed
 * elements through a UmlCreationStrategy, and the diagram is laid out. The result is exposed
 * read-only through DiagramResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Layouts;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DiagramGeneration.UML.Parsing;
using ElleRen.Dialogs.DiagramGeneration.UML.Strategies;

using GarreTix.Common.Utils;
using DiagramType = ElleRen.Core.MetaModel.DiagramType;

namespace ElleRen.Dialogs.DiagramGeneration.UML
{
    /// <summary>
    /// Creates UML diagrams by transforming text as PlantUml.
    /// </summary>
    public partial class UmlGenerationForm : EnhancedForm
    {
        private Folder folder;

        /// <summary>
        /// Kept so okButton_Click can match the combo box selection against the same instances the
        /// constructor offered.
        /// </summary>
        private DiagramType classDiagramType;
        private DiagramType activityDiagramType;
        private DiagramType useCaseDiagramType;
        private DiagramType stateDiagramType;
        private DiagramType componentDiagramType;
        private DiagramType objectDiagramType;

        private Diagram diagramResult;

        /// <summary>
        /// Gets created diagram.
        /// </summary>
        public Diagram DiagramResult
        {
            get { return this.diagramResult; }
        }

        /// <summary>
        /// Gets form name.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "UmlGenerationForm"; }
        }

        /// <summary>
        /// Creates new instance of <see cref="UmlGenerationForm"/>.
        /// </summary>
        /// <param name="folder">Folder to add diagram to.</param>
        public UmlGenerationForm(Folder folder)
        {
            this.InitializeComponent();

            this.folder = folder;

            // The order of the additions below is the order of the list handed to the combo box.
            var customDiagrams = new List<DiagramType>();

            this.classDiagramType = MetaModel.Instance.GetDiagramType("uml-class");
            customDiagrams.Add(this.classDiagramType);

            this.activityDiagramType = MetaModel.Instance.GetDiagramType("uml-activity");
            customDiagrams.Add(this.activityDiagramType);

            this.useCaseDiagramType = MetaModel.Instance.GetDiagramType("uml-usecase");
            customDiagrams.Add(this.useCaseDiagramType);

            this.stateDiagramType = MetaModel.Instance.GetDiagramType("uml-statechart");
            customDiagrams.Add(this.stateDiagramType);

            this.componentDiagramType = MetaModel.Instance.GetDiagramType("uml-component");
            customDiagrams.Add(this.componentDiagramType);

            this.objectDiagramType = MetaModel.Instance.GetDiagramType("uml-object");
            customDiagrams.Add(this.objectDiagramType);

            this.diagramTypeComboBox.CustomDiagrams = customDiagrams;
        }

        /// <summary>
        /// Handles activation of form.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/> data.</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Same HierarchyImportRuleEditor check as in HierarchyGenerationForm. When it fails,
            // input is blocked and closing is posted with BeginInvoke so it runs after activation
            // handling returns.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.HierarchyImportRuleEditor))
            {
                this.Enabled = false;
                this.BeginInvoke(new MethodInvoker(this.CloseIt));
            }
        }

        /// <summary>
        /// Closes form.
        /// </summary>
        private void CloseIt()
        {
            this.Close();
        }

        private void inputTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void okButton_Click(object sender, EventArgs e)
        {
            var parser = new PlantUmlParser();
            // Parse and then BuildBlocks must both run before ParsedBoxes and ParsedRelationships
            // are read below.
            parser.Parse(this.inputTextBox.Text);
            parser.BuildBlocks();

            var strategy = new UmlCreationStrategy();
            // Each branch pairs a diagram class with the strategy's DefaultBoxType for that kind,
            // for example a class diagram with ParsedType.Class or a use case diagram with
            // ParsedType.Actor. Each new diagram takes an id generated by the folder.
            if (this.diagramTypeComboBox.SelectedDiagramType == this.classDiagramType)
            {
                strategy.DefaultBoxType = ParsedType.Class;
                this.diagramResult = new UmlClassDiagram(this.folder, this.folder.GenerateUniqueId());
            }
            else if (this.diagramTypeComboBox.SelectedDiagramType == this.useCaseDiagramType)
            {
                strategy.DefaultBoxType = ParsedType.Actor;
                this.diagramResult = new UmlUseCaseDiagram(this.folder, this.folder.GenerateUniqueId());
            }
            else if (this.diagramTypeComboBox.SelectedDiagramType == this.componentDiagramType)
            {
                strategy.DefaultBoxType = ParsedType.LolipopInterface;
                this.diagramResult = new UmlComponentDiagram(this.folder, this.folder.GenerateUniqueId());
            }
            else if (this.diagramTypeComboBox.SelectedDiagramType == this.objectDiagramType)
            {
                strategy.DefaultBoxType = ParsedType.Object;
                this.diagramResult = new UmlObjectDiagram(this.folder, this.folder.GenerateUniqueId());
            }
            else if (this.diagramTypeComboBox.SelectedDiagramType == this.activityDiagramType)
            {
                strategy.DefaultBoxType = ParsedType.Action;
                this.diagramResult = new UmlActivityDiagram(this.folder, this.folder.GenerateUniqueId());
            }
            else if (this.diagramTypeComboBox.SelectedDiagramType == this.stateDiagramType)
            {
                strategy.DefaultBoxType = ParsedType.State;
                this.diagramResult = new UmlStateMachineDiagram(this.folder, this.folder.GenerateUniqueId());
            }

            // The builder adds boxes before relationships, so relationship endpoints resolve to
            // the boxes just created from the same parse.
            var builder = new DiagramBuilder(strategy, this.diagramResult);
            builder.AddElementsToDiagram(parser.ParsedBoxes, parser.ParsedRelationships);

            // Layout runs last, once every parsed element is on the diagram, so it positions boxes
            // and relations together.
            var layoutMaker = new ElleRen.Core.Layouts.EnhancedSmartLayoutMaker();
            layoutMaker.ApplyLayout(this.diagramResult);
        }
    }
}
