using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting.Management;

namespace ElleRen.Core.Projecting.Cooperation
{
    /// <summary>
    /// Who works on a model element and what they said about it: its participants (persons of the project's
    /// management data) and comments, saved in the element's "cooperation" element.
    /// </summary>
    public class CooperationData
    {
        public List<Person> Participants { get; } = new List<Person>();
        public List<Comment> Comments { get; } = new List<Comment>();

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("cooperation");
            foreach (Person participant in Participants)
            {
                xw.WriteStartElement("participant");
                xw.WriteAttributeString("id", participant.Uid);
                xw.WriteEndElement();
            }
            foreach (Comment comment in Comments)
            {
                xw.WriteStartElement("comment");
                if (comment.Author != null)
                    xw.WriteAttributeString("author", comment.Author.Uid);
                xw.WriteAttributeString("date", comment.CreationDate.ToString("o", CultureInfo.InvariantCulture));
                comment.Text?.SaveToXml(xw);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Reads a "cooperation" element, finding participants and authors by id among the given persons
        /// (the project's management data).
        /// </summary>
        public static CooperationData Load(IEnumerable<Person> persons, XElement element)
        {
            Person FindPerson(string id) => persons.FirstOrDefault(x => x.Uid == id);
            var result = new CooperationData();
            foreach (XElement participant in element.Elements("participant"))
            {
                Person person = FindPerson((string)participant.Attribute("id"));
                if (person != null)
                    result.Participants.Add(person);
            }
            foreach (XElement comment in element.Elements("comment"))
            {
                result.Comments.Add(new Comment
                {
                    Author = FindPerson((string)comment.Attribute("author")),
                    CreationDate = DateTime.Parse((string)comment.Attribute("date"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                    Text = FormattedText.LoadFromXml(comment.Element("text"), true),
                });
            }
            return result;
        }
    }
}
