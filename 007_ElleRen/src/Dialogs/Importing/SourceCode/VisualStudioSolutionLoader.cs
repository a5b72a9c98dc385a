/*
 * Reads a Visual Studio solution text file line by line and returns one VisualStudioProject per
 * Project declaration it finds. A small state machine requires the first non-blank line to be the
 * solution header. It skips everything between Global and EndGlobal. After each matched Project
 * line it ignores lines up to EndProject, so nested sections inside a project are never taken for
 * projects.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

namespace ElleRen.Dialogs.Importing.SourceCode
{
    public class VisualStudioSolutionLoader
    {
        public string FileName { get; private set; }

        public VisualStudioSolutionLoader(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// Matches lines like Project("{T}") = "App", "App\App.csproj", "{I}", capturing the four
        /// quoted values; the type id must be non-empty, the other three may be empty.
        /// </summary>
        public static readonly Regex projectLineRegex = new Regex(@"Project\s*\(\s*\""(?<ProjectTypeId>[^\""]+)\""\s*\)\s*=\s*(\""(?<ProjectName>([^\""])*)\"")\s*,\s*\""(?<ProjectPath>([^\""])*)\""\s*,\s*\""(?<ProjectId>([^\""])*)\""");

        public enum FileParsingState
        {
            Start,
            InGlobal,
            InProject,
            Other
        }


        /// <summary>
        /// Blank lines are ignored everywhere, so a file of only blank lines yields an empty list.
        /// Exceptions from reading the file are not caught here.
        /// </summary>
        public List<VisualStudioProject> LoadProjectPaths()
        {
            var result = new List<VisualStudioProject>();
            var state = FileParsingState.Start;
            var lines = File.ReadAllLines(FileName);
            foreach(var line in lines)
            {
                var trimmedLine = line.Trim();
                if (trimmedLine.Length == 0)
                {
                    continue;
                }


                if (state == FileParsingState.Start)
                {
                    // A prefix test, so any text after the header phrase is accepted; the
                    // comparison is case-sensitive.
                    if (trimmedLine.StartsWith("Microsoft Visual Studio Solution File"))
                    {
                        state = FileParsingState.Other;
                    }
                    else
                    {
                        throw new FormatException("Unknown solution format.");
                    }
                }
                else if (state == FileParsingState.InGlobal)
                {
                    if (trimmedLine == "EndGlobal")
                    {
                        state = FileParsingState.Other;
                    }
                }
                else if (state == FileParsingState.InProject)
                {
                    if (trimmedLine == "EndProject")
                    {
                        state = FileParsingState.Other;
                    }
                }
                else
                {
                    // Outside Global and project blocks, lines that neither open Global nor match
                    // the project pattern are ignored.
                    if (trimmedLine == "Global")
                    {
                        state = FileParsingState.InGlobal;
                    }
                    else
                    {
                        var match = projectLineRegex.Match(trimmedLine);
                        if (match.Success)
                        {
                            var projectPath = new VisualStudioProject()
                            {
                                Name = match.Groups["ProjectName"].Value,
                                Path = match.Groups["ProjectPath"].Value,
                                Id = match.Groups["ProjectId"].Value,
                                TypeId = match.Groups["ProjectTypeId"].Value
                            };
                            result.Add(projectPath);
                            // Lines up to EndProject are no longer tested against the pattern.
                            state = FileParsingState.InProject;
                        }
                    }
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Holds the four captured values as written in the solution; Path is not resolved against any
    /// directory.
    /// </summary>
    public class VisualStudioProject
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string TypeId { get; set; }
    }
}
