using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using ElleRen.Core;

namespace ElleRen.Patterns.FieldPatterns;

/// <summary>
/// Process-wide library of field patterns, loaded once from the pattern folder on first access.
/// </summary>
public class FieldPatternLibrary
{
    private List<FieldPattern> patterns = new List<FieldPattern>();

    private FieldPatternLibrary()
    {
        //no contruction outside of this class
    }

    private static object padlock = new object();
    private static FieldPatternLibrary instance = null;
    /// <summary>
    /// Get the instance of the library that is currently open
    /// </summary>
    [XmlIgnore]
    public static FieldPatternLibrary Instance
    {
        get
        {
            // The lock makes sure only one instance is created and loaded even when several
            // threads ask at once.
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new FieldPatternLibrary();
                    instance.Load();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Load the patterns from disk
    /// </summary>
    private void Load()
    {
        // A missing folder gives an empty library rather than an error.
        if (!Directory.Exists(ApplicationPaths.Instance.PatternDefinitionsPath))
            return;

        // reload from the file system
        string[] filenames = Directory.GetFiles(ApplicationPaths.Instance.PatternDefinitionsPath, "*.fpattern");

        foreach (string filename in filenames)
        {
            // A malformed pattern file throws here, which aborts loading of the rest and
            // propagates from Instance.
            FieldPattern pattern = FieldPattern.Load(filename);
            patterns.Add(pattern);
        }
    }

    public List<FieldPattern> Patterns
    {
        get { return patterns; }
        set { patterns = value; }
    }
}
