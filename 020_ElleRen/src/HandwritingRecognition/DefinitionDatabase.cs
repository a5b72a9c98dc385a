/*
 * Holds the list of handwriting element definitions and persists it with BinaryFormatter; only the
 * Definitions list goes into the file, and the file name is kept in memory alone.
 * LoadDefaultDatabase must run before DefaultDatabase is read, or that property returns null.
 * StandardRecognizer captures DefaultDatabase when it is first created, so a later reload is not
 * seen by it. Load never throws: any failure yields an empty database.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ElleRen.Core;

namespace ElleRen.HandwritingRecognition
{
    [Serializable]
    public class DefinitionDatabase : ISerializable
    {
        /// <summary>
        /// Shared instance set only by LoadDefaultDatabase; null until that call.
        /// </summary>
        [NonSerialized]
        static DefinitionDatabase defaultDatabase;

        /// <summary>
        /// Path of the file this instance was last loaded from or saved to; it is not written into
        /// the file itself.
        /// </summary>
        [NonSerialized]
        string fileName;

        public static DefinitionDatabase DefaultDatabase
        {
            get
            {
                return defaultDatabase;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        List<ElementDefinition> definitions = new List<ElementDefinition>();
        public List<ElementDefinition> Definitions
        {
            get
            {
                return definitions;
            }
            set
            {
                definitions = value;
            }
        }

        public DefinitionDatabase()
        {

        }

        /// <summary>
        /// Overwrites or creates the file and writes this whole object through GetObjectData.
        /// </summary>
        public void Save(string filename)
        {
            // Cleared first and set again only after the write finishes, so a failed save leaves
            // it empty rather than pointing at a half-written file.
            fileName = "";
            Stream s = File.Open(filename, FileMode.Create);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(s, this);
            s.Close();
            fileName = filename;
        }

        /// <summary>
        /// Reads a database written by Save; the deserialization constructor restores only the
        /// definitions, and fileName is filled in afterwards.
        /// </summary>
        public static DefinitionDatabase Load(string filename)
        {
            try
            {
                Stream s = File.Open(filename, FileMode.Open);
                BinaryFormatter formatter = new BinaryFormatter();
                DefinitionDatabase db = (DefinitionDatabase)formatter.Deserialize(s);
                s.Close();
                db.fileName = filename;
                return db;
            }
            catch (Exception)
            {
                // A missing, locked or unreadable file gives a fresh empty database whose FileName
                // is null, so callers cannot tell failure from an empty file.
                return new DefinitionDatabase();
            }
        }

        /// <summary>
        /// Falls back to an empty database when the configured file does not exist; Load also falls
        /// back on a read error.
        /// </summary>
        public static void LoadDefaultDatabase()
        {
            if (File.Exists(ApplicationPaths.Instance.HandwritingDefinitionDatabaseFile))
            {
                defaultDatabase = Load(ApplicationPaths.Instance.HandwritingDefinitionDatabaseFile);
            }
            else
            {
                defaultDatabase = new DefinitionDatabase();
            }
        }

        public void AddDefinition(ElementDefinition newDefinition)
        {
            definitions.Add(newDefinition);
        }

        #region ISerializable Members

        /// <summary>
        /// Deserialization constructor matching the "Definitions" key written by GetObjectData.
        /// </summary>
        private DefinitionDatabase(SerializationInfo info, StreamingContext ctxt)
        {
            definitions = (List<ElementDefinition>)info.GetValue("Definitions", typeof(List<ElementDefinition>));
        }

        /// <summary>
        /// Writes only the definitions list; each ElementDefinition writes its own fields.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Definitions", definitions);
        }

        #endregion
    }
}
