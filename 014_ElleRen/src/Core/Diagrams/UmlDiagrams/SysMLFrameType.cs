/*
 * Holds the fixed set of SysML diagram frame kinds as static instances kept in one shared list,
 * and looks a code up in that list. Each static field is built through the factory method, which
 * adds it to the list, so the list fills in declaration order when the type initializes. Lookups
 * match codes exactly and can fall back to an unregistered instance whose name is the code.
 */
using System.Collections.ObjectModel;

namespace ElleRen.Core.Diagrams.UmlDiagrams;

/// <summary>
/// SysMLFrameType
/// </summary>
#nullable disable
[System.Serializable]
public class SysMLFrameType : FrameType
{
    /// <summary>
    /// Must stay above the fields below: static initializers run in textual order, so the factory
    /// would otherwise add to a null list.
    /// </summary>
    private static System.Collections.Generic.List<SysMLFrameType> types = new System.Collections.Generic.List<SysMLFrameType>();
    public static readonly SysMLFrameType Bdd = SysMLFrameType.CreateSystemSysMLFrameType("bdd", "block definition");
    public static readonly SysMLFrameType Ibd = SysMLFrameType.CreateSystemSysMLFrameType("ibd", "internal block");
    public static readonly SysMLFrameType Par = SysMLFrameType.CreateSystemSysMLFrameType("par", "parametric");
    public static readonly SysMLFrameType Req = SysMLFrameType.CreateSystemSysMLFrameType("req", "requirement");
    public static readonly SysMLFrameType Act = SysMLFrameType.CreateSystemSysMLFrameType("act", "activity");
    public static readonly SysMLFrameType Sd = SysMLFrameType.CreateSystemSysMLFrameType("sd", "interaction");
    public static readonly SysMLFrameType Pkg = SysMLFrameType.CreateSystemSysMLFrameType("pkg", "package");
    public static readonly SysMLFrameType Stm = SysMLFrameType.CreateSystemSysMLFrameType("stm", "state machine");
    public static readonly SysMLFrameType Uc = SysMLFrameType.CreateSystemSysMLFrameType("uc", "use case");

    /// <summary>
    /// Gets all types.
    /// </summary>
    public static System.Collections.ObjectModel.ReadOnlyCollection<SysMLFrameType> Types
    {
        // The wrapper reads the live list, so callers cannot add to it.
        get { return SysMLFrameType.types.AsReadOnly(); }
    }

    /// <summary>
    /// Creates a new instance of the <see cref="SysMLFrameType"/> class.
    /// </summary>
    public SysMLFrameType(string code, string name)
        : base(code, name)
    {
    }

    /// <summary>
    /// Registering a code twice adds a duplicate; FromCode then returns the first one registered.
    /// </summary>
    public static SysMLFrameType CreateSystemSysMLFrameType(string code, string name)
    {
        SysMLFrameType sysMlFrameType = new SysMLFrameType(code, name);
        SysMLFrameType.types.Add(sysMlFrameType);
        return sysMlFrameType;
    }

    /// <summary>
    /// Gets SysML frame type from the specified code.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <param name="createIfNotExists">Determines whether to create new object if it does not exist.</param>
    public static SysMLFrameType FromCode(string code, bool createIfNotExists)
    {
        if (code == null)
            return null;
        foreach (SysMLFrameType sysMlFrameType in SysMLFrameType.types)
        {
            // Case-sensitive string equality, so "BDD" does not match "bdd".
            if (sysMlFrameType.Code == code)
                return sysMlFrameType;
        }
        // The fallback is not registered, so each call builds a new object; Equals still treats
        // two of them with the same code as equal.
        if (createIfNotExists)
            return new SysMLFrameType(code, code);
        return null;
    }
}
