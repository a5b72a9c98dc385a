/*
 * Holds the folder and file paths the program uses, all built from the folder of the running
 * executable. One lazily created instance is shared through Instance. Its constructor computes
 * every path once, and CreateMissingDirectories can then be called to make sure the style-sets
 * folder exists on disk.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ElleRen
{
    public class ApplicationPaths
    {
        private static readonly object padlock = new object();

        private static ApplicationPaths instance;

        public static ApplicationPaths Instance
        {
            get
            {
                // Locking around both the null check and the creation means callers arriving at
                // the same time still receive one shared instance.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new ApplicationPaths();
                    }
                    return instance;
                }
            }
        }

        private string handwritingDefinitionDatabasePath;
        public string HandwritingDefinitionDatabasePath { 
            get { return handwritingDefinitionDatabasePath; }
            set { handwritingDefinitionDatabasePath = value; }
        }
        

        private string handwritingDefinitionDatabaseFile;
        public string HandwritingDefinitionDatabaseFile
        {
            get { return handwritingDefinitionDatabaseFile; }
            set { handwritingDefinitionDatabaseFile = value; }
        }
        
        private string styleSetsPath;
        public string StyleSetsPath { 
            get { return styleSetsPath; }
            set { styleSetsPath = value; }
        }
        
        private string dataPath;
        public string DataPath {
        	get { return dataPath; }
        	set { dataPath = value; }
        }
        
        private string exePath;
        public string ExePath {
        	get { return exePath; }
        	set { exePath = value; }
        }

        /// <summary>
        /// Each path builds on the one before: the exe folder, then Data under it, then
        /// Data\Handwriting and Data\Handwriting\Definitions.dat, then Data\StyleSets. Each setter
        /// changes only its own field, so assigning DataPath later does not move the derived paths.
        /// </summary>
        private ApplicationPaths()
        {
            this.exePath = GetExeDirectoryPath();
            this.dataPath = GetDataDirectoryPath();
            this.handwritingDefinitionDatabasePath = Path.Combine(dataPath, "Handwriting");
            this.handwritingDefinitionDatabaseFile = Path.Combine(this.handwritingDefinitionDatabasePath, "Definitions.dat");
            this.styleSetsPath = Path.Combine(dataPath, "StyleSets");
        }
        
        public void CreateMissingDirectories()
        {
        	// Only the style-sets folder is created, and Directory.CreateDirectory also creates a
        	// missing Data parent. Any exception is caught and dropped, so a caller gets no signal
        	// when creation fails.
        	try
        	{
                if (!Directory.Exists(styleSetsPath))
                {
                    Directory.CreateDirectory(styleSetsPath);
                }
			}
			catch (Exception)
			{ }
        }

        private static string GetExeDirectoryPath()
        {
            return Path.GetDirectoryName(Application.ExecutablePath);
        }
        
        private static string GetDataDirectoryPath()
        {
            var exeDirPath = Path.GetDirectoryName(Application.ExecutablePath);
            return Path.Combine(exeDirPath, "Data");
        }
    }
}
