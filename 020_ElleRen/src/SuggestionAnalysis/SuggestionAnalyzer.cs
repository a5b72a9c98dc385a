/*
 * Runs diagram analyzers on a BackgroundWorker and reports their combined results through
 * AnalysisCompleted. FindSuggestions starts a run when the worker is idle. While the worker is
 * busy, it only records the latest item list and sets a flag. When a run finishes, the completion
 * handler raises the event and, if the flag is set, starts one more run with the recorded items.
 * Requests made during a run therefore collapse into a single follow-up that uses the newest list.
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
        public event SuggestionAnalyzer.AnalysisCompletedDelegate AnalysisCompleted;

        /// <summary>
        /// Set by FindSuggestions while the worker is busy and cleared at the start of each run, so
        /// a request arriving during DoWork triggers another run.
        /// </summary>
        private bool analysisRequested = false;
        /// <summary>
        /// True if a new analysis has been requested, false otherwise
        /// </summary>
        public bool AnalysisRequested
        {
            get { return analysisRequested; }
            private set { analysisRequested = value; }
        }

        private IEnumerable<IConcreteDiagramElement> items;
        /// <summary>
        /// List of items for analysis
        /// </summary>
        public IEnumerable<IConcreteDiagramElement> Items 
        { 
            get { return items; } 
            private set { items = value; }
        }

        private BackgroundWorker worker = new BackgroundWorker();
        private List<Analyzer> analyzers = new List<Analyzer>();

        public SuggestionAnalyzer()
        {
            this.Initialize();
        }        

        private void Initialize()
        {
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            analyzers.Add(new NameAnalyzer());      
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; clearing the flag first means only requests made after
            // this point cause a follow-up run.
            analysisRequested = false;
            e.Result = GetSuggestions((IEnumerable<IConcreteDiagramElement>)e.Argument);
        }

        /// <summary>
        /// Gets the list of suggestions for an item list
        /// </summary>
        /// <param name="items">List of diagram items</param>
        /// <returns>The list of suggestions</returns>
        private List<AnalysisResult> GetSuggestions(IEnumerable<IConcreteDiagramElement> items)
        {
            var analysisResults = new List<AnalysisResult>();
            // If any analyzer throws, the results collected up to that point are returned and the
            // exception goes no further, so handlers can receive a partial list.
            try
            {                
                foreach (var analyzer in analyzers)
                {
                    analysisResults.AddRange(analyzer.Analyze(items));
                }                
            }
            catch
            {
            }
            return analysisResults;
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnAnalysisCompleted(new AnalysisResultEventArgs((List<AnalysisResult>)e.Result));
            if (this.analysisRequested)
            {
                worker.RunWorkerAsync(this.items);
            }
        }

        protected virtual void OnAnalysisCompleted(AnalysisResultEventArgs e)
        {
            if (AnalysisCompleted != null)
            {
                AnalysisCompleted(this, e);
            }
        }

        /// <summary>
        /// Finds suggestions for a given item list
        /// </summary>
        /// <param name="items">The item list</param>
        public void FindSuggestions(IEnumerable<IConcreteDiagramElement> items)
        {
            // Example: calls with lists A, B and C in quick succession start a run for A; after it
            // completes, one run for C follows and B is never analyzed.
            if (worker.IsBusy)
            {
                analysisRequested = true;
                this.items = items;                
            }
            else
            {
                worker.RunWorkerAsync(items);
            }            
        }

        /// <summary>
        /// Registers a new analyzer to the list of analyzers
        /// </summary>
        /// <param name="analyzer">An analyzer</param>
        public void RegisterAnalyzer(Analyzer analyzer)
        {
            this.analyzers.Add(analyzer);
        }
    }
}
