/*
 * Loads design pattern definitions from the pattern-definitions folder into a single shared list
 * on first use. Every caller reaches that list through Instance, which creates and loads it under
 * a lock.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ElleRen.Core;

namespace ElleRen.Patterns.DesignPatterns;

public class DesignPatternLibrary
{
    // singleton
    static object padlock = new object();

    private static DesignPatternLibrary instance;

    public List<DesignPattern> Patterns
    {
        get
        {
            return patterns;
        }
        set
        {
            patterns = value;
        }
    }

    private List<DesignPattern> patterns = [];

    /// <summary>
    /// The first access creates the library and loads it while holding padlock, so loading happens
    /// once and every later call returns the same object.
    /// </summary>
    [XmlIgnore]
    public static DesignPatternLibrary Instance
    {
        get
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new DesignPatternLibrary();
                    instance.Load();
                }

                return instance;
            }
        }
    }

    private DesignPatternLibrary()
    {
        // prevent constructor
    }

    /// <summary>
    /// A missing folder leaves the list empty. Otherwise every "*.pattern" file directly in the
    /// folder is loaded and appended in the order GetFiles returns them.
    /// </summary>
    private void Load()
    {
        if (!Directory.Exists(ApplicationPaths.Instance.PatternDefinitionsPath)) return;
        var files = Directory.GetFiles(ApplicationPaths.Instance.PatternDefinitionsPath, "*.pattern");
        foreach (var file in files)
        {
            var pattern = DesignPattern.Load(file);
            patterns.Add(pattern);
        }
    }
}
