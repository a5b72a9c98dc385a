/*
 * Keeps an element list in step with each element's Repository: adding sets the owner and
 * registers the element with the project, while removing clears the owner only when it still names
 * this repository. The tagged-value helpers match entries by name.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// What a folder and a diagram do alike as the repository of their own elements and as the
    /// holder of tagged values.
    /// </summary>
    internal static class RepositoryMembers
    {
        public static void Add(IElementRepository repository, List<IModelElement> elements, IModelElement item)
        {
            // Null items and items already listed are ignored, so adding twice neither duplicates
            // nor re-registers.
            if (item == null || elements.Contains(item)) return;
            elements.Add(item);
            item.Repository = repository;
            repository.Project?.RegisterModelElement(item);
        }

        public static void Remove(IElementRepository repository, List<IModelElement> elements, IModelElement item)
        {
            // An item already moved to another repository keeps its new owner.
            if (elements.Remove(item) && item.Repository == repository) item.Repository = null;
        }

        public static ModelElementBase Remove(IElementRepository repository, List<IModelElement> elements, string uid)
        {
            // Only the first match is removed; null when none has the uid.
            IModelElement item = elements.FirstOrDefault(x => x.Uid == uid);
            if (item == null) return null;
            Remove(repository, elements, item);
            return item.Base;
        }

        public static bool ContainsTaggedValue(List<TaggedValue> taggedValues, string tag, string value)
        {
            return taggedValues.Any(x => x.Name == tag && x.Text == value);
        }

        public static string GetTaggedValue(List<TaggedValue> taggedValues, string tag)
        {
            // With several values under one tag, the first listed wins.
            return taggedValues.FirstOrDefault(x => x.Name == tag)?.Text;
        }

        public static List<object> GetTaggedValues(List<TaggedValue> taggedValues, string tag)
        {
            return taggedValues.Where(x => x.Name == tag).Select(x => (object)x.Value).ToList();
        }
    }
}
