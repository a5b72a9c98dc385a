namespace ElleRen.Core.Projecting.Settings
{
    /// <summary>
    /// Rendering quality; the values are explicit from 0 to 2.
    /// </summary>
    public enum RenderingQuality
    {
        Draft = 0,
        Normal =1,
        Best = 2,
        // the names the rendering quality settings use
        HighSpeed = Draft,
        Better = Normal,
        High = Best,
        // the names the diagram control and its drawing use
        Low = Draft,
        AntiAliased = Normal,
        Design = Best,
        BestAppearance = Best,
        MaximumQuality = Best
    }
}
