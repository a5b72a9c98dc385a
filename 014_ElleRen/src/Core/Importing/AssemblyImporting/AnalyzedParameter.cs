using System.Reflection;

namespace ElleRen.Core.Importing.AssemblyImporting;

/// <summary>
/// Parameter-related things.
///</summary>
public class AnalyzedParameter
{
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get => this.name; set => this.name = value; }
    /// <summary>
    /// Gets or sets the default value.
    /// </summary>
    /// <value>The default value.</value>
    public string DefaultValue { get => this.defaultValue; set => this.defaultValue = value; }
    /// <summary>
    /// Gets or sets the parameter.
    /// </summary>
    /// <value>The parameter.</value>
    public ParameterInfo Parameter { get => this.parameter; private set => this.parameter = value; }
    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>The type.</value>
    public string Type { get => this.type; set => this.type = value; }
    /// <summary>
    /// Gets or sets a value indicating whether this instance is in.
    /// </summary>
    /// <value><c>true</c> if this instance is in; otherwise, <c>false</c>.</value>
    public bool IsIn { get => this.isIn; set => this.isIn = value; }
    /// <summary>
    /// Gets or sets a value indicating whether this instance is out.
    /// </summary>
    /// <value><c>true</c> if out; otherwise, <c>false</c>.</value>
    public bool IsOut { get => this.isOut; set => this.isOut = value; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is optional.
    /// </summary>
    /// <value><c>true</c> if this instance is optional; otherwise, <c>false</c>.</value>
    public bool IsOptional { get => this.isOptional; set => this.isOptional = value; }
    /// <summary>
    /// Gets or sets a value indicating whether this instance is retval.
    /// </summary>
    /// <value><c>true</c> if this instance is retval; otherwise, <c>false</c>.</value>
    public bool IsRetval { get => this.isRetval; set => this.isRetval = value; }

    /// <summary>
    /// Initializes a new instance of the <see cref="AnalyzedParameter"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    public AnalyzedParameter(string name)
    {
        // Type and DefaultValue remain null until they are assigned.
        this.name = name;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="AnalyzedParameter"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="type">The type.</param>
    public AnalyzedParameter(string name, string type)
    {
        this.name = name;
        this.type = type;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="AnalyzedParameter"/> class.
    /// </summary>
    /// <param name="parameter">The parameter.</param>
    public AnalyzedParameter(ParameterInfo parameter)
    {
        // A return parameter taken from reflection may have a null name.
        this.name = parameter.Name;
        // This is the short type name without namespace. A generic type shows its arity, as in
        // List`1, and a ref or out parameter ends in &, as in Int32&.
        this.type = parameter.ParameterType.Name;
        // DefaultValue stays null both when the parameter has no default and when its default is
        // null, so callers cannot tell those two cases apart. Enum defaults come back as the
        // underlying number, since reflection reports the raw constant.
        if (parameter.HasDefaultValue && parameter.DefaultValue != null)
        {
            this.defaultValue = parameter.DefaultValue.ToString();
        }
        // The flags are copied once here. Setting them later changes only this object and does not
        // touch the ParameterInfo.
        this.isIn = parameter.IsIn;
        this.isOptional = parameter.IsOptional;
        this.isOut = parameter.IsOut;
        this.isRetval = parameter.IsRetval;
        // Parameter is set only by this constructor and cannot be reassigned from outside. The
        // other two constructors leave it null.
        this.parameter = parameter;
    }
    #region Fields
    private string name;
    private string defaultValue;
    private ParameterInfo parameter;
    private string type;
    private bool isIn;
    private bool isOut;
    private bool isOptional;
    private bool isRetval;
    #endregion
}
