/*
 * Sets out what every XMI element shares: an id, reference flags, an XMI type, a parent and an
 * owning file. It also declares several save methods that write to an XmlTextWriter and methods
 * that resolve references from an attribute string.
 */
using System.Collections;
using System.Xml;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements;

public interface IXmiElement
{
	XmiFile File { get; }
	string Id { get; set; }
	bool IsReference { get; set; }
	bool IsLocalReference { get; set; }
	XmiType XmiType { get; set; }
	XmiElement ParentElement { get; set; }
	void Save(XmlTextWriter xw);
	void SaveContent(XmlTextWriter xw);
	string GetBaseId();
	void SaveArray(XmlTextWriter xw, string name, IList elements);
	void Save(XmlTextWriter xw, string tagName);
	IXmiElement GetResolvedElement();
	void SetReferenceFromAttribute(string reference);
}
