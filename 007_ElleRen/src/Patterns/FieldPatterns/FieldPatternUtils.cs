using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.CommonDialogs;
using ElleRen.Core;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Patterns.FieldPatterns;

/// <summary>
/// Creates a field pattern from the fields of the selected elements (named by the user and saved
/// in the pattern folder) and deletes one, as DesignPatternUtils does for design patterns.
/// </summary>
public static class FieldPatternUtils
{
    internal static void CreateFieldPattern(IWin32Window parent, List<IConcreteDiagramElement> items)
    {
        List<INamedField> fields = (items ?? new List<IConcreteDiagramElement>()).SelectMany(x => x.Fields).Select(x => x.Field).OfType<INamedField>().ToList();
        // Without fields to keep nothing is asked and nothing is added to the library.
        if (fields.Count == 0)
            return;
        string name = InputForm.ShowLocalizedInputBox(parent, "NewFieldPattern", "FieldPatternName");
        if (string.IsNullOrWhiteSpace(name))
            return;
        var pattern = new FieldPattern { Name = name };
        pattern.Fields.AddRange(fields);
        Directory.CreateDirectory(ApplicationPaths.Instance.PatternDefinitionsPath);
        string fileName = string.Concat(name.Split(Path.GetInvalidFileNameChars()));
        pattern.Save(Path.Combine(ApplicationPaths.Instance.PatternDefinitionsPath, fileName + ".fpattern"));
        FieldPatternLibrary.Instance.Patterns.Add(pattern);
    }

    internal static void DeleteFieldPattern(FieldPattern pattern)
    {
        FieldPatternLibrary.Instance.Patterns.Remove(pattern);
        // The pattern leaves the library even when it has no file on disk.
        if (File.Exists(pattern.FileName))
            File.Delete(pattern.FileName);
    }
}
