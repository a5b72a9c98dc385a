/*
 * Produces line-count statistics for each item of an analysis session. For every item it collects
 * file paths according to the item's kind, arranges them into a folder hierarchy, and walks that
 * hierarchy recursively, adding a Folder unit per folder and a File unit per file. Each file is
 * read in full and parsed with the item's language definition, and its parsed parts become nested
 * Namespace, Class, Method, Property and Field units with their own counts. Folder and item totals
 * are summed from their File and Folder children once the recursion below them has finished.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using System.IO;
using System.Collections;
using GarreTix.Common.Utils;

namespace ElleRen.Core.AnalyticalTools.SourceCodeAnalysis
{
    public class SourceCodeAnalyzer
    {
        SourceCodeAnalysisSession session;

        public SourceCodeAnalysisSession Session
        {
            get { return session; }
        }

        public SourceCodeAnalyzer(SourceCodeAnalysisSession session)
        {
            this.session = session;
        }

        /// <summary>
        /// Adds one unit per session item, in the order the session lists them.
        /// </summary>
        public AnalysisResult Analyze()
        {
            AnalysisResult result = new AnalysisResult();

            // #### Analysis ####
            foreach (SourceCodeAnalysisItem analysisItem in session.Items)
            {
                result.Units.Add(AnalyzeItem(analysisItem));
            }

            return result;
        }

        private AnalyzedUnit AnalyzeItem(SourceCodeAnalysisItem item)
        {
            AnalyzedUnit result = new AnalyzedUnit(AnalyzedUnitType.AnalysisItem);
            result.Name = item.Name;
            result.Owner = item;

            // The collected paths and the item's directory go to RestoreFileHierarchy;
            // AnalyzeFiles then works through the root's nested entries.
            Hierarchy<string> fileHierarchy = IOUtils.RestoreFileHierarchy(GetFiles(item).ToArray(), Path.GetDirectoryName(item.Path));

            AnalyzeFiles(item, fileHierarchy, result);

            return result;
        }

        /// <summary>
        /// An entry with no nested items is treated as a file; any other entry becomes a Folder
        /// unit and is walked before its parent's totals are summed. The totals are computed last,
        /// after all children exist, so nested folders already carry their own sums.
        /// </summary>
        private void AnalyzeFiles(SourceCodeAnalysisItem analysisItem, Hierarchy<string> fileHierarchy, AnalyzedUnit result)
        {
            foreach (Hierarchy<string> currentFolder in fileHierarchy.NestedItems)
            {
                if (currentFolder.NestedItems.Count == 0)
                {
                    string currentFileName = currentFolder.Value;
                    result.SubUnits.Add(AnalyzeFile(analysisItem, currentFileName));
                }
                else
                {
                    AnalyzedUnit containingFolderUnit = new AnalyzedUnit(AnalyzedUnitType.Folder);
                    string containingFolder = currentFolder.Value;
                    // Path.GetFileName on a folder path gives its last segment, which becomes the
                    // unit name.
                    containingFolderUnit.Name = Path.GetFileName(containingFolder);

                    result.SubUnits.Add(containingFolderUnit);

                    AnalyzeFiles(analysisItem, currentFolder, containingFolderUnit);
                }
            }

            result.SourceCodeLines = result.SubUnits.Where(x => x.Type == AnalyzedUnitType.File || x.Type == AnalyzedUnitType.Folder).Sum(x => x.SourceCodeLines);
            result.CommentLines = result.SubUnits.Where(x => x.Type == AnalyzedUnitType.File || x.Type == AnalyzedUnitType.Folder).Sum(x => x.CommentLines);
        }

        /// <summary>
        /// A new Parser is made for each file, and SourceCodeLines is counted over the whole file
        /// text rather than over the parsed parts.
        /// </summary>
        private AnalyzedUnit AnalyzeFile(SourceCodeAnalysisItem item, string file)
        {
            AnalyzedUnit result = new AnalyzedUnit(AnalyzedUnitType.File);
            result.Name = Path.GetFileName(file);

            Parser parser = new Parser(item.Language.Definition);
            string visitedCode = File.ReadAllText(file);
            List<ParsedPart> parsedParts = parser.Parse(visitedCode);

            result.SourceCodeLines = StringUtils.CountLines(visitedCode);

            result.SubUnits.AddRange(ProcessParsedParts(parsedParts));

            return result;
        }

        /// <summary>
        /// Turns one level of parsed parts into units and recurses into class and namespace bodies,
        /// so units nest the same way the code does. Parts of any other type are skipped, along
        /// with everything inside them. Comment lines are the sum of the part's comment and
        /// documentation-comment line counts.
        /// </summary>
        private List<AnalyzedUnit> ProcessParsedParts(IList<ParsedPart> parsedParts)
        {
            List<AnalyzedUnit> result = new List<AnalyzedUnit>();

            foreach (ParsedPart part in parsedParts)
            {
                AnalyzedUnit unit = null;

                if (part.Type == UnitType.Class)
                {
                    unit = new AnalyzedUnit(AnalyzedUnitType.Class);
                    unit.Name = part.GetSubText(UnitType.Name);
                    unit.SourceCodeLines = StringUtils.CountLines(part.Text);
                    unit.CommentLines = StringUtils.CountLines(part.GetSubText(UnitType.Comment)) + StringUtils.CountLines(part.GetSubText(UnitType.DocumentationComment));

                    result.Add(unit);

                    // Class members come from the ClassBody sub-parts, while a namespace goes
                    // through the SubParts of its single NamespaceBody part.
                    IList<ParsedPart> classBody = part.GetSubParts(UnitType.ClassBody);

                    unit.SubUnits.AddRange(ProcessParsedParts(classBody));
                }
                else
                    if (part.Type == UnitType.Namespace)
                {
                    unit = new AnalyzedUnit(AnalyzedUnitType.Namespace);
                    unit.Name = part.GetSubText(UnitType.Name);
                    unit.SourceCodeLines = StringUtils.CountLines(part.Text);
                    unit.CommentLines = StringUtils.CountLines(part.GetSubText(UnitType.Comment)) + StringUtils.CountLines(part.GetSubText(UnitType.DocumentationComment));

                    result.Add(unit);

                    ParsedPart namespaceBody = part.GetSubPart(UnitType.NamespaceBody);

                    unit.SubUnits.AddRange(ProcessParsedParts(namespaceBody.SubParts));
                }
                else
                    if (part.Type == UnitType.Method)
                {
                    unit = new AnalyzedUnit(AnalyzedUnitType.Method);
                    unit.Name = part.GetSubText(UnitType.Name);
                    unit.SourceCodeLines = StringUtils.CountLines(part.Text);
                    unit.CommentLines = StringUtils.CountLines(part.GetSubText(UnitType.Comment)) + StringUtils.CountLines(part.GetSubText(UnitType.DocumentationComment));

                    result.Add(unit);
                }
                else
                        if (part.Type == UnitType.Property)
                {
                    unit = new AnalyzedUnit(AnalyzedUnitType.Property);
                    unit.Name = part.GetSubText(UnitType.Name);
                    unit.SourceCodeLines = StringUtils.CountLines(part.Text);
                    unit.CommentLines = StringUtils.CountLines(part.GetSubText(UnitType.Comment)) + StringUtils.CountLines(part.GetSubText(UnitType.DocumentationComment));

                    result.Add(unit);
                }
                else
                            if (part.Type == UnitType.Field)
                {
                    // Fields get comment lines only; their SourceCodeLines are left unset.
                    unit = new AnalyzedUnit(AnalyzedUnitType.Field);
                    unit.Name = part.GetSubText(UnitType.Name);
                    unit.CommentLines = StringUtils.CountLines(part.GetSubText(UnitType.Comment)) + StringUtils.CountLines(part.GetSubText(UnitType.DocumentationComment));

                    result.Add(unit);
                }
            }

            return result;
        }

        /// <summary>
        /// A project is expanded by reading its project file, and a single file is returned as it
        /// is. A folder is searched through all subdirectories with each ';'-separated pattern of
        /// the language, so "*.cs;*.vb" gives two patterns. Any other item kind yields no files.
        /// </summary>
        private List<string> GetFiles(SourceCodeAnalysisItem item)
        {
            if (item is SourceCodeAnalysisProject)
            {
                SourceCodeAnalysisProject project = (SourceCodeAnalysisProject)item;

                SourceCodeFileLoader loader = new SourceCodeFileLoader(item.Language);
                return loader.LoadFilesFromProjectFile(project.Path).ToList();
            }
            else
                if (item is SourceCodeAnalysisFile)
            {
                SourceCodeAnalysisFile file = (SourceCodeAnalysisFile)item;

                return new List<string>() { file.Path };
            }
            else
                if (item is SourceCodeAnalysisFolder)
            {
                SourceCodeAnalysisFolder folder = (SourceCodeAnalysisFolder)item;

                string[] patterns = item.Language.FilesPattern.Split(';');

                return IOUtils.GetFiles(folder.Path, SearchOption.AllDirectories, patterns).ToList();
            }

            return new List<string>();
        }
    }
}
