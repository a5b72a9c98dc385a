namespace ElleRen.Core.MetaModel
{
    /// <summary>The diagram classes behind the meta model's diagram type ids (their icons are keyed by class name).</summary>
    public static class DiagramClassToTypeMapping
    {
        /// <summary>The name of the class of the diagram type of that id; null for an unknown id.</summary>
        public static string GetDiagramClassName(string diagramTypeId)
        {
            return diagramTypeId == null ? null : MetaModel.Instance.GetDiagramType(diagramTypeId)?.Type?.Name;
        }
    }
}
