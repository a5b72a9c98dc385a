/*
 * Holds a BPMN activity's task type, activity markers and resource roles. Public mutators call
 * MarkAsChanged when they alter state. SaveDetail writes an "activity" element with an optional
 * task-type and a "markers" list, and SetDetailsFromXElement reads that same shape back into the
 * fields directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Bpmn {

	[Serializable]
	public abstract class BpmnActivity : ModelElement {

		private TaskType taskType;

		[Comparable]
		public TaskType TaskType {
			get {
				return taskType; 
			}
			set {
				// Only a real change flags the element as modified; assigning the same value is
				// silent.
				if (this.taskType != value) {
					MarkAsChanged();
				}
				this.taskType = value; 
			}
		}

		/// <summary>
		/// SetMethod names SetActivityMarkers by string, so renaming that method breaks the link.
		/// </summary>
		[Comparable(SetMethod = "SetActivityMarkers")]
		public ReadOnlyCollection<ActivityMarker> ActivityMarkers {
			get { return this.activityMarkers.AsReadOnly(); }
		}
		private List<ActivityMarker> activityMarkers = new List<ActivityMarker>();

		/// <summary>The resources (performers, owners ...) that the activity uses.</summary>
		public ReadOnlyCollection<BpmnResourceRole> Resources {
			get { return this.resources.AsReadOnly(); }
		}
		private List<BpmnResourceRole> resources = new List<BpmnResourceRole>();

		public void SetResources(IEnumerable<BpmnResourceRole> resources) {
			MarkAsChanged();
			// Null becomes an empty list, and ToList copies the input so later changes to the
			// caller's collection do not leak in. This always flags a change, even when the
			// content is the same.
			this.resources = resources?.ToList() ?? new List<BpmnResourceRole>();
		}

		protected BpmnActivity() {}

		public BpmnActivity(Project project, string name) : base(project, name) {}

		public BpmnActivity(Project project, string name, string id) : base(project, name, id) {}

		public override void SaveDetail(XmlTextWriter xw) {
			xw.WriteStartElement("activity");
			// The task-type element is omitted when no task type is set, and loading then reads a
			// missing value.
			if (this.taskType != null) {
				xw.WriteElementString("task-type", this.taskType.GetValueString());
			}
			xw.WriteStartElement("markers");
			foreach (ActivityMarker marker in this.activityMarkers) {
				xw.WriteStartElement("marker");
				xw.WriteAttributeString("name", marker.GetValueString());
				xw.WriteEndElement();
			}
			xw.WriteEndElement(); // markers
			xw.WriteEndElement(); // activity
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem) {
			XElement activityElem = xElem.Element("activity");
			if (activityElem != null) {
				// Assigns the fields directly, so loading does not flag the element as changed.
				// Markers are appended to any already in the list.
				this.taskType = TaskType.FromString(XmlUtils.GetValue(activityElem.Element("task-type")));
				XElement markersElem = activityElem.Element("markers");
				if (markersElem != null) {
					IEnumerable<XElement> markerElems = markersElem.Elements("marker");
					foreach (XElement markerElem in markerElems) {
						string markerName = XmlUtils.GetValue(markerElem.Attribute("name"));
						this.activityMarkers.Add(ActivityMarker.FromString(markerName));
					}
				}
			}
		}

		public void AddActivityMarker(ActivityMarker activityMarker) {
			MarkAsChanged();
			// Duplicates are allowed, because nothing checks whether the marker is already
			// present.
			this.activityMarkers.Add(activityMarker);
		}

		public void RemoveActivityMarker(ActivityMarker activityMarker) {
			if (this.activityMarkers.Contains(activityMarker)) {
				MarkAsChanged();
				// List.Remove removes only the first equal marker.
				this.activityMarkers.Remove(activityMarker);
			}
		}

		public void AddActivityMarkers(IEnumerable<ActivityMarker> activityMarkers) {
			foreach (ActivityMarker marker in activityMarkers) {
				this.AddActivityMarker(marker);
			}
		}

		public void SetActivityMarkers(IEnumerable<ActivityMarker> activityMarkers) {
			// Clears and then adds one marker at a time, so each addition calls MarkAsChanged
			// again.
			this.ClearActivityMarkers();
			this.AddActivityMarkers(activityMarkers);
		}

		public void ClearActivityMarkers() {
			// An empty list is left alone, without flagging a change.
			if (this.activityMarkers.Count > 0) {
				MarkAsChanged();
				this.activityMarkers.Clear();
			}
		}
	}
}
