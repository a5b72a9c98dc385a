/*
 * Holds a choreography's participants and its initiating participant either as ids read from the
 * file or as participant objects. Load stores only the ids from the "participants" element. The
 * first Get call that has a project looks them up and clears the ids, so the lookup runs once. The
 * Set methods replace the objects and drop any pending ids. Save writes the pending ids while no
 * lookup has happened, so loading and saving again keeps the references even without a project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Bpmn;

/// <summary>
/// The participants of a choreography task or sub-choreography and the one that starts it; kept
/// by id after loading until the project holds the participants.
/// </summary>
[Serializable]
internal class ChoreographyParticipants
{
    private List<BpmnParticipant> participants = new List<BpmnParticipant>();
    private BpmnParticipant initiating;
    private List<string> participantIds;
    private string initiatingId;

    public List<BpmnParticipant> GetParticipants(Project project)
    {
        // Without a project the ids stay pending, and the list held before Load is returned.
        if (participantIds != null && project != null)
        {
            // An id whose element is missing or is not a BpmnParticipant is dropped, so the list
            // can be shorter than the ids that were read.
            participants = participantIds.Select(x => project.GetModelElementById(x, false)).OfType<BpmnParticipant>().ToList();
            participantIds = null;
        }
        // A copy, so a caller that edits the list does not change the stored participants.
        return new List<BpmnParticipant>(participants);
    }

    public void SetParticipants(IEnumerable<BpmnParticipant> value)
    {
        participants = value?.ToList() ?? new List<BpmnParticipant>();
        participantIds = null;
    }

    public BpmnParticipant GetInitiating(Project project)
    {
        if (initiatingId != null && project != null)
        {
            initiating = project.GetModelElementById(initiatingId, false) as BpmnParticipant;
            initiatingId = null;
        }
        return initiating;
    }

    public void SetInitiating(BpmnParticipant value)
    {
        initiating = value;
        initiatingId = null;
    }

    public void Save(XmlTextWriter xw)
    {
        IEnumerable<string> ids = participantIds ?? participants.Select(x => x.Uid);
        string initiatingRef = initiatingId ?? initiating?.Uid;
        xw.WriteStartElement("participants");
        if (initiatingRef != null) xw.WriteAttributeString("initiating", initiatingRef);
        foreach (string id in ids)
        {
            xw.WriteStartElement("participant");
            xw.WriteAttributeString("ref", id);
            xw.WriteEndElement();
        }
        xw.WriteEndElement();
    }

    public void Load(XElement elem)
    {
        XElement list = elem?.Element("participants");
        if (list == null) return;
        // Participant elements without a "ref" attribute are skipped.
        participantIds = list.Elements("participant").Select(x => (string)x.Attribute("ref")).Where(x => x != null).ToList();
        initiatingId = (string)list.Attribute("initiating");
    }
}
