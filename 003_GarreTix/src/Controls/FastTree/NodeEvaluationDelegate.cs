using System.Windows.Forms;

namespace GarreTix.Controls.FastTree;

/// <summary>
/// Represents a method that evaluates a node's parameter to determine if the node matches it.
/// </summary>
/// <param name="parameter">The node parameter.</param>
public delegate bool NodeEvaluationDelegate(object? parameter);
