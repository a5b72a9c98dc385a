/*
 * Carries analysis results to AnalysisCompleted handlers. The constructor swaps the initial empty
 * list for the caller's list, so Results is that very list, or null.
 */
using ElleRen.Core.SuggestionAnalysis.Analyzers;
using System;
using System.Collections.Generic;

namespace ElleRen.SuggestionAnalysis
{
    public class AnalysisResultEventArgs : EventArgs
    {
        private List<AnalysisResult> results = new List<AnalysisResult>();

        public List<AnalysisResult> Results
        {
            get { return results; }
            private set { results = value; }
        }

        public AnalysisResultEventArgs(List<AnalysisResult> results)
        {
            this.results = results;
        }
    }
}
