using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Projecting.Reports;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.DiagramControl;
using ElleRen.Dialogs.Generating.InteractiveDocumentation;
using ElleRen.Dialogs.Generating.SourceCode;
using ElleRen.Forms;
using ElleRen.Forms.ElementGrids;
using ElleRen.Forms.FieldBrowser;
using ElleRen.Properties;
using DocumentationForm = ElleRen.Dialogs.Generating.InteractiveDocumentation.DocumentationForm;

namespace ElleRen.Actions.Forms
{
	/// <summary>
	/// An action for generating interactive documentation.
	/// </summary>
	public class GenerateInteractiveDocumentationAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GenerateInteractiveDocumentationAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public GenerateInteractiveDocumentationAction(CommandContext context)
			: base(context)
			{
			}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// display the interactive documentation form
			using (DocumentationForm interactiveDocumentationForm = new DocumentationForm(this.Context.Project))
			{
				// Owner keeps the documentation dialog above the main window and minimizes with
				// it; the cast yields null if the main window is not a Form, leaving the dialog
				// unowned.
				interactiveDocumentationForm.Owner = this.Context.Processor.MainApplicationForm as Form;
				interactiveDocumentationForm.ShowDialog();
			}
		}
	}

	/// <summary>
	/// An action for generating source code.
	/// </summary>
	public class GenerateSourceCodeAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GenerateSourceCodeAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public GenerateSourceCodeAction(CommandContext context)
			: base(context)
			{
			}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// get the relevant data 
			using (SettingsForm sourceCodeSettingsForm = new SettingsForm(this.Context.Project, this.Context.Processor.GetOpenDiagrams()))
			{
				// A hard cast here, unlike the "as" casts elsewhere, throws if the main window is
				// not a Form instead of silently opening the dialog unowned.
				Form mainForm = (Form)this.Context.Processor.MainApplicationForm;

				// center on the main form
				sourceCodeSettingsForm.Owner = mainForm;
				// Passing the owner to ShowDialog as well as setting Owner centers the modal
				// settings dialog on the main window.
				sourceCodeSettingsForm.ShowDialog(mainForm);
			}
		}
	}

	/// <summary>
	/// An action for displaying a sheet of element information.
	/// </summary>
	public class ShowDiagramGridAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ShowDiagramGridAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ShowDiagramGridAction(CommandContext context)
			: base(context)
			{
			}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// Child windows need a MainForm as MDI parent; with any other main window the action
			// does nothing.
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				// show the diagram grid

				if (!mainForm.FindAndActivateMdiChild(typeof(ElementDiagramGridForm)))
				{
					// create a new form
					ElementDiagramGridForm diagramGridForm = new ElementDiagramGridForm(mainForm, this.Context.Project);
					// The grid form is created only when no ElementDiagramGridForm is open, so at
					// most one exists; setting MdiParent before Show makes it open inside the main
					// window.
					diagramGridForm.MdiParent = mainForm;
					diagramGridForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for displaying a sheet of element information.
	/// </summary>
	public class ShowElementBrowserAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ShowElementBrowserAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ShowElementBrowserAction(CommandContext context)
			: base(context)
			{
			}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// Only one element browser is kept open; a second request brings the existing one to
			// the front.
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				// show the element browser

				if (!mainForm.FindAndActivateMdiChild(typeof(ElementBrowserForm)))
				{
					// create a new form
					ElementBrowserForm elementBrowserForm = new ElementBrowserForm(mainForm, this.Context.Project, null);
					// The null constructor argument opens the browser without a report, unlike the
					// report-driven browser opened by ShowReportAction.
					elementBrowserForm.MdiParent = mainForm;
					elementBrowserForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for displaying a sheet of field information.
	/// </summary>
	public class ShowFieldBrowserAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ShowFieldBrowserAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ShowFieldBrowserAction(CommandContext context)
			: base(context)
			{
			}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// As with the element browser, one field browser at most; an open one is activated
			// rather than duplicated.
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				// show the field browser
				if (!mainForm.FindAndActivateMdiChild(typeof(FieldBrowserForm)))
				{
					// create a new form
					FieldBrowserForm fieldBrowserForm = new FieldBrowserForm(mainForm, this.Context.Project);
					fieldBrowserForm.MdiParent = mainForm;
					fieldBrowserForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for showing a model navigator for the project.
	/// </summary>
	public class ShowModelNavigatorAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ShowModelNavigatorAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ShowModelNavigatorAction(CommandContext context)
			: base(context)
			{
			}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// get the main form
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				// determine which concrete element should be initially navigated to
				var concreteElement = this.Context.Element;
				// A relation is not used as the starting point, so a missing or relation element
				// is replaced by the first non-relation element found.
				if (concreteElement == null || concreteElement is ConcreteRelation)
				{
					// The current diagram is searched first so the navigator starts near what the
					// user is looking at.
					var currentDiagram = this.Context.Diagram;

					// if there is a current diagram, navigate to the first non-relation element in the diagram
					if (currentDiagram != null)
					{
						// grab the first diagram element that is not a relation, which
						// could be nested
						concreteElement = currentDiagram.AllElements.FirstOrDefault(x => !(x is ConcreteRelation));
					}

					// if we did not find a diagram element inside the current diagram, use the first element we can
					if (concreteElement == null || concreteElement is ConcreteRelation)
					{
						// Fallback to the whole project when the diagram is absent, empty, or
						// holds only relations.
						concreteElement = this.Context.Project.GetAllDiagramElements().FirstOrDefault(x => !(x is ConcreteRelation));
					}

					// if we still could not find one, exit now
					if (concreteElement == null)
					{
						// With no non-relation element anywhere, the navigator is neither opened
						// nor retargeted.
						return;
					}
				}

				// show the model navigator

				if (mainForm.FindAndActivateMdiChild(typeof(ModelNavigatorForm)))
				{
					// get the node browser form
					var navigatorForm = mainForm.FindMdiChild(typeof(ModelNavigatorForm)) as ModelNavigatorForm;
					// FindMdiChild may still return null or another type after activation, so the
					// cast is checked before retargeting.
					if (navigatorForm != null)
					{
						// set the form to navigate to the selected concrete element
						var elementGroup = concreteElement as ElementGroup;
						// A group has no single model element of its own, so its first grouped
						// element is shown; an empty group passes null to NavigateToElement.
						if (elementGroup != null)
						{
							// if this is an element group, draw the first element in the group
							navigatorForm.NavigateToElement(elementGroup.GroupedElements.FirstOrDefault()?.ModelElement);
						}
						else
						{
							// An already open navigator is reused and moved to the new element
							// instead of opening a second one.
							navigatorForm.NavigateToElement(concreteElement.ModelElement);
						}
					}
				}
				else
				{
					// create a new form
					ModelNavigatorForm modelNavigatorForm = new ModelNavigatorForm(mainForm, this.Context.Project, concreteElement.ModelElement);
					// A new navigator starts at the chosen element's model element; groups are not
					// unwrapped on this path.
					modelNavigatorForm.MdiParent = mainForm;
					modelNavigatorForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for displaying a sheet of relationship information.
	/// </summary>
	public class ShowRelationshipGridAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ShowRelationshipGridAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ShowRelationshipGridAction(CommandContext context)
			: base(context)
			{
			}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// One relationship grid at most; an open one is activated rather than duplicated.
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				// FindAndActivateMdiChild returns true when it found and activated an open form,
				// so a new one is created only on false.
				if (!mainForm.FindAndActivateMdiChild(typeof(ElementRelationshipGridForm)))
				{
					// create a new form
					ElementRelationshipGridForm relationshipGridForm = new ElementRelationshipGridForm(mainForm, this.Context.Project);
					relationshipGridForm.MdiParent = mainForm;
					relationshipGridForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for displaying a report.
	/// </summary>
	public class ShowReportAction : ApplicationAction
	{
		/// <summary>
		/// The report
		/// </summary>
		Report report;

		/// <summary>
		/// Initializes a new instance of the <see cref="ShowReportAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="report">The report.</param>
		public ShowReportAction(CommandContext context, Report report)
			: base(context)
		{
			// initialize the data
			this.report = report;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ShowReportAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="reportOrReportLink">The report or report link.</param>
		public ShowReportAction(CommandContext context, object reportOrReportLink)
			: base(context)
		{
			// this constructor accepts a report or a report macro file and will load the macro if necessary
			if (reportOrReportLink is Report)
				this.report = (Report)reportOrReportLink;
			else if (reportOrReportLink is ReportLink)
			{
				// load from file
				ReportLink link = (ReportLink)reportOrReportLink;
				// A ReportLink is loaded once here, at construction, not each time the action
				// runs; any other argument type leaves the report null so the action does nothing.
				this.report = link.LoadMacro();
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ShowReportAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ShowReportAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// Nothing happens without a MainForm or without a report, which the parameterless
			// constructor never sets.
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null && this.report != null)
			{
				// special case: if the report is for all model elements, show the element browser instead
				if (this.report.Query == "Project.AllModelElements")
				{
					// create a new form
					ElementBrowserForm elementBrowserForm = new ElementBrowserForm(mainForm, this.Context.Project, this.report, null);
					// Every run for this query opens a new element browser, with no check for an
					// open one, unlike ShowElementBrowserAction.
					elementBrowserForm.MdiParent = mainForm;
					elementBrowserForm.Show();
				}
				// special case: if the report is for all fields, show the field browser instead
				else if (this.report.Query == "Project.AllFields")
				{
					// create a new form
					FieldBrowserForm fieldBrowserForm = new FieldBrowserForm(mainForm, this.Context.Project, this.report);
					// Every run for this query opens a new field browser; any query other than
					// these two opens nothing.
					fieldBrowserForm.MdiParent = mainForm;
					fieldBrowserForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for displaying a sheet of stereotype information.
	/// </summary>
	public class ShowStereotypeGridAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ShowStereotypeGridAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ShowStereotypeGridAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// One stereotype grid at most; an open one is activated rather than duplicated.
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				// show the stereotype grid

				if (!mainForm.FindAndActivateMdiChild(typeof(ElementStereotypeGridForm)))
				{
					// create a new form
					ElementStereotypeGridForm stereotypeGridForm = new ElementStereotypeGridForm(mainForm, this.Context.Project);
					stereotypeGridForm.MdiParent = mainForm;
					stereotypeGridForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for displaying a sheet of tagged value information.
	/// </summary>
	public class ShowTaggedValueGridAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ShowTaggedValueGridAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ShowTaggedValueGridAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// One tagged value grid at most; an open one is activated rather than duplicated.
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				// show the tagged value grid

				if (!mainForm.FindAndActivateMdiChild(typeof(ElementTaggedValueGridForm)))
				{
					// create a new form
					ElementTaggedValueGridForm taggedValueGridForm = new ElementTaggedValueGridForm(mainForm, this.Context.Project);
					taggedValueGridForm.MdiParent = mainForm;
					taggedValueGridForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for displaying the requirements form.
	/// </summary>
	public class SysMLRequirementsAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SysMLRequirementsAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public SysMLRequirementsAction(CommandContext context)
			: base(context)
			{
			}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// One requirements form at most; an open one is activated rather than duplicated.
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				// show the requirements form

				if (!mainForm.FindAndActivateMdiChild(typeof(RequirementsForm)))
				{
					// create a new form
					RequirementsForm requirementsForm = new RequirementsForm(mainForm, this.Context.Project);
					requirementsForm.MdiParent = mainForm;
					requirementsForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for displaying the use cases form.
	/// </summary>
	public class UseCasesAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UseCasesAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public UseCasesAction(CommandContext context)
			: base(context)
			{
			}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// One use cases form at most; it receives the shared default tool settings.
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				// show the use cases form

				if (!mainForm.FindAndActivateMdiChild(typeof(UseCasesForm)))
				{
					// create a new form
					UseCasesForm useCasesForm = new UseCasesForm(mainForm, this.Context.Project, ApplicationToolSettings.Default);
					useCasesForm.MdiParent = mainForm;
					useCasesForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for displaying the stories.
	/// </summary>
	public class UserStoriesAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UserStoriesAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public UserStoriesAction(CommandContext context)
			: base(context)
			{
			}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// One stories form at most; it receives the shared default tool settings.
			MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				// show the Agile form

				if (!mainForm.FindAndActivateMdiChild(typeof(UserStoriesForm)))
				{
					// create a new form
					UserStoriesForm userStoriesForm = new UserStoriesForm(mainForm, this.Context.Project, ApplicationToolSettings.Default);
					userStoriesForm.MdiParent = mainForm;
					userStoriesForm.Show();
				}
			}
		}
	}

	/// <summary>
	/// An action for setting the grid spacing.
	/// </summary>
	public class SetGridSpacingAction : ApplicationAction
	{
		/// <summary>
		/// The size of the grid.
		/// </summary>
		int size;

		/// <summary>
		/// Initializes a new instance of the <see cref="SetGridSpacingAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="size">The size.</param>
		public SetGridSpacingAction(CommandContext context, int size)
			: base(context)
		{
			// initialize the data
			this.size = size;
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// save the new settings
			Settings.Default.GridVerticalSpacing = size;
			// One size sets both directions, so the grid cells stay square, e.g. size 10 gives a
			// 10 by 10 grid.
			Settings.Default.GridHorizontalSpacing = size;
			// Saving persists the spacing across sessions; the toggle actions below do not call
			// Save.
			Settings.Default.Save();

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for setting the grid type.
	/// </summary>
	public class SetGridTypeAction : ApplicationAction
	{
		/// <summary>
		/// The type of grid to show.
		/// </summary>
		GridType type;

		/// <summary>
		/// Initializes a new instance of the <see cref="SetGridTypeAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="type">The type.</param>
		public SetGridTypeAction(CommandContext context, GridType type)
			: base(context)
		{
			// initialize the data
			this.type = type;
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// save the new setting
			Settings.Default.GridType = this.type;
			// Persisted as with spacing, then pushed to every open diagram.
			Settings.Default.Save();

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling the grid.
	/// </summary>
	public class ShowAndSnapToGridAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ShowAndSnapToGridAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ShowAndSnapToGridAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle the grid
			Settings.Default.SnapToGrid = !Settings.Default.SnapToGrid;
			// Showing the grid follows the new snap state, so this action always leaves both on or
			// both off, whatever ShowGrid was before.
			Settings.Default.ShowGrid = Settings.Default.SnapToGrid;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling.
	/// </summary>
	public class SnapToBorderPointsAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SnapToBorderPointsAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public SnapToBorderPointsAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle the setting
			Settings.Default.SnapToBorderPoints = !Settings.Default.SnapToBorderPoints;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling.
	/// </summary>
	public class SnapToBordersAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SnapToBordersAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public SnapToBordersAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle the setting
			Settings.Default.SnapToBorders = !Settings.Default.SnapToBorders;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling.
	/// </summary>
	public class SnapToCentersAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SnapToCentersAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public SnapToCentersAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle the setting
			Settings.Default.SnapToCenters = !Settings.Default.SnapToCenters;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling the grid.
	/// </summary>
	public class SnapToGridAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SnapToGridAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public SnapToGridAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle the grid
			Settings.Default.SnapToGrid = !Settings.Default.SnapToGrid;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling.
	/// </summary>
	public class SnapToPreferredDistanceAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SnapToPreferredDistanceAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public SnapToPreferredDistanceAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle the setting
			Settings.Default.SnapToPreferredDistance = !Settings.Default.SnapToPreferredDistance;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling.
	/// </summary>
	public class SnapToPreferredSizesAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SnapToPreferredSizesAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public SnapToPreferredSizesAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle the setting
			Settings.Default.SnapToPreferredSizes = !Settings.Default.SnapToPreferredSizes;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling all the snaplines.
	/// </summary>
	public class ToggleAutoSnaplinesAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToggleAutoSnaplinesAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ToggleAutoSnaplinesAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle all the settings
			bool enable = !Settings.Default.SnapToBorders;
			// The new state is derived from SnapToBorders alone; whatever mix of settings was
			// active, all six end up equal, e.g. borders on and centers off turns both off.
			Settings.Default.ShowAutoSnapLines = enable;
			Settings.Default.SnapToBorders = enable;
			Settings.Default.SnapToCenters = enable;
			Settings.Default.SnapToPreferredSizes = enable;
			Settings.Default.SnapToPreferredDistance = enable;
			Settings.Default.SnapToBorderPoints = enable;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling the grid.
	/// </summary>
	public class ToggleGridAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToggleGridAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ToggleGridAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle the grid
			Settings.Default.ShowGrid = !Settings.Default.ShowGrid;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling.
	/// </summary>
	public class ToggleObjectMarqueeForInvisibleObjectsAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToggleObjectMarqueeForInvisibleObjectsAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ToggleObjectMarqueeForInvisibleObjectsAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle the setting
			Settings.Default.ShowObjectMarqueeForInvisibleObjects = !Settings.Default.ShowObjectMarqueeForInvisibleObjects;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}

	/// <summary>
	/// An action for toggling the rulers.
	/// </summary>
	public class ToggleRulersAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToggleRulersAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public ToggleRulersAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// toggle the rulers
			Settings.Default.ShowRulers = !Settings.Default.ShowRulers;

			// update all the diagrams
			this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		}
	}
}
