#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.ModelHealth;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using ElleRen.Sidebars.Base;
using ElleRen.Svg;
#endregion

namespace ElleRen.Sidebars.ModelHealth
{
	using Properties = ElleRen.Properties;
	using Resources = ElleRen.Resources.Properties.Resources;

	/// <summary>
	/// Base for the model-health sidebars. Subclasses supply the title, the empty-list text, the
	/// rule scope and, for diagram scope, the diagram. The report itself is always read from the
	/// evaluation service's current snapshot.
	/// </summary>
	public abstract class HealthSidebarBase : BaseSidebar, ILocalizable
	{
		protected enum SeverityFilterKind
		{
			All,
			Error,
			Warning,
			Info
		}

		private SpecializedLocalizer controlLocalizer;
		private SpecializedLocalizer contextMenuLocalizer;
		private int iconsDpi;
		private Project subscribedProject;
		private BetterContextMenu issueContextMenu;
		private Item disableRuleMenuItem;
		private Item copyRecommendationMenuItem;

		protected List<SeverityFilterKind> severityFilterKinds = new List<SeverityFilterKind>();
		protected ModelHealthReport currentReport;
		protected ModelHealthRuleSettings settings;

		protected HealthScoreControl scoreControl;
		protected Panel filterPanel;
		protected ThemedTextBox filterTextBox;
		protected ThemedComboBox severityComboBox;
		protected Button refreshButton;
		protected Button settingsButton;
		protected Panel issueDetailPanel;
		protected Label issueDetailTitleLabel;
		protected RichTextBox issueDetailTextBox;
		protected EnhancedListBox issuesListBox;

		private IContainer components = null;

		protected abstract string SidebarTitle { get; }
		protected abstract string EmptyText { get; }
		protected abstract IEnumerable<ModelHealthRuleRegistration> RuleRegistrations { get; }
		protected abstract ModelHealthRuleScope RulesScope { get; }

		protected virtual Diagram EvaluationDiagram { get; }

		public override bool NeedsProject
		{
			get { return true; }
		}

		/// <summary>
		/// Initializes a new instance of the HealthSidebarBase class.
		/// </summary>
		protected HealthSidebarBase()
			: base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// InitializeComponent must run first because every step below touches its controls.
			// The context menu is built last because it takes contextMenuLocalizer, which
			// ApplyLocalization sets.
			settings = ModelHealthRuleSettingsStore.Current;
			ApplyLocalization();
			// This is repeated here because ApplyLocalization returns early when there is no
			// Localizer, and the combo would otherwise stay empty.
			InitializeSeverityFilter();
			InitializeIcons();
			InitializeIssueContextMenu();
		}

		private void ModelHealthEvaluationService_EvaluationCompleted(object sender, ModelHealthEvaluationCompletedEventArgs e)
		{
			RefreshHealth();
		}

		#region ILocalizable Members

		public SpecializedLocalizer ApplyLocalization()
		{
			// Without a Localizer, no RatingProvider is set and the built-in texts are used.
			if (Localizer.Instance == null) return null;
			controlLocalizer = Localizer.Instance.GetControlLocalizer(this);
			controlLocalizer.AutoLocalizeControl(this);
			contextMenuLocalizer = Localizer.Instance.GetSpecializedLocalizer("ModelHealthSidebar", "ContextMenu");
			LocalizeStaticTexts();
			InitializeSeverityFilter();
			scoreControl.RatingProvider = GetScoreRating;
			return controlLocalizer;
		}

		private void LocalizeStaticTexts()
		{
			filterTextBox.WaterMarkText = L("Filter", "Filter");

			// The title is only reset while the detail panel is hidden, so the title of a shown
			// issue is not overwritten.
			if (!issueDetailPanel.Visible)
				issueDetailTitleLabel.Text = L("IssueDetails", "Issue details");
		}

		public virtual string LocalizedFormName
		{
			get { return GetType().Name; }
		}

		#endregion

		#region Severity filter

		protected virtual void InitializeSeverityFilter()
		{
			// Clear drops the selection, so the index is kept and restored. This keeps the chosen
			// filter when the language changes.
			int selectedIndex = severityComboBox.SelectedIndex;
			severityComboBox.Clear();
			severityFilterKinds.Clear();

			AddSeverityFilterItem(SeverityFilterKind.All, L("Severity.All", "All"));
			AddSeverityFilterItem(SeverityFilterKind.Error, L("Severity.Errors", "Errors"));
			AddSeverityFilterItem(SeverityFilterKind.Warning, L("Severity.Warnings", "Warnings"));
			AddSeverityFilterItem(SeverityFilterKind.Info, L("Severity.Info", "Info"));

			if (selectedIndex >= 0 && selectedIndex < severityFilterKinds.Count)
				severityComboBox.SelectedIndex = selectedIndex;
			else
				severityComboBox.SelectedIndex = 0;
		}

		protected void AddSeverityFilterItem(SeverityFilterKind kind, string text)
		{
			// Combo items and severityFilterKinds must stay in step: combo index i maps to
			// severityFilterKinds[i].
			severityFilterKinds.Add(kind);
			severityComboBox.AddItem(text);
		}

		protected SeverityFilterKind GetSelectedSeverityFilter()
		{
			int selectedIndex = severityComboBox.SelectedIndex;
			// No selection or an unknown index counts as All.
			if (selectedIndex < 0 || selectedIndex >= severityFilterKinds.Count)
				return SeverityFilterKind.All;
			return severityFilterKinds[selectedIndex];
		}

		#endregion

		#region Context menu

		private void InitializeIssueContextMenu()
		{
			issueContextMenu = new BetterContextMenu();
			issueContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			if (Localizer.Instance != null)
			{
				issueContextMenu.Localizer = contextMenuLocalizer;
			}
			copyRecommendationMenuItem = issueContextMenu.AddItem("CopyRecommendation", CopyRecommendationMenuItem_Click);
			issueContextMenu.AddItem(new SeparatorItem());
			disableRuleMenuItem = issueContextMenu.AddItem("DisableRule", DisableRuleMenuItem_Click);

			// Removing the handler before adding it keeps a single subscription if this runs
			// again.
			issuesListBox.MouseUp -= IssuesListBox_MouseUp;
			issuesListBox.MouseUp += IssuesListBox_MouseUp;
		}

		private void CopyRecommendationMenuItem_Click(object sender, EventArgs e)
		{
			ModelHealthIssue issue = GetSelectedIssue();
			if (issue == null || string.IsNullOrWhiteSpace(issue.Recommendation)) return;
			Clipboard.SetText(issue.Recommendation);
		}

		private void IssuesListBox_MouseUp(object sender, MouseEventArgs e)
		{
			// The menu opens only when the selected item carries an issue in its Tag. Any other
			// item, such as the no-issues message, gets no menu.
			if (e.Button != MouseButtons.Right) return;

			ModelHealthIssue issue = GetSelectedIssue();
			if (issue == null) return;

			UpdateIssueContextMenu(issue);
			issueContextMenu.ShowMenu(issuesListBox);
		}

		private void UpdateIssueContextMenu(ModelHealthIssue issue)
		{
			// An issue without a RuleId cannot be disabled, so the item is greyed out and shows
			// the generic caption.
			bool hasRule = issue != null && !string.IsNullOrWhiteSpace(issue.RuleId);
			disableRuleMenuItem.Enabled = hasRule;
			disableRuleMenuItem.Caption = hasRule
				? LCF("DisableRuleFormat", "Disable rule '{0}'", issue.RuleId)
				: LC("DisableRule", "Disable this rule");
			copyRecommendationMenuItem.Enabled = issue != null && !string.IsNullOrWhiteSpace(issue.Recommendation);
		}

		private void DisableRuleMenuItem_Click(object sender, EventArgs e)
		{
			ModelHealthIssue issue = GetSelectedIssue();
			if (issue == null || string.IsNullOrWhiteSpace(issue.RuleId)) return;

			// The rule is persisted first. With a service, the redraw comes through
			// EvaluationCompleted; without one, the current report is re-rendered here.
			settings.Disable(issue.RuleId);
			ModelHealthRuleSettingsStore.Save();
			ModelHealthEvaluationService service = MainForm?.ModelHealthEvaluationService;
			if (service != null)
				service.RequestRefresh();
			else
				RefreshHealth();
		}

		private ModelHealthIssue GetSelectedIssue()
		{
			return issuesListBox.SelectedListItem?.Tag as ModelHealthIssue;
		}

		#endregion

		#region Icons & DPI

		private void InitializeIcons()
		{
			// Icons are only rebuilt when the DPI differs from the one they were made for.
			// iconsDpi starts at 0, so the first call always loads them.
			if (iconsDpi == this.DeviceDpi) return;
			iconsDpi = this.DeviceDpi;
			// If the icon cannot be loaded, the button simply has no image.
			try
			{
				refreshButton.Image = SvgIcon.FromBytes(Resources.RefreshWide).GetSmallIcon(this);
			}
			catch
			{
			}
			settingsButton.Text = "⚙";
		}

		#endregion

		#region Project binding

		protected override void OnProjectChanged(ProjectChangeEventArgs e)
		{
			// Detach from the old project before the base class replaces Project.
			if (subscribedProject != null)
			{
				subscribedProject.NameChanged -= Project_NameChanged;
			}

			base.OnProjectChanged(e);

			subscribedProject = Project;

			if (subscribedProject != null)
			{
				subscribedProject.NameChanged += Project_NameChanged;
			}

			if (MainForm?.ModelHealthEvaluationService != null)
			{
				// Remove before adding, so that repeated project changes leave exactly one
				// handler.
				this.MainForm.ModelHealthEvaluationService.EvaluationCompleted -= ModelHealthEvaluationService_EvaluationCompleted;
				this.MainForm.ModelHealthEvaluationService.EvaluationCompleted += ModelHealthEvaluationService_EvaluationCompleted;
			}

			RefreshHealth();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			RefreshHealth();
		}

		protected override void OnSidebarShown(EventArgs e)
		{
			base.OnSidebarShown(e);
			// The shown sidebar asks for the health as the model stands; it comes through EvaluationCompleted.
			MainForm?.ModelHealthEvaluationService.RequestRefresh();
		}

		private void Project_NameChanged(object sender, EventArgs e)
		{
			RefreshHealth();
		}

#if !MONO
		protected override void OnDpiChangedAfterParent(EventArgs e)
		{
			base.OnDpiChangedAfterParent(e);
			InitializeIcons();
		}
#endif

		#endregion

		#region Button handlers

		private void RefreshButton_Click(object sender, EventArgs e)
		{
			ModelHealthEvaluationService service = MainForm?.ModelHealthEvaluationService;
			if (service != null)
				service.RefreshNow();
			else
				RefreshHealth();
		}

		private void SettingsButton_Click(object sender, EventArgs e)
		{
			// The dialog is offered all registrations and the scope. Settings change only on OK.
			using (var dialog = new ModelHealthRulesSettingsDialog(DefaultModelHealthRules.CreateAllRegistrations(), settings, RulesScope))
			{
				if (dialog.ShowDialog(FindForm()) != DialogResult.OK) return;
				// Changes are copied into the object taken from
				// ModelHealthRuleSettingsStore.Current instead of replacing the reference.
				settings.CopyFrom(dialog.ResultSettings);
				ModelHealthRuleSettingsStore.Save();
				ModelHealthEvaluationService service = MainForm?.ModelHealthEvaluationService;
				if (service != null)
					service.RebuildEvaluators();
				else
					RefreshHealth();
			}
		}

		#endregion

		#region Refresh / render

		public virtual void RefreshHealth(Project project = null, Diagram diagram = null)
		{
			// Only this null check uses the arguments. The report always comes from the snapshot
			// for Project.
			if ((project ?? Project) == null)
			{
				currentReport = ModelHealthReport.Empty();
				RenderReport();
				return;
			}

			currentReport = GetReportFromService();
			RenderReport();
		}

		protected virtual ModelHealthReport GetReportFromService()
		{
			ModelHealthEvaluationSnapshot snapshot = MainForm?.ModelHealthEvaluationService?.CurrentSnapshot;
			// A snapshot that belongs to another project is treated as no result, so stale issues
			// are never shown.
			if (snapshot == null || snapshot.Project != Project)
				return ModelHealthReport.Empty();

			// In diagram scope, the snapshot must also be for the diagram this sidebar evaluates.
			if (RulesScope == ModelHealthRuleScope.Diagram && snapshot.Diagram != EvaluationDiagram)
				return ModelHealthReport.Empty();

			// Every scope other than Project reads the diagram report.
			if (RulesScope != ModelHealthRuleScope.Project)
				return snapshot.DiagramReport ?? ModelHealthReport.Empty();

			return snapshot.ProjectReport ?? ModelHealthReport.Empty();
		}

		protected virtual void RenderReport()
		{
			if (currentReport == null) currentReport = ModelHealthReport.Empty();

			int score = HealthScorePresentation.Clamp(currentReport.Score);
			scoreControl.Caption = GetScoreCaption();
			scoreControl.Score = score;
			scoreControl.Summary = GetScoreSummary(currentReport);

			RenderIssues();
		}

		protected virtual void RenderIssues()
		{
			issuesListBox.Clear();
			IEnumerable<ModelHealthIssue> issues = GetFilteredIssues();

			foreach (ModelHealthIssue issue in issues)
			{
				issuesListBox.AddItem(CreateIssueListItem(issue), false);
			}

			// An empty result gets a placeholder item, and the detail panel is hidden.
			if (issuesListBox.Items.Count == 0)
			{
				issuesListBox.AddItem(new ModelHealthMessageListItem(L("NoIssuesFound", "No issues found"), EmptyText), false);
				ShowIssueDetails(null);
			}
		}

		protected virtual void ShowIssueDetails(ModelHealthIssue issue)
		{
			if (issue == null)
			{
				issueDetailPanel.Visible = false;
				issueDetailTitleLabel.Text = L("IssueDetails", "Issue details");
				issueDetailTextBox.Clear();
				return;
			}

			issueDetailPanel.Visible = true;
			issueDetailTitleLabel.Text = issue.Title ?? L("IssueDetails", "Issue details");
			issueDetailTextBox.Clear();
			AppendDetailLine(L("Detail.Severity", "Severity"), GetSeverityText(issue.Severity));
			AppendDetailLine(L("Detail.Category", "Category"), issue.Category.ToString());

			string location = GetItemPath(issue.Target);
			if (!string.IsNullOrWhiteSpace(location)) AppendDetailLine(L("Detail.Location", "Location"), location);
			if (!string.IsNullOrWhiteSpace(issue.Description)) AppendDetailParagraph(L("Detail.Description", "Description"), issue.Description);
			if (!string.IsNullOrWhiteSpace(issue.Recommendation)) AppendDetailParagraph(L("Detail.Recommendation", "Recommendation"), issue.Recommendation);
			if (!string.IsNullOrWhiteSpace(issue.RuleId)) AppendDetailLine(L("Detail.Rule", "Rule"), issue.RuleId);
			// Put the caret back at the start after the appends.
			issueDetailTextBox.SelectionStart = 0;
			issueDetailTextBox.SelectionLength = 0;
		}

		private void AppendDetailLine(string label, string value)
		{
			if (string.IsNullOrWhiteSpace(value)) return;
			// SelectionFont applies to the text appended next, so the label is bold and the font
			// is reset before the value.
			issueDetailTextBox.SelectionFont = new Font(issueDetailTextBox.Font, FontStyle.Bold);
			issueDetailTextBox.AppendText(label + ": ");
			issueDetailTextBox.SelectionFont = issueDetailTextBox.Font;
			issueDetailTextBox.AppendText(value + Environment.NewLine);
		}

		private void AppendDetailParagraph(string label, string value)
		{
			if (string.IsNullOrWhiteSpace(value)) return;
			// A blank line separates a paragraph from earlier lines, but only if there are earlier
			// lines.
			if (issueDetailTextBox.TextLength > 0) issueDetailTextBox.AppendText(Environment.NewLine);
			issueDetailTextBox.SelectionFont = new Font(issueDetailTextBox.Font, FontStyle.Bold);
			issueDetailTextBox.AppendText(label + Environment.NewLine);
			issueDetailTextBox.SelectionFont = issueDetailTextBox.Font;
			issueDetailTextBox.AppendText(value + Environment.NewLine);
		}

		protected virtual EnhancedListItem CreateIssueListItem(ModelHealthIssue issue)
		{
			return new ModelHealthIssueListItem(issue, GetIssueTitle(issue), GetItemPath(issue.Target), issue.Description);
		}

		protected virtual IEnumerable<ModelHealthIssue> ApplySeverityFilter(IEnumerable<ModelHealthIssue> issues)
		{
			switch (GetSelectedSeverityFilter())
			{
				case SeverityFilterKind.Error:
					return issues.Where(x => x.Severity == ModelHealthSeverity.Error);
				case SeverityFilterKind.Warning:
					return issues.Where(x => x.Severity == ModelHealthSeverity.Warning);
				case SeverityFilterKind.Info:
					return issues.Where(x => x.Severity == ModelHealthSeverity.Info);
				default:
					return issues;
			}
		}

		protected virtual IEnumerable<ModelHealthIssue> GetFilteredIssues()
		{
			if (currentReport == null) return Array.Empty<ModelHealthIssue>();

			IEnumerable<ModelHealthIssue> issues = currentReport.Issues;
			issues = ApplySeverityFilter(issues);

			// A filter of only whitespace counts as no filter.
			string filter = filterTextBox.Text?.Trim();
			if (!string.IsNullOrEmpty(filter))
			{
				issues = issues.Where(x =>
					Contains(x.Title, filter) ||
					Contains(x.Description, filter) ||
					Contains(x.Recommendation, filter) ||
					Contains(x.RuleId, filter) ||
					Contains(x.Category.ToString(), filter) ||
					Contains(GetItemPath(x.Target), filter));
			}

			// Issues are sorted by severity, highest enum value first, then by category and title,
			// and cut to the display limit. Math.Max keeps at least one: a limit of 0 or -5 shows
			// 1. ToList runs the filters once per render.
			return issues
				.OrderByDescending(x => x.Severity)
				.ThenBy(x => x.Category)
				.ThenBy(x => x.Title)
				.Take(Math.Max(1, Properties.Settings.Default.ModelHealthIssueDisplayLimit))
				.ToList();
		}

		private bool Contains(string text, string filter)
		{
			// Culture-aware, case-insensitive substring match. Null or empty text never matches.
			return !string.IsNullOrEmpty(text) && text.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}

		private string GetIssueTitle(ModelHealthIssue issue)
		{
			return issue?.Title ?? "";
		}

		private string GetIssueDescription(ModelHealthIssue issue)
		{
			string location = GetItemPath(issue.Target);
			string recommendation = string.IsNullOrEmpty(issue.Recommendation) ? "" : " Recommendation: " + issue.Recommendation;
			return string.IsNullOrEmpty(location) ? issue.Description + recommendation : location + " · " + issue.Description + recommendation;
		}

		#endregion

		#region Scoring

		protected virtual string GetSeverityText(ModelHealthSeverity severity)
		{
			switch (severity)
			{
				case ModelHealthSeverity.Error: return L("Severity.Error", "Error");
				case ModelHealthSeverity.Warning: return L("Severity.Warning", "Warning");
				default: return L("Severity.InfoSingle", "Info");
			}
		}

		/// <summary>
		/// Texts are looked up as "Score.&lt;Level&gt;" and "ScoreDescription.&lt;Level&gt;", with
		/// the built-in texts as fallback. Colours and level are passed through unchanged.
		/// </summary>
		protected virtual HealthScoreRating GetScoreRating(int score)
		{
			HealthScoreRating rating = HealthScorePresentation.GetRating(score);
			return new HealthScoreRating
			{
				Level = rating.Level,
				Text = L("Score." + rating.Level.ToString(), rating.Text),
				Description = L("ScoreDescription." + rating.Level.ToString(), rating.Description),
				AccentColor = rating.AccentColor,
				BackColor = rating.BackColor
			};
		}

		#endregion

		#region Event handlers

		private void FilterTextBox_TextChanged(object sender, EventArgs e)
		{
			RenderIssues();
		}

		private void SeverityComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			RenderIssues();
		}

		private void IssuesListBox_ItemSelected(object sender, EventArgs e)
		{
			ModelHealthIssue issue = issuesListBox.SelectedListItem?.Tag as ModelHealthIssue;
			if (issue != null)
			{
				ShowIssueDetails(issue);
				NavigateToIssue(issue);
			}
			else
			{
				ShowIssueDetails(null);
			}
		}

		/// <summary>
		/// Tried in order: a diagram element (opened and selected), a diagram, a folder, the
		/// issue's DiagramContext, and finally the diagram that holds the target.
		/// </summary>
		protected virtual void NavigateToIssue(ModelHealthIssue issue)
		{
			if (issue == null || issue.Target == null || MainForm == null) return;

			IConcreteDiagramElement diagramElement = issue.Target as IConcreteDiagramElement;
			if (diagramElement != null)
			{
				MainForm.NavigateToElement(diagramElement, false, true);
				MainForm.SelectElements(new List<IConcreteDiagramElement>() { diagramElement });
				return;
			}

			Diagram diagram = issue.Target as Diagram;
			if (diagram != null)
			{
				MainForm.NavigateToFolderOrDiagram(diagram.Uid, true);
				return;
			}

			Folder folder = issue.Target as Folder;
			if (folder != null)
			{
				MainForm.NavigateToFolderOrDiagram(folder.Uid, true);
				return;
			}

			if (issue.DiagramContext != null)
			{
				MainForm.NavigateToFolderOrDiagram(issue.DiagramContext.Uid, true);
				return;
			}

			Diagram parentDiagram = Project?.GetDiagramOfItem(issue.Target);
			if (parentDiagram != null) MainForm.NavigateToFolderOrDiagram(parentDiagram.Uid, true);
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Creates the path to the diagram element with a string
		/// representation of the parent diagrams and elements.
		/// </summary>
		protected string GetItemPath(object partObject)
		{
			// Only the owners are joined, never the item itself. If B owns A and A owns the item,
			// the result is "B / A". Null owners and owners with empty text are skipped.
			if (partObject == null) return "";

			List<object> owners = GetOwners(partObject);
			StringBuilder builder = new StringBuilder();

			foreach (object owner in owners)
			{
				if (owner == null) continue;
				string text = owner.ToString();
				if (string.IsNullOrEmpty(text)) continue;
				if (builder.Length > 0) builder.Append(" / ");
				builder.Append(text);
			}

			return builder.ToString();
		}

		/// <summary>
		/// Recursively build up a list of the item's owners.
		/// </summary>
		protected List<object> GetOwners(object partObject)
		{
			// Owners are listed outermost first, because each branch adds its own owner after that
			// owner's ancestors. Recursion stops at an object that matches no case, including
			// null. A model element without an Owner uses its Repository.
			List<object> owners = new List<object>();

			IModelElement modelElement = partObject as IModelElement;
			if (modelElement != null)
			{
				object owner = modelElement.Owner ?? (object)modelElement.Repository;
				owners.AddRange(GetOwners(owner));
				owners.Add(owner);
				return owners;
			}

			IConcreteDiagramElement diagramElement = partObject as IConcreteDiagramElement;
			if (diagramElement != null)
			{
				Diagram diagram = diagramElement.ParentDiagram;
				owners.AddRange(GetOwners(diagram));
				owners.Add(diagram);
				return owners;
			}

			BaseField field = partObject as BaseField;
			if (field != null)
			{
				object owner = field.Owner;
				owners.AddRange(GetOwners(owner));
				owners.Add(owner);
				return owners;
			}

			Diagram concreteDiagram = partObject as Diagram;
			if (concreteDiagram != null)
			{
				object parent = concreteDiagram.GetParent();
				owners.AddRange(GetOwners(parent));
				owners.Add(parent);
				return owners;
			}

			Folder folder = partObject as Folder;
			if (folder != null)
			{
				object parent = folder.ParentFolder;
				owners.AddRange(GetOwners(parent));
				owners.Add(parent);
			}

			return owners;
		}

		protected virtual string GetScoreSummary(ModelHealthReport report)
		{
			return report?.Summary ?? "";
		}

		protected virtual string GetScoreCaption()
		{
			return SidebarTitle;
		}

		protected string L(string key, string fallback)
		{
			SpecializedLocalizer context = controlLocalizer ?? Localizer.Instance?.GetControlLocalizer(this);
			string value = context?.Get(key);
			// A blank result, or the key echoed back, is treated as untranslated.
			if (string.IsNullOrWhiteSpace(value) || value == key) return fallback;
			return value;
		}

		protected string LF(string key, string fallbackFormat, params object[] args)
		{
			// The format is applied to the translated text. A translation whose placeholders do
			// not fit args makes string.Format throw a FormatException.
			string fallback = L(key, fallbackFormat);
			return string.Format(fallback, args);
		}

		private string LC(string key, string fallback)
		{
			// If ApplyLocalization has not set the menu localizer, a lookup by LocalizedFormName
			// is used instead.
			SpecializedLocalizer context = contextMenuLocalizer ?? Localizer.Instance?.GetSpecializedLocalizer(LocalizedFormName, "ContextMenu");
			string value = context?.Get(key);
			if (string.IsNullOrWhiteSpace(value) || value == key) return fallback;
			return value;
		}

		private string LCF(string key, string fallbackFormat, params object[] args)
		{
			string fallback = LC(key, fallbackFormat);
			return string.Format(fallback, args);
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.scoreControl = new HealthScoreControl();
			this.filterPanel = new Panel();
			this.filterTextBox = new ThemedTextBox();
			this.severityComboBox = new ThemedComboBox();
			this.refreshButton = new Button();
			this.settingsButton = new Button();
			this.issuesListBox = new EnhancedListBox();
			this.issueDetailPanel = new Panel();
			this.issueDetailTitleLabel = new Label();
			this.issueDetailTextBox = new RichTextBox();
			this.filterPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// scoreControl
			// 
			this.scoreControl.Dock = DockStyle.Top;
			this.scoreControl.Font = new Font("Segoe UI", 9F);
			this.scoreControl.Location = new Point(0, 0);
			this.scoreControl.MinimumSize = new Size(120, 96);
			this.scoreControl.Name = "scoreControl";
			this.scoreControl.Size = new Size(300, 116);
			this.scoreControl.TabIndex = 0;
			// 
			// filterPanel
			// 
			this.filterPanel.BackColor = SystemColors.Window;
			this.filterPanel.Controls.Add(this.filterTextBox);
			this.filterPanel.Controls.Add(this.severityComboBox);
			this.filterPanel.Controls.Add(this.refreshButton);
			this.filterPanel.Controls.Add(this.settingsButton);
			this.filterPanel.Dock = DockStyle.Top;
			this.filterPanel.Location = new Point(0, 116);
			this.filterPanel.Name = "filterPanel";
			this.filterPanel.Padding = new Padding(6, 4, 6, 4);
			this.filterPanel.Size = new Size(300, 34);
			this.filterPanel.TabIndex = 1;
			// 
			// filterTextBox
			// 
			this.filterTextBox.AcceptsReturn = false;
			this.filterTextBox.AcceptsTab = false;
			this.filterTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.filterTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.filterTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.filterTextBox.AutoHeight = true;
			this.filterTextBox.BackColor = SystemColors.Window;
			this.filterTextBox.BorderColor = SystemColors.WindowFrame;
			this.filterTextBox.CharacterCasing = CharacterCasing.Normal;
			this.filterTextBox.Location = new Point(6, 6);
			this.filterTextBox.MaxLength = 32767;
			this.filterTextBox.Modified = false;
			this.filterTextBox.Multiline = false;
			this.filterTextBox.Name = "filterTextBox";
			this.filterTextBox.PasswordChar = '\0';
			this.filterTextBox.ReadOnly = false;
			this.filterTextBox.ScrollBars = ScrollBars.None;
			this.filterTextBox.SelectedText = "";
			this.filterTextBox.SelectionLength = 0;
			this.filterTextBox.SelectionStart = 0;
			this.filterTextBox.ShowBorder = true;
			this.filterTextBox.Size = new Size(118, 22);
			this.filterTextBox.TabIndex = 0;
			this.filterTextBox.TextAlign = HorizontalAlignment.Left;
			this.filterTextBox.UseDefaultTheme = true;
			this.filterTextBox.UseSystemPasswordChar = false;
			this.filterTextBox.UseSystemTheme = true;
			this.filterTextBox.WaterMarkText = "Filter";
			this.filterTextBox.WordWrap = true;
			this.filterTextBox.TextChanged += new EventHandler(this.FilterTextBox_TextChanged);
			// 
			// severityComboBox
			// 
			this.severityComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.severityComboBox.DropDownKind = ComboBoxKind.DropDownList;
			this.severityComboBox.Location = new Point(130, 6);
			this.severityComboBox.Name = "severityComboBox";
			this.severityComboBox.Size = new Size(78, 23);
			this.severityComboBox.TabIndex = 1;
			this.severityComboBox.SelectedIndexChanged += new EventHandler(this.SeverityComboBox_SelectedIndexChanged);
			// 
			// refreshButton
			// 
			this.refreshButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.refreshButton.Location = new Point(214, 6);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new Size(34, 23);
			this.refreshButton.TabIndex = 2;
			this.refreshButton.UseVisualStyleBackColor = true;
			this.refreshButton.Click += new EventHandler(this.RefreshButton_Click);
			// 
			// settingsButton
			// 
			this.settingsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.settingsButton.Location = new Point(254, 6);
			this.settingsButton.Name = "settingsButton";
			this.settingsButton.Size = new Size(36, 23);
			this.settingsButton.TabIndex = 3;
			this.settingsButton.UseVisualStyleBackColor = true;
			this.settingsButton.Click += new EventHandler(this.SettingsButton_Click);
			// 
			// issuesListBox
			// 
			this.issuesListBox.AllowDrop = true;
			this.issuesListBox.AllowItemMoving = false;
			this.issuesListBox.AutoHideScrollbar = false;
			this.issuesListBox.BackColor = SystemColors.Window;
			this.issuesListBox.BasicGridItemWidth = 220;
			this.issuesListBox.BasicGridSpacing = 8;
			this.issuesListBox.BasicGroupHeaderHeight = 18;
			this.issuesListBox.BasicIconPadding = 4;
			this.issuesListBox.BasicItemHeight = 58;
			this.issuesListBox.CheckOnClick = false;
			this.issuesListBox.CustomItemDrawing = false;
			this.issuesListBox.DisplayMember = null;
			this.issuesListBox.Dock = DockStyle.Fill;
			this.issuesListBox.ForeColor = SystemColors.WindowText;
			this.issuesListBox.GroupFont = new Font("Segoe UI", 9F);
			this.issuesListBox.ItemPadding = new Padding(8, 1, 8, 1);
			this.issuesListBox.LineBackgroundAlternating = true;
			this.issuesListBox.ListBoxType = null;
			this.issuesListBox.Location = new Point(0, 150);
			this.issuesListBox.Name = "issuesListBox";
			this.issuesListBox.SelectedIndex = -1;
			this.issuesListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
			this.issuesListBox.ShowCheckBoxes = false;
			this.issuesListBox.ShowEmptyGroups = true;
			this.issuesListBox.Size = new Size(300, 350);
			this.issuesListBox.TabIndex = 2;
			this.issuesListBox.UseDefaultTheme = true;
			this.issuesListBox.UseDifferentStyleForUnfocusedSelection = true;
			this.issuesListBox.ValueMember = null;
			this.issuesListBox.ItemSelected += new EventHandler(this.IssuesListBox_ItemSelected);
			// 
			// issueDetailPanel
			// 
			this.issueDetailPanel.BackColor = SystemColors.Window;
			this.issueDetailPanel.Dock = DockStyle.Bottom;
			this.issueDetailPanel.Height = 132;
			this.issueDetailPanel.Padding = new Padding(10, 7, 10, 8);
			this.issueDetailPanel.Visible = false;
			// 
			// issueDetailTitleLabel
			// 
			this.issueDetailTitleLabel.Dock = DockStyle.Top;
			this.issueDetailTitleLabel.Height = 22;
			this.issueDetailTitleLabel.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
			this.issueDetailTitleLabel.Text = "Issue details";
			this.issueDetailTitleLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// issueDetailTextBox
			// 
			this.issueDetailTextBox.BorderStyle = BorderStyle.None;
			this.issueDetailTextBox.Dock = DockStyle.Fill;
			this.issueDetailTextBox.BackColor = SystemColors.Window;
			this.issueDetailTextBox.ReadOnly = true;
			this.issueDetailTextBox.ScrollBars = RichTextBoxScrollBars.Vertical;
			this.issueDetailTextBox.Font = new Font("Segoe UI", 8.5F);
			this.issueDetailTextBox.TabStop = false;
			this.issueDetailPanel.Controls.Add(this.issueDetailTextBox);
			this.issueDetailPanel.Controls.Add(this.issueDetailTitleLabel);
			// 
			// HealthSidebarBase
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.issuesListBox);
			this.Controls.Add(this.issueDetailPanel);
			this.Controls.Add(this.filterPanel);
			this.Controls.Add(this.scoreControl);
			this.Name = "HealthSidebarBase";
			this.Size = new Size(300, 500);
			this.filterPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
