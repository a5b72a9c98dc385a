/*
 * Named field contract that adds a custom ID, a documentation list and saving through an
 * XmlTextWriter.
 */
using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems;

public interface INamedField : IElementField, IIdentifiableProjectItem, IProjectOwned, INamedItem, IIdentifiable
{
    string CustomID { get; set; }

    NotifyingList<ItemDocumentation> Documentations { get; set; }

    void Save(XmlTextWriter xw);
}
