using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.DiagramControl;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    /// <summary>The diagram's canvas in the main window: drawing elements and editing their names in place.</summary>
    public class DiagramCanvasTests
    {
        /// <summary>The main window shown with a new project and a new diagram of the action's kind.</summary>
        internal static MainForm ShownWithNewDiagram(UIActionDefinition diagramKind)
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Professional;
            var mainForm = new MainForm();
            // As a Custom licence carrying every feature leaves it (editing in place among them).
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(Enum.GetValues(typeof(ApplicationFeature)).Cast<ApplicationFeature>());
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(diagramKind.Command);
            Application.DoEvents();
            return mainForm;
        }

        /// <summary>The tool dragged by the pen over the canvas from one point to another.</summary>
        private static void Drag(ToolDefinition definition, SimDiagramControl control, Point from, Point to)
        {
            var tool = definition.CreateTool(control.CanvasProcessor, new ToolParameters());
            var pen = new PenModifiers { Mode = PenMode.Primary };
            tool.PenDown(new PenEventArgs(pen, from));
            tool.PenMove(new PenEventArgs(pen, to));
            tool.PenUp(new PenEventArgs(pen, to));
        }

        /// <summary>The times the canvas is painted while the window handles its messages for a second.</summary>
        internal static int PaintsInASecond(SimDiagramControl control)
        {
            int paints = 0;
            // A canvas painted again and again would keep the messages coming for good: the
            // hundredth paint closes the editor, which ends that, and fails the test.
            PaintEventHandler counter = (s, e) => { if (++paints == 100) control.CancelEditing(); };
            control.Canvas.Paint += counter;
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 1000)
                Application.DoEvents();
            control.Canvas.Paint -= counter;
            return paints;
        }

        internal static void Key(Control control, Keys key, char typed)
        {
            var down = new KeyEventArgs(key);
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { down });
            if (!down.SuppressKeyPress)
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new KeyPressEventArgs(typed) });
        }

        /// <summary>
        /// A state's name editor opens over the state without painting the canvas again and again
        /// (the editor's bounds were set before its font, which refits its height, so each paint set
        /// them anew), and Enter gives the state the typed name.
        /// </summary>
        [Fact]
        public void NameEditorOpensWithoutEndlessRepaintsAndTakesTheTypedName()
        {
            using (var mainForm = ShownWithNewDiagram(UIActionCatalog.UmlStateMachineDiagram))
            {
                var state = RibbonCommandTest.PlaceSelected(mainForm, new ConcreteUmlState(new UmlState(mainForm.Project, "Idle")) { Bounds = new RectangleF(50, 50, 100, 50) });
                var control = mainForm.GetActiveDiagramControl();
                PaintsInASecond(control);

                control.SelectAndEditName(state);
                Assert.InRange(PaintsInASecond(control), 0, 10);

                var editor = (TextBox)typeof(SimDiagramControl).GetField("valueTextBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                Assert.True(editor.Visible);
                editor.Text = "Waiting";
                Key(editor, Keys.Enter, '\r');
                Assert.Equal("Waiting", state.ModelElement.Name);
                Assert.Null(control.EditedField);
            }
        }
    
        /// <summary>
        /// A flow drawn with the flowchart's Flow tool opens its name editor; undone at once, the flow
        /// leaves the diagram and its ends, and the closing editor adds no step (an auto-size of the
        /// removed flow took the redo away), so redo puts the flow back on both ends.
        /// </summary>
        [Fact]
        public void FlowUndoneWhileItsNameIsEditedIsRedone()
        {
            using (var mainForm = ShownWithNewDiagram(UIActionCatalog.Flowchart))
            {
                var from = RibbonCommandTest.Place(mainForm, new ConcreteProcess(new ElleRen.Core.DiagramItems.Flowchart.Process(mainForm.Project, "Open Sluice")) { Bounds = new RectangleF(40, 40, 140, 70) });
                var to = RibbonCommandTest.Place(mainForm, new ConcreteProcess(new ElleRen.Core.DiagramItems.Flowchart.Process(mainForm.Project, "Turn Wheel")) { Bounds = new RectangleF(380, 40, 140, 70) });
                var control = mainForm.GetActiveDiagramControl();
                Drag(FlowchartToolCatalog.FlowTool, control, new Point(110, 75), new Point(450, 75));
                Assert.NotNull(control.EditedField);
                mainForm.Undo();
                Application.DoEvents();
                Assert.Empty(from.Relationships);
                mainForm.Redo();
                Assert.Single(to.Relationships);
            }
        }

        /// <summary>
        /// A calculation diagram's function box drawn with its tool by the pen is placed, its
        /// definition's editor opens, and the canvas settles.
        /// </summary>
        [Fact]
        public void FunctionBoxDrawnWithItsToolIsPlacedAndTheCanvasSettles()
        {
            using (var mainForm = ShownWithNewDiagram(UIActionCatalog.CalculationDiagram))
            {
                var control = mainForm.GetActiveDiagramControl();
                Drag(CalculationToolCatalog.FunctionTool, control, new Point(40, 40), new Point(190, 100));

                var function = Assert.Single(control.Diagram.AllElements.OfType<ConcreteCdFunction>());
                Assert.InRange(PaintsInASecond(control), 0, 10);
                Assert.Equal("Definition", control.EditedField.Name);
            }
        }

        /// <summary>
        /// A new SysML block definition diagram builds its toolbox group (the stakeholder tool's
        /// constructor threw on the tool's stereotype list), and the stakeholder tool draws an actor
        /// that carries the stereotype.
        /// </summary>
        [Fact]
        public void SysMLBlockDefinitionToolboxIsBuiltAndItsStakeholderToolDraws()
        {
            using (var mainForm = ShownWithNewDiagram(UIActionCatalog.SysMlBlockDefinitionDiagram))
            {
                var control = mainForm.GetActiveDiagramControl();
                var tool = SysMLToolCatalog.StakeholderTool.CreateTool(control.CanvasProcessor, new ToolParameters());
                var pen = new PenModifiers { Mode = PenMode.Primary };
                tool.PenDown(new PenEventArgs(pen, new Point(60, 60)));
                tool.PenMove(new PenEventArgs(pen, new Point(110, 160)));
                tool.PenUp(new PenEventArgs(pen, new Point(110, 160)));

                var actor = Assert.Single(control.Diagram.AllElements.OfType<ConcreteUmlActor>());
                Assert.Contains(actor.ModelElement.Stereotypes, x => x.Name == "stakeholder");
            }
        }
    }
}
