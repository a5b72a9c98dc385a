using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// A reference of a BPMN element to another item of the project (a data state, a data object, a message,
    /// a called diagram ...): saved as the item's id and, once the project is open, found again by that id.
    /// </summary>
    [Serializable]
    public class BpmnItemReference<T> where T : class, IIdentifiableProjectItem
    {
        private T item;
        private string uid;

        public T Get(Project project) => item ??= uid == null ? null : project?.GetItemById(uid) as T;

        public void Set(T value)
        {
            item = value;
            uid = null;
        }

        /// <summary>Writes the id as the attribute of the name, where an item is referred to.</summary>
        public void Save(XmlTextWriter xw, string name)
        {
            string id = item?.Uid ?? uid;
            if (!string.IsNullOrEmpty(id))
                xw.WriteAttributeString(name, id);
        }

        /// <summary>Takes the id that Save wrote; the item is found when it is first asked for.</summary>
        public void Load(XElement elem, string name)
        {
            item = null;
            uid = SimXmlReader.GetValue(elem.Attribute(name));
        }
    }

    /// <summary>What a data input, object or output keeps beside its name.</summary>
    internal static class BpmnDataDetails
    {
        /// <summary>Writes whether the data is a collection, and its state, as its properties page sets them.</summary>
        internal static void Save(XmlTextWriter xw, IBpmnCollectionAvailable data, BpmnItemReference<BpmnDataState> state)
        {
            if (data.IsCollection)
                xw.WriteAttributeString("collection", SimXmlWriter.BooleanToString(data.IsCollection));
            state.Save(xw, "state");
        }

        internal static void Load(XElement elem, IBpmnCollectionAvailable data, BpmnItemReference<BpmnDataState> state)
        {
            data.IsCollection = SimXmlReader.GetBoolean(elem.Attribute("collection"));
            state.Load(elem, "state");
        }
    }
}
