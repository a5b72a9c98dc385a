/*
 * Holds the list of handwriting element definitions and stores it as one binary-serialized file.
 * Save and Load write and read the whole object through BinaryFormatter. GetObjectData and the
 * private constructor decide that only the definition list goes into the stream.
 * LoadDefaultDatabase fills a shared static instance from the path in ApplicationPaths. The
 * recognizer and the definitions dialog then read that instance through DefaultDatabase.
 */
#region Usings

using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using ElleRen.Core;

#endregion

namespace ElleRen.HandwritingRecognition
{
	[Serializable]
	public class DefinitionDatabase : ISerializable
	{
		#region Variables

		/// <summary>
		/// Shared instance set only by LoadDefaultDatabase; it stays null until that method has
		/// run.
		/// </summary>
		[NonSerialized]
		static DefinitionDatabase defaultDatabase;

		/// <summary>
		/// Path of the last successful Save or Load. It is not written to the stream, so Load sets
		/// it again after reading.
		/// </summary>
		[NonSerialized]
		string fileName;

		private List<ElementDefinition> definitions = new List<ElementDefinition>();

		#endregion

		#region Properties

		public static DefinitionDatabase DefaultDatabase
		{
			get { return defaultDatabase; }
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		public List<ElementDefinition> Definitions
		{
			get { return definitions; }
			set { definitions = value; }
		}

		#endregion

		#region Lifecycle

		public DefinitionDatabase()
		{

		}

		#endregion

		#region Methods

		/// <summary>
		/// Serializes this whole database to filename, replacing any existing file.
		/// </summary>
		public void Save(string filename)
		{
			// Cleared first, so that if opening or serializing throws, FileName no longer names a
			// file this database was written to.
			fileName = "";

			Stream stream = File.Open(filename, FileMode.Create);

			BinaryFormatter bFormatter = new BinaryFormatter();
			bFormatter.Serialize(stream, this);

			stream.Close();

			fileName = filename;
		}

		public static DefinitionDatabase Load(string filename)
		{
			// Any exception returns a new empty database with no FileName. This covers a missing
			// file, an unreadable stream or an object of another type. Callers cannot tell such a
			// failure from a file that held no definitions.
			try
			{
				Stream stream = File.Open(filename, FileMode.Open, FileAccess.Read);

				BinaryFormatter bFormatter = new BinaryFormatter();
				DefinitionDatabase ret = (DefinitionDatabase)bFormatter.Deserialize(stream);

				stream.Close();

				ret.fileName = filename;

				return ret;
			}
			catch (Exception)
			{
				return new DefinitionDatabase();
			}
		}

		/// <summary>
		/// Must run before StandardRecognizer.Instance is first read, because the recognizer copies
		/// this reference once.
		/// </summary>
		public static void LoadDefaultDatabase()
		{
			if (File.Exists(ApplicationPaths.Instance.HandwritingDefinitionDatabaseFile))
			{
				defaultDatabase = DefinitionDatabase.Load(ApplicationPaths.Instance.HandwritingDefinitionDatabaseFile);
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

		#endregion

		#region ISerializable Members

		// The special constructor is used to deserialize values.
		private DefinitionDatabase(SerializationInfo info, StreamingContext ctxt)
		{
			// Reset the property value using the GetValue method.
			definitions = (List<ElementDefinition>)info.GetValue("Definitions", typeof(List<ElementDefinition>));
		}

		/// <summary>
		/// Writes only the definition list, under the same key the private constructor reads back;
		/// the two keys must stay equal.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Definitions", definitions);
		}


		#endregion
	}
}
