/*
 * Carries the results of a finished suggestion analysis to AnalysisCompleted handlers. The
 * constructor keeps the caller's list itself in place of the empty default, so a null argument
 * makes Results null.
 */
using ElleRen.Core.SuggestionAnalysis.Analyzers;
using System;
using System.Collections.Generic;

namespace ElleRen.SuggestionAnalysis
{
    public class AnalysisResultEventArgs : EventArgs
    {        
        /// <summary>
        /// List of suggestions
        /// </summary>
        public List<AnalysisResult> Results
        {
            get { return results; }
            private set { results = value; }
        }
        
        private List<AnalysisResult> results = new List<AnalysisResult>();

        public AnalysisResultEventArgs(List<AnalysisResult> results)
        {
            this.results = results;
        }
    }
}
