namespace ElleRen.Core.Projecting.DiagramTemplates
{
    /// <summary>
    /// A field that the user fills in, in turn, on a diagram made from a template: the element (by
    /// instance id) and its field (by id; none for the element's default field).
    /// </summary>
    public class ActiveField
    {
        public ActiveField(string elementIid, string fieldId)
        {
            ElementIid = elementIid;
            FieldId = fieldId;
        }

        public ActiveField(ActiveField other)
            : this(other.ElementIid, other.FieldId)
        {
        }

        public string ElementIid { get; set; }

        public string FieldId { get; set; }
    }
}
