/*
 * Specializes the shared health sidebar to check only the diagram open in the main window. It
 * supplies diagram-scoped rules, localized texts, a three-entry severity filter and readability
 * score ratings, while the base class runs evaluation and rendering. The filter positions (0 All,
 * 1 Warnings, 2 Suggestions) are read directly as indices by ApplySeverityFilter, so the order of
 * AddSeverityFilterItem calls and those index checks must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.ModelHealth;
using ElleRen.Sidebars.ModelHealth;

namespace ElleRen.Sidebars.DiagramReadability
{
    public partial class DiagramReadabilitySidebar : HealthSidebarBase
    {
        public override string LocalizedFormName
        {
            get { return "DiagramReadabilitySidebar"; }
        }

        protected override string SidebarTitle
        {
            get { return L("Title", "Diagram Readability"); }
        }

        protected override string EmptyText
        {
            get { return L("EmptyText", "The active diagram does not contain readability issues matching the selected filter."); }
        }

        protected override ModelHealthRuleScope RulesScope
        {
            get { return ModelHealthRuleScope.Diagram; }
        }

        protected override IEnumerable<ModelHealthRuleRegistration> RuleRegistrations
        {
            get { return DefaultModelHealthRules.CreateRegistrations(ModelHealthRuleScope.Diagram); }
        }

        protected override ElleRen.Core.Projecting.Diagram EvaluationDiagram
        {
            get { return GetActiveDiagram(); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The score control receives the DiagramReadabilityScorePresentation rating function
            // itself, not the localized wrapper GetScoreRating below.
            scoreControl.RatingProvider = DiagramReadabilityScorePresentation.GetRating;
        }

        protected override void InitializeSeverityFilter()
        {
            // The index is read before the list is cleared so a rebuild keeps the user's choice;
            // an index outside the rebuilt list, including -1, falls back to 0, All.
            int selectedIndex = severityComboBox.SelectedIndex;
            severityComboBox.Clear();
            severityFilterKinds.Clear();

            AddSeverityFilterItem(SeverityFilterKind.All, L("Severity.All", "All"));
            AddSeverityFilterItem(SeverityFilterKind.Warning, L("Severity.Warnings", "Warnings"));
            AddSeverityFilterItem(SeverityFilterKind.Info, L("Severity.Suggestions", "Suggestions"));

            if (selectedIndex >= 0 && selectedIndex < severityFilterKinds.Count)
                severityComboBox.SelectedIndex = selectedIndex;
            else
                severityComboBox.SelectedIndex = 0;
        }

        protected override string GetSeverityText(ModelHealthSeverity severity)
        {
            // Any severity other than Warning, Info included, is labelled a suggestion.
            return severity == ModelHealthSeverity.Warning
                ? L("Severity.Warning", "Warning")
                : L("Severity.Suggestion", "Suggestion");
        }

        protected override HealthScoreRating GetScoreRating(int score)
        {
            // Keys are built from the level, for example "Score." plus the level name, with the
            // presentation's own text as the default; level and colors pass through unchanged.
            HealthScoreRating rating = DiagramReadabilityScorePresentation.GetRating(score);
            return new HealthScoreRating
            {
                Level = rating.Level,
                Text = L("Score." + rating.Level.ToString(), rating.Text),
                Description = L("ScoreDescription." + rating.Level.ToString(), rating.Description),
                AccentColor = rating.AccentColor,
                BackColor = rating.BackColor
            };
        }

        public override void RefreshHealth(Core.Projecting.Project project = null, Core.Projecting.Diagram diagram = null)
        {
            // Explicit arguments win, and null ones fall back to the sidebar's Project and the
            // active diagram; without either, an empty report with a "No active diagram" summary
            // is rendered and the base refresh is skipped.
            if ((project ?? Project) == null || (diagram ?? GetActiveDiagram()) == null)
            {
                currentReport = ModelHealthReport.Empty();
                currentReport.Summary = L("Summary.NoActiveDiagram", "No active diagram.");
                RenderReport();
                return;
            }

            base.RefreshHealth(project, diagram);
        }

        private Core.Projecting.Diagram GetActiveDiagram()
        {
            return MainForm?.GetActiveDiagramControl()?.Diagram;
        }

        protected override IEnumerable<ModelHealthIssue> ApplySeverityFilter(IEnumerable<ModelHealthIssue> issues)
        {
            // Index 1 is Warnings and 2 is Suggestions, matching the add order in
            // InitializeSeverityFilter; 0 or -1 returns the issues unfiltered.
            if (severityComboBox.SelectedIndex == 1)
                return issues.Where(x => x.Severity == ModelHealthSeverity.Warning);

            if (severityComboBox.SelectedIndex == 2)
                return issues.Where(x => x.Severity == ModelHealthSeverity.Info);

            return issues;
        }

        protected override string GetScoreSummary(ModelHealthReport report)
        {
            if (report == null)
                return L("Summary.NoActiveDiagram", "No active diagram.");

            // Example: 0 warnings and 3 suggestions gives "rating: 3 suggestion(s)."; 2 warnings
            // and 0 suggestions still takes the combined form with "0 suggestion(s)". Issues of
            // other severities count in neither total.
            int warnings = report.Issues.Count(x => x.Severity == ModelHealthSeverity.Warning);
            int suggestions = report.Issues.Count(x => x.Severity == ModelHealthSeverity.Info);
            HealthScoreRating rating = GetScoreRating(report.Score);

            if (warnings == 0 && suggestions == 0)
                return LF("Summary.Clean", "{0}: The diagram is clean and easy to read.", rating.Text);

            if (warnings == 0)
                return LF("Summary.SuggestionsOnly", "{0}: {1} suggestion(s).", rating.Text, suggestions);

            return LF("Summary.WarningAndSuggestions", "{0}: {1} readability warning(s), {2} suggestion(s).", rating.Text, warnings, suggestions);
        }
    }
}
