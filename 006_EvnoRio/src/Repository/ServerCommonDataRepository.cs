/*
 * Keeps the common data repository on disk and rewrites it after every change. The instance
 * registers itself as the change processor of its own notifier. Each property, list or dictionary
 * change records the Uid of an affected TypeSet and then calls Save. Save writes the root element
 * with the repository Uid to a temporary file and swaps it in. It then writes each recorded type
 * set to its own ts-<Uid>.xml file under the type sets path, or deletes that file when the set is
 * gone.
 */
using GarreTix.Common.ProvidedComponent.Logging;
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Synchro.Serialization;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils.Statics;

namespace EvnoRio.Repository
{
    [Serializable]
    public class ServerCommonDataRepository : LocalCommonDataRepository, IChangeProcessor
    {
        [NonSynchronized]
        private string filename;
        /// <summary>
        /// Set while Load runs, so change notifications raised then only record type sets and do
        /// not write files.
        /// </summary>
        [NonSynchronized]
        private bool loading = false;
        /// <summary>
        /// Uids of type sets changed since the last Save that actually wrote files. The set is
        /// cleared once they are written.
        /// </summary>
        [NonSynchronized] private HashSet<string> changedTypeSets = new();

        /// <summary>
        /// The notifier is created and this instance registered before Load, so any change raised
        /// while loading is recorded.
        /// </summary>
        public ServerCommonDataRepository(string filename)
        {
            this.filename = filename;
            ChangeNotifier = new ObjectChangeNotifier();
            ChangeNotifier.AddChangeProcessor(this);
            Load();
        }

        public void CommitCommand()
        {
        }

        /// <summary>
        /// All three kinds of change are handled the same way: record the type set if there is one,
        /// then save at once, so every single change rewrites the root file.
        /// </summary>
        public void ProcessDictionaryChange(IChangeNotifiable notifiable, string listName, ListChangeType listChangeType, object key, object value)
        {
            ProcessChange(notifiable);
            Save();
        }

        public void ProcessListChange(IChangeNotifiable notifiable, string listName, ListChangeType listChangeType, int index, object value)
        {
            ProcessChange(notifiable);
            Save();
        }

        public void ProcessPropertyChange(IChangeNotifiable notifiable, string propertyName, object value)
        {
            ProcessChange(notifiable);
            Save();
        }

        /// <summary>
        /// Only TypeSet objects are tracked. Other notifiers still cause a Save of the root file
        /// but add nothing here.
        /// </summary>
        private void ProcessChange(IChangeNotifiable notifiable)
        {
            if (notifiable is TypeSet && !changedTypeSets.Contains(((ISynchronizable)notifiable).ObjectUniqueID))
                changedTypeSets.Add(((ISynchronizable)notifiable).ObjectUniqueID);
        }

        public void Load()
        {
            loading = true;
            if (File.Exists(filename))
            {
                XDocument xDoc = XDocument.Load(filename);
                // Uid is read only when the root element has the expected name. Otherwise it keeps
                // its earlier value.
                if (xDoc.Root.Name == "common-data-repository")
                    Uid = XmlUtils.GetValue(xDoc.Root.Attribute("id"));
            }
            LoadDefaultTypes();
            loading = false;
        }

        public void Save()
        {
            // Returns before writing anything while Load runs. Type sets recorded in the meantime
            // stay in changedTypeSets and are written by the next Save.
            if (loading)
                return;

            // Use 2 phase committ - first save to temp file, then replace old file with the new one
            string tmpFile = filename + ".saving";

            // ------ commondaten -------
            using (XmlTextWriter xWrt = new XmlTextWriter(tmpFile, Encoding.UTF8))
            {
                xWrt.WriteStartDocument();
                xWrt.WriteStartElement("common-data-repository");
                xWrt.WriteAttributeString("id", Uid);
                xWrt.WriteEndElement();
                xWrt.WriteEndDocument();
                xWrt.Flush();
            }
            // File.Move fails when the target already exists, so the old file is deleted first.
            // File.Delete does nothing when the file is missing, as on the first save.
            File.Delete(filename);
            File.Move(tmpFile, filename);

            string typeSetPath = ApplicationPaths.Instance.TypeSetsPath;
            foreach (string changedTypeSetId in changedTypeSets)
            {
                TypeSet changedTypeSet = typeSets.FirstOrDefault(x => x.Uid == changedTypeSetId);
                string tmpFileName = Path.Combine(typeSetPath, "ts-" + changedTypeSetId + ".xml");
                // A recorded Uid with no matching type set means the set was removed, so its file
                // is deleted.
                if (changedTypeSet == null)
                {
                    if (File.Exists(tmpFileName))
                        File.Delete(tmpFileName);
                }
                else
                    changedTypeSet.Save(new GarreTixPath(default(PathKind), tmpFileName, null));
            }
            changedTypeSets.Clear();
        }
    }
}
