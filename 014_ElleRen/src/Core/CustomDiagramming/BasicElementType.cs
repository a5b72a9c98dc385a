namespace ElleRen.Core.CustomDiagramming
{
    /// <summary>
    /// Box is zero and is the default; Derived builds on another element type.
    /// </summary>
    public enum BasicElementType
    {
        Box = 0,
        LabeledBox = 1,
        BorderBox = 2,
        Relationship = 3,
        Derived = 4,

        // The names the custom diagram creator and the toolbox give to the types above
        Element = Box,
        Container = Box,
        ContainerWithCaptionBar = LabeledBox,
        ContainerWithTextBorders = BorderBox,
        Connection = Relationship,
        Link = Relationship,
        DerivedRelationship = Derived
    }
}
