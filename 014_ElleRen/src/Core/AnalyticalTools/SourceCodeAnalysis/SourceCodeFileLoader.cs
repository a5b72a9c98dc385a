/*
 * Reads an MSBuild project file and lists the absolute paths of its source files. A Project root
 * with an Sdk attribute is read as an SDK-style project: every file matching the language pattern
 * under the project folder counts, except those under bin and obj and those named by Compile
 * Remove. Any other Project root is read as a classic project, listing each Compile Include entry.
 * A root with another name gives an empty array, and any failure while loading or reading is
 * rethrown as SourceCodeProjectLoadingException, with the original as inner exception.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Collections;
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.IO;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using System.Runtime.Serialization;

namespace ElleRen.Core.AnalyticalTools.SourceCodeAnalysis
{
    public class SourceCodeFileLoader
    {
        SourceCodeLanguage language;

        public SourceCodeLanguage Language
        {
            get { return language; }
            set { language = value; }
        }

        public SourceCodeFileLoader(SourceCodeLanguage language)
        {
            Language = language;
        }

        public string[] LoadFilesFromProjectFile(string projectFileName)
        {
            try
            {
                List<string> result = new List<string>();

                XElement projectNode = XDocument.Load(projectFileName).Root;

                if (projectNode.Name.LocalName == "Project")
                {
                    if (projectNode.Attribute("Sdk") != null)
                    {
                        result.AddRange(LoadNetCoreProjectFiles(projectFileName, projectNode));
                    }
                    else
                    {
                        result.AddRange(LoadNetProjectFiles(projectFileName, projectNode));
                    }
                }

                return result.ToArray();
            }
            catch(Exception e)
            {
                throw new SourceCodeProjectLoadingException(e.Message, e);
            }
        }

        /// <summary>
        /// FilesPattern is passed here as one pattern and is not split on ';'.
        /// </summary>
        private List<string> LoadNetCoreProjectFiles(string projectFileName, XElement projectNode)
        {
            List<string> result = new List<string>();

            string baseDirectory = Path.GetDirectoryName(projectFileName);
            string projectDirectory = Path.GetDirectoryName(projectFileName);
            string binDirectory = Path.Combine(Path.GetDirectoryName(projectFileName), "bin");
            string objDirectory = Path.Combine(Path.GetDirectoryName(projectFileName), "obj");

            result.AddRange(IOUtils.GetFiles(projectDirectory, SearchOption.AllDirectories, new string[] { Language.FilesPattern }));

            // Folders bin and obj are always not included in build, even if there is no Remove statement
            result.RemoveAll(x => x.ToLower().StartsWith(binDirectory.ToLower()) || x.ToLower().StartsWith(objDirectory.ToLower()));

            // Removed patterns
            XNamespace ns = projectNode.Name.Namespace;
            // Elements are looked up in the root's own XML namespace, so the lookup matches
            // whether or not the file declares one.
            foreach (XElement mainElement in projectNode.Elements(ns + "ItemGroup"))
            {
                IEnumerable<XElement> compileElements = mainElement.Elements(ns + "Compile");
                if (compileElements != null)
                {
                    foreach (XElement compileElement in compileElements)
                    {
                        string removePattern = XmlUtils.GetValue(compileElement.Attribute("Remove"));
                        if (removePattern != null)
                        {
                            // Each Remove value is joined to the project folder and removed by
                            // exact string match. A wildcard or a differently written path
                            // therefore removes nothing, and only the first equal entry is taken
                            // out.
                            string absolutePath = Path.Combine(baseDirectory, removePattern);
                            result.Remove(absolutePath);
                        }
                    }
                }
            }

            return result;
        }

        private List<string> LoadNetProjectFiles(string projectFileName, XElement projectNode)
        {
            List<string> result = new List<string>();

            string folder = Path.GetDirectoryName(projectFileName);

            // Classic project files place their elements in an XML namespace, so names are
            // qualified with the root's namespace to match.
            XNamespace ns = projectNode.Name.Namespace;
            foreach (XElement mainElement in projectNode.Elements(ns + "ItemGroup"))
            {
                IEnumerable<XElement> compileElements = mainElement.Elements(ns + "Compile");
                if (compileElements != null)
                {
                    foreach (XElement compileElement in compileElements)
                    {
                        string fileName = XmlUtils.GetValue(compileElement.Attribute("Include"));
                        // Include paths are resolved against the project folder; Path.Combine
                        // keeps an already rooted Include as it is.
                        string absolutePath = Path.Combine(folder, fileName);

                        result.Add(absolutePath);
                    }
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Thrown by LoadFilesFromProjectFile for any failure while reading a project. It offers the
    /// standard exception constructors, including the serialization one.
    /// </summary>
    public class SourceCodeProjectLoadingException : Exception
    {
        public SourceCodeProjectLoadingException() : base()
        {
        }

        public SourceCodeProjectLoadingException(string message) : base(message)
        {
        }

        public SourceCodeProjectLoadingException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected SourceCodeProjectLoadingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
