namespace ElleRen.Core.Projecting.Types;

/// <summary>
/// A type parameter switched on for one type, with the value given to it (none for a flag).
/// </summary>
public class ChosenTypeParameter
{
    public ChosenTypeParameter(TypeParameter parameter, string value = null)
    {
        Parameter = parameter;
        Value = value;
    }

    public TypeParameter Parameter { get; }

    public string Value { get; set; }

    /// <summary>The parameter's code with its value put in: "({0})" and 50 give "(50)".</summary>
    public string GetCode() => string.Format(Parameter?.Code ?? "", Value ?? "");

    public override string ToString() => Parameter?.Name + (string.IsNullOrEmpty(Value) ? "" : " = " + Value);
}
