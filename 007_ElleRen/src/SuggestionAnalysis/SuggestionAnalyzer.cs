/*
 * Runs the registered analyzers over diagram elements on a BackgroundWorker and raises
 * AnalysisCompleted with the combined results. FindSuggestions starts the worker; while it is
 * busy, it instead stores the latest elements and sets a pending flag. When a run completes, the
 * results are raised and one follow-up run starts with the stored elements. Several calls during
 * one run therefore collapse into a single rerun on the most recent items. A NameAnalyzer is
 * registered at construction, and RegisterAnalyzer appends more.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.SuggestionAnalysis.Analyzers;
using System.Collections.Generic;
using System.ComponentModel;

namespace ElleRen.SuggestionAnalysis
{
    public class SuggestionAnalyzer
    {
        public delegate void AnalysisCompletedDelegate(object sender, AnalysisResultEventArgs e);

        private BackgroundWorker worker = new BackgroundWorker();
        private List<Analyzer> analyzers = new List<Analyzer>();

        IEnumerable<IConcreteDiagramElement> items;
        private bool analysisRequested = false;

        public bool AnalysisRequested
        {
            get { return analysisRequested; }
            private set { analysisRequested = value; }
        }

        public IEnumerable<IConcreteDiagramElement> Items
        {
            get { return items; }
            private set { items = value; }
        }

        public event AnalysisCompletedDelegate AnalysisCompleted;

        protected virtual void OnAnalysisCompleted(AnalysisResultEventArgs e)
        {
            if (AnalysisCompleted != null)
                AnalysisCompleted(this, e);
        }

        public SuggestionAnalyzer()
        {
            Initialize();
        }

        private void Initialize()
        {
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            analyzers.Add(new NameAnalyzer());
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            analysisRequested = false;
            e.Result = GetSuggestions((IEnumerable<IConcreteDiagramElement>)e.Argument);
        }

        /// <summary>
        /// Results are concatenated in analyzer registration order. An exception from any analyzer
        /// is swallowed and ends the loop, returning whatever the earlier analyzers produced.
        /// </summary>
        List<AnalysisResult> GetSuggestions(IEnumerable<IConcreteDiagramElement> items)
        {
            List<AnalysisResult> results = new List<AnalysisResult>();

            try
            {
                foreach (Analyzer analyzer in analyzers)
                {
                    results.AddRange(analyzer.Analyze(items));
                }
            }
            catch
            { }
            return results;
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnAnalysisCompleted(new AnalysisResultEventArgs((List<AnalysisResult>)e.Result));
            // Handlers are notified first, then a pending request is served. The worker is no
            // longer busy at this point, so RunWorkerAsync can start again.
            if (analysisRequested)
                worker.RunWorkerAsync(items);
        }

        public void FindSuggestions(IEnumerable<IConcreteDiagramElement> items)
        {
            if (worker.IsBusy)
            {
                analysisRequested = true;
                this.items = items;
                return;
            }
            worker.RunWorkerAsync(items);
        }

        public void RegisterAnalyzer(Analyzer analyzer)
        {
            analyzers.Add(analyzer);
        }
    }
}
