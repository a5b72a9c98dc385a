namespace ElleRen.Core
{
    /// <summary>
    /// Editions are not numbered in tier order: Premium is 4 and Professional is 2, so never
    /// compare editions by their numeric values.
    /// </summary>
    public enum ApplicationEdition
    {
        NotChosen = 0,
        /// <summary>
        /// Viewer is negative and sits below NotChosen, which is zero and the enum's default value.
        /// </summary>
        Viewer = -1,
        Standard = 1,
        Premium = 4,
        Professional = 2,
        Ultimate = 3,
        Custom = 100,
        Enterprise = 5,
        Unlimited = 6,
        Unknown = 7,

        /// <summary>
        /// The editions whose floating licences the team server hands out, and the server's own.
        /// </summary>
        ElleRen = 200,
        ModelerPlusSynchro = 201,
        IdeasArchitectReportingServices = 202,
        IdeasArchitectAnalysisServices = 203,
        ElrozaModelServer = 204,
    }
}
