using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.Diagrams;

/// <summary>
/// Diagram frame type.
/// </summary>
    #nullable disable
    [System.Serializable]
    public abstract class FrameType
{
    private string code;
    private string name;

    /// <summary>
    /// The code that is used in the model file.
    /// </summary>
    [ComparisonKey]
    public string Code
    {
        get { return this.code; }
        private set { this.code = value; }
    }

    /// <summary>
    /// The name of the frame.
    /// </summary>
    public string Name
    {
        get { return this.name; }
        private set { this.name = value; }
    }

    /// <summary>
    /// Creates a new instance of the <see cref="FrameType"/> class.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <param name="name">The name.</param>
    public FrameType(string code, string name)
    {
        this.code = code;
        this.name = name;
    }

    /// <summary>
    /// Returns whether the specified object is equal to this instance.
    /// </summary>
    public override bool Equals(object obj)
    {
        // Equality needs the exact same runtime type, so a UML and a SysML frame type that share a
        // code are never equal.
        if (obj == null || this.GetType() != obj.GetType())
            return false;
        return ((FrameType) obj).code == this.code;
    }

    /// <summary>
    /// Gets a hash code.
    /// </summary>
    public override int GetHashCode()
    {
        // Hashes the code alone, matching Equals; throws if the code is null.
        return this.code.GetHashCode();
    }

    /// <summary>
    /// Returns a string representation of this object.
    /// </summary>
    public override string ToString()
    {
        return this.code + " - " + this.name;
    }

    /// <summary>
    /// Gets the frame type from the specified code.
    /// </summary>
    /// <param name="code">The code.</param>
    public static FrameType FromCode(string code)
    {
        // A null code yields null rather than a lookup, so callers must handle a missing frame.
        if (code == null)
            return null;
        // UML codes are tried first, so a code known to both sets always resolves to the UML type;
        // neither lookup creates a new type here.
        FrameType frameType = UmlFrameType.FromCode(code, false);
        if (frameType == null)
            frameType = SysMLFrameType.FromCode(code, false);
        // Null when the code is in neither set.
        return frameType;
    }
}
