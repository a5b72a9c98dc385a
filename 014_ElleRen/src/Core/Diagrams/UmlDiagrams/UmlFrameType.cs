using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElleRen.Core.Diagrams.UmlDiagrams;

/// <summary>
/// The kinds of a UML diagram frame, by the short code written in the frame's heading
/// ("sd", "act", "stm" ...).
/// </summary>
#nullable disable
[System.Serializable]
public class UmlFrameType : FrameType
{
    /// <summary>
    /// Declared before the static fields below, whose initializers add to it in text order.
    /// </summary>
    private static List<UmlFrameType> types = new List<UmlFrameType>();
    public static readonly UmlFrameType Sd = CreateSystemUmlFrameType("sd", "interaction");
    public static readonly UmlFrameType Act = CreateSystemUmlFrameType("act", "activity");
    public static readonly UmlFrameType Class = CreateSystemUmlFrameType("class", "class");
    public static readonly UmlFrameType Cmp = CreateSystemUmlFrameType("cmp", "component");
    public static readonly UmlFrameType Dep = CreateSystemUmlFrameType("dep", "deployment");
    public static readonly UmlFrameType Pkg = CreateSystemUmlFrameType("pkg", "package");
    public static readonly UmlFrameType Stm = CreateSystemUmlFrameType("stm", "state machine");
    public static readonly UmlFrameType Uc = CreateSystemUmlFrameType("uc", "use case");

    /// <summary>
    /// The known types, as a live read-only view.
    /// </summary>
    public static ReadOnlyCollection<UmlFrameType> Types
    {
        get { return types.AsReadOnly(); }
    }

    public UmlFrameType(string code, string name)
        : base(code, name)
    {
    }

    private static UmlFrameType CreateSystemUmlFrameType(string code, string name)
    {
        UmlFrameType frameType = new UmlFrameType(code, name);
        types.Add(frameType);
        return frameType;
    }

    /// <summary>
    /// The known type of the code (case-sensitive); with createIfNotExists, a new unlisted type
    /// named by its code when none is known, else null.
    /// </summary>
    public static UmlFrameType FromCode(string code, bool createIfNotExists)
    {
        if (code == null)
            return null;
        foreach (UmlFrameType frameType in types)
        {
            if (frameType.Code == code)
                return frameType;
        }
        if (createIfNotExists)
            return new UmlFrameType(code, code);
        return null;
    }
}
