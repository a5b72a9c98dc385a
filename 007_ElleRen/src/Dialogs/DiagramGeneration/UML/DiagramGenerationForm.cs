/*
 * Dialog that wraps the user's text in a prompt for the chosen diagram type, sends it to a
 * generative AI client, and turns the reply into diagrams in the folder's project. The constructor
 * maps each DiagramStrategy to its DiagramType and fills the combo box with those types sorted by
 * name. GetSelectedStrategy maps the selection back to its strategy. On OK, the reply is parsed
 * and built into diagrams, and a single combined command adds and lays out each one. When the AI
 * feature is unavailable, the form disables itself as soon as it is activated and closes.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Controls.Base;
using ElleRen.Dialogs.DiagramGeneration.UML.Parsing;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;
using ElleRen.Core.MetaModel;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.AI.DiagramCreationStrategies;
using ElleRen.Dialogs.DiagramGeneration.AI.Builder;
using ElleRen.Dialogs.DiagramGeneration.AI.Parser;
using ElleRen.Core.AI;
using ElleRen.Core;
using ElleRen.Core.Ai;
using DiagramType = ElleRen.Core.MetaModel.DiagramType;

namespace ElleRen.Dialogs.DiagramGeneration.UML
{
    public partial class DiagramGenerationForm : DialogForm
    {
        #region Fields
        private Folder folder;
        private DiagramType classDiagramType;
        private DiagramType activityDiagramType;
        private DiagramType useCaseDiagramType;
        private DiagramType stateDiagramType;
        private DiagramType componentDiagramType;
        private DiagramType objectDiagramType;
        /// <summary>
        /// Stays null until OK runs, and stays null afterwards if no diagram was built.
        /// </summary>
        private Diagram diagramResult = null;

        /// <summary>
        /// Gets the generated diagram.
        /// </summary>
        /// <value>The generated diagram.</value>
        public Diagram DiagramResult
        {
            get { return this.diagramResult; }
        }        

        public override string LocalizedFormName
        {
            get { return "DiagramGenerationForm"; }
        }

        /// <summary>
        /// One entry per strategy. Add throws ArgumentException if two strategies resolve to equal
        /// DiagramType keys.
        /// </summary>
        Dictionary<DiagramType, DiagramStrategy> diagramTypes = new Dictionary<DiagramType, DiagramStrategy>();

        #endregion

        #region Constructors

        public DiagramGenerationForm(Folder folder)
        {
            this.InitializeComponent();
            this.InitializeScalingAndTheme();
            this.SetMinimumSize(260, 200);

            this.folder = folder;

            foreach (DiagramStrategy strategy in DiagramStrategy.GetAllStrategies())
            {
                DiagramType diagramType = MetaModel.Instance.GetDiagramType(strategy.DiagramTypeId);
                this.diagramTypes.Add(diagramType, strategy);
            }

            this.diagramTypeComboBox.CustomDiagrams = diagramTypes.Keys.OrderBy(x => x.Name).ToList();
        }

        #endregion

        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);

            // Enabled = false blocks input at once. BeginInvoke posts Close to the message queue,
            // so it runs after this activation handler returns.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.ArtificialIntelligence))
            {
                Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

        private void CloseIt()
        {
            Close();
        }

        private void inputTextBox_TextChanged(object sender, System.EventArgs e)
        {

        }

        private async void OkButton_Click(object sender, System.EventArgs e)
        {
            DiagramStrategy strategy = this.GetSelectedStrategy();

            var promptGenerator = new DiagramGenerationPromptGenerator(strategy);
            string prompt = promptGenerator.GeneratePrompt(this.inputTextBox.Text);

            string response = "";

            // With a null client the response stays empty, and parsing and building still run on
            // the empty string.
            IGenerativeAiClient aiClient = AiClientFactory.CreateClient();
            if (aiClient != null)
            {
                // The form waits for the reply with its button off; closed meanwhile, it adds nothing.
                okButton.Enabled = false;
                try
                {
                    // If the call throws, the exception is swallowed and response keeps its empty
                    // value.
                    response = await aiClient.GenerateResponseAsync(prompt, 2048, default);
                }
                catch (System.Exception)
                {
                }
                if (IsDisposed)
                    return;
                okButton.Enabled = true;
            }

            // The parser is tied to the selected strategy's diagram type id.
            AIDiagramParser diagramParser = new AIDiagramParser(strategy.DiagramTypeId);

            var diagramItems = diagramParser.Parse(response);

            RealDiagramBuilder diagramBuilder = new RealDiagramBuilder(folder);
            List<RealDiagram> diagrams = diagramBuilder.Build(diagramItems);

            List<Command> commands = new List<Command>();
            foreach (var diagram in diagrams)
            {
                var command = new AddNewDiagramCommand(folder, diagram.Diagram, false);
                commands.Add(command);

                // Each diagram is laid out with only its own elements.
                var layoutCommand = new LayoutCommand(diagram.DiagramElements, new EnhancedSmartLayoutMaker(), null);
                commands.Add(layoutCommand);
            }
            // Adding and laying out all diagrams are executed together as one command.
            CombinedCommand finalCommand = new CombinedCommand("CreateDiagrams", commands);

            this.folder.Project.Execute(finalCommand);

            // Only the first built diagram is reported, and it is null when the list is empty.
            this.diagramResult = diagrams.FirstOrDefault()?.Diagram;
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = DialogResult.OK;
        }

        private DiagramStrategy GetSelectedStrategy()
        {
            // The indexer throws KeyNotFoundException if the selected type is not one of the
            // mapped keys.
            return this.diagramTypes[this.diagramTypeComboBox.SelectedDiagramType];
        }
    }
}
