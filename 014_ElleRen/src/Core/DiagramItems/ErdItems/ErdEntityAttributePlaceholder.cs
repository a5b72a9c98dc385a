using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Erd
{
    /// <summary>
    /// Placeholder - represents an attribute only by the unique reference to it (uid); used in indexes to
    /// avoid explicit coupling between the two
    /// </summary>
    public class ErdEntityAttributePlaceholder : ErdEntityAttribute
    {
        public ErdEntityAttributePlaceholder(string uid)
        {
            Uid = uid;
        }
    }
}
