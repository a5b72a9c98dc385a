/*
 * Holds a user-to-user message that can travel as a data contract and can be stored as XML. Save
 * writes an "m" element with the title, creator, creation date and recipient as attributes and the
 * text as content, and FromXElement reads the same layout back. CreationUser is not written, so it
 * is always null after a round trip.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace EvnoRio.Model;

using System.Globalization;
using System.Runtime.Serialization;

[DataContract]
public class UserMessage
{
    [DataMember]
    public string Title { get; set; }

    [DataMember]
    public string Text { get; set; }

    [DataMember]
    public string CreationUser { get; set; }

    [DataMember]
    public string CreationUserId { get; set; }

    [DataMember]
    public DateTime CreationDate { get; set; }

    [DataMember]
    public string RecipientUserId { get; set; }

    /// <summary>
    /// The caller owns the writer and its position; this method only adds one complete element.
    /// </summary>
    public void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement("m");
        // The title attribute is left out when there is no title.
        if (Title != null)
        {
            xw.WriteAttributeString("title", Title);
        }

        xw.WriteAttributeString("creator", CreationUserId);
        // Uses the invariant culture so that FromXElement's invariant parse reads the same text
        // back on any machine.
        xw.WriteAttributeString("created", CreationDate.ToString(CultureInfo.InvariantCulture));
        xw.WriteAttributeString("recipient", RecipientUserId);
        xw.WriteString(Text);
        xw.WriteEndElement();
    }

    public static UserMessage FromXElement(XElement elem)
    {
        // An unparsable "created" value becomes DateTime.MinValue instead of throwing, and the
        // text comes from the element's content.
        return new UserMessage
        {
            Title = XmlUtils.GetValue(elem.Attribute("title")),
            CreationUserId = XmlUtils.GetValue(elem.Attribute("creator")),
            CreationDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(elem.Attribute("created")),
                DateTime.MinValue),
            RecipientUserId = XmlUtils.GetValue(elem.Attribute("recipient")),
            Text = elem.Value
        };
    }
}
