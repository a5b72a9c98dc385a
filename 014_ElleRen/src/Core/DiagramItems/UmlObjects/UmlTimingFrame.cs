/*
 * Models a frame that holds the lifelines of a timing diagram and the tick mark values along its
 * time axis. Loading reads lifelines only as uid references into lifelineRefs. BindToEntities then
 * resolves those against the project, so lifelines stays empty between SetDetailsFromXElement and
 * binding. Tick mark values start as eleven marks at 0, 0.1 and so on up to 1.0, and a load
 * replaces them with the saved list. Edits through the tick mark methods mark the frame as
 * changed, while loading fills the lists directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml.Timing;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlTimingFrame : Frame<ConcreteUmlTimingFrame>, IBindableFromProject
	{
		public override string TypeName
		{
			get { return "timing-frame"; }
		}

        [Comparable]
        public List<UmlTimingLifeline> Lifelines
        {
            get
            {
                return lifelines;
            }

            set
            {
                lifelines = value;
            }
        }

        /// <summary>
        /// Uids read from the file that BindToEntities has not yet matched to a lifeline.
        /// </summary>
        List<string> lifelineRefs = new List<string>();
        List<UmlTimingLifeline> lifelines = new List<UmlTimingLifeline>();

        List<UmlTickMarkValue> tickMarkValues = new List<UmlTickMarkValue>
        {
            new UmlTickMarkValue("", 0f),
            new UmlTickMarkValue("", 0.1f),
            new UmlTickMarkValue("", 0.2f),
            new UmlTickMarkValue("", 0.3f),
            new UmlTickMarkValue("", 0.4f),
            new UmlTickMarkValue("", 0.5f),
            new UmlTickMarkValue("", 0.6f),
            new UmlTickMarkValue("", 0.7f),
            new UmlTickMarkValue("", 0.8f),
            new UmlTickMarkValue("", 0.9f),
            new UmlTickMarkValue("", 1.0f)
        };

        /// <summary>
        /// The property is read-only and returns a read-only wrapper, so edits go through the
        /// methods below. The attribute names SetTickMarkValues as the way to assign a value.
        /// </summary>
        [Comparable(SetMethod="SetTickMarkValues")]
        public ReadOnlyCollection<UmlTickMarkValue> TickMarkValues
        {
            get
            {
                return tickMarkValues.AsReadOnly();
            }
        }

	    static readonly ReadOnlyCollection<Type> allowedNestedItems = (new List<Type>
        {
            typeof(UmlTimingLifeline),
        }).AsReadOnly();

		public override ReadOnlyCollection<Type> AllowedNestedItems
		{
			get { return allowedNestedItems; }
		}


		public override bool IsContainer
		{
			get { return true; }
		}
        
        private UmlTimingFrame()
        {
        }
        
        /// <summary>
        /// Both public constructors pass the base the UmlFrameType.Sd value cast to FrameType.
        /// </summary>
        public UmlTimingFrame(Project project, string name)
			: base(project, (FrameType)UmlFrameType.Sd, name)
		{
		}

		public UmlTimingFrame(Project project, string name, string id)
			: base(project, (FrameType)UmlFrameType.Sd, name, id)
		{
		}

		public override ConcreteUmlTimingFrame CreateTypedDiagramElement(RectangleF bounds)
		{
            return new ConcreteUmlTimingFrame(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
            // Only lifeline uids are written; SetDetailsFromXElement reads them back into
            // lifelineRefs for BindToEntities.
            xw.WriteStartElement("lifelines");
            foreach (UmlTimingLifeline lifeline in lifelines)
            {
                xw.WriteStartElement("lifeline");
                xw.WriteAttributeString("ref", lifeline.Uid);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();

            xw.WriteStartElement("tick-mark-values");
            foreach (UmlTickMarkValue tickMarkValue in tickMarkValues)
            {
                tickMarkValue.Save(xw);
            }
            xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
            // Requires both a lifelines child and a tick-mark-values child, because Element
            // returns null for a missing one and the chained call then throws. Refs are appended
            // to any already pending.
            foreach (XElement lifelineElem in elem.Element("lifelines").Elements("lifeline"))
            {
                lifelineRefs.Add(XmlUtils.GetValue(lifelineElem.Attribute("ref")));
            }

			IEnumerable<XElement> tickMarkValueElements = elem.Element("tick-mark-values").Elements("tick-mark-value");

			// The default marks are dropped before the saved ones are added, and MarkAsChanged is
			// not called, so a loaded frame is not flagged as changed.
			tickMarkValues.Clear();
			foreach (XElement tickMarkValueElement in tickMarkValueElements)
            {
				UmlTickMarkValue umlTickMarkValue = UmlTickMarkValue.FromXElement(tickMarkValueElement);

                tickMarkValues.Add(umlTickMarkValue);
			}
        }

		public void ClearTickMarkValues()
		{
			// Only a non-empty list is cleared and marked, so clearing an empty list leaves change
			// tracking alone.
			if (tickMarkValues.Count > 0) {
				MarkAsChanged();
                tickMarkValues.Clear();
			}
		}

		public void AddTickMarkValue(UmlTickMarkValue tickMark)
		{
			MarkAsChanged();
			tickMarkValues.Add(tickMark);
		}

		public void AddTickMarkValues(IEnumerable<UmlTickMarkValue> tickMarks)
        {
			foreach (UmlTickMarkValue tickMark in tickMarks) 
            {
				AddTickMarkValue(tickMark);
			}
		}

		/// <summary>
		/// Clears, then adds, and each added mark calls MarkAsChanged again. An empty input just
		/// empties the list.
		/// </summary>
		public void SetTickMarkValues(IEnumerable<UmlTickMarkValue> tickMarks)
		{
			ClearTickMarkValues();
			AddTickMarkValues(tickMarks);
		}

        public bool BindToEntities(Project project)
        {
            bool result = true;
            if (lifelineRefs != null)
            {
                // Loops over a copy because matched refs are removed from lifelineRefs inside the
                // loop.
                foreach (string currentLifelineRef in new List<string>(lifelineRefs))
                {
                    UmlTimingLifeline currentLifeline = project.FindModelElementInAllRepositories(currentLifelineRef) as UmlTimingLifeline;
                    // An unresolved ref stays in lifelineRefs and makes the result false, so a
                    // later call can retry it. With refs [a, b] and only a found, a joins
                    // lifelines with its Frame set to this, refs become [b], and the call returns
                    // false.
                    if (currentLifeline == null)
                    {
                        result = false;
                        continue;
                    }
                    
                    currentLifeline.Frame = this;
                    lifelines.Add(currentLifeline);
                    lifelineRefs.Remove(currentLifelineRef);
                }
            }
            
            return result;
        }
		
    }
}
