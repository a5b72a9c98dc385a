/*
 * A message event that refers to a UmlSignal. The signal is kept both as an object and as its uid.
 * Loading stores only the uid and clears the object, and the Signal getter resolves that uid
 * through all of the project's repositories, caching the signal it finds. Saving reads through the
 * getter, so a uid that resolves to nothing, or to something that is not a UmlSignal, is not
 * written back.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// The receipt of a signal.
    /// </summary>
    [Serializable]
    public class UmlSignalEvent : UmlMessageEvent
    {
        private string signalId;
        private UmlSignal signal;

        protected UmlSignalEvent()
        {
        }

        public UmlSignalEvent(Project project, string name) : base(project, name)
        {
        }

        public UmlSignalEvent(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName => "signal-event";

        /// <summary>
        /// The signal; one read from the project file is looked up by its uid when first asked for.
        /// </summary>
        public UmlSignal Signal
        {
            // While nothing is found, the cache stays null, so each later read looks the uid up
            // again.
            get => signal ??= string.IsNullOrEmpty(signalId) ? null : Project?.FindModelElementInAllRepositories(signalId) as UmlSignal;
            set
            {
                // Assigning null also clears the uid, so the getter will not look up an old one.
                signal = value;
                signalId = value?.Uid;
            }
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Only the uid is saved; the signal itself belongs to the project.
            if (Signal != null)
                xw.WriteElementString("signal-ref", Signal.Uid);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The cached object is dropped so that the next read of Signal resolves the uid just
            // read.
            signal = null;
            signalId = (string)elem.Element("signal-ref");
        }
    }
}
