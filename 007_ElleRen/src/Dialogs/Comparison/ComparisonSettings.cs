using ElleRen.Core.Comparison;

namespace ElleRen.Dialogs.Comparison
{
    /// <summary>
    /// What the comparison choice dialog hands to the comparison window: the two projects (a file,
    /// or the project open now), how elements are matched and how differences are merged.
    /// </summary>
    public class ComparisonSettings
    {
        public string LeftProjectPath { get; set; }
        public string RightProjectPath { get; set; }
        public bool UseOpenProjectForLeft { get; set; }
        public bool UserOpenProjectForRight { get; set; }
        public ComparisonMethod Method { get; set; }
        public MergeStyle MergeStyle { get; set; }
    }
}
