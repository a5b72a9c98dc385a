#region Usings

using System;

#endregion

namespace ElleRen.Controls.FastTree
{

	/// <summary>
	/// Delegate used for the NodeEvaluation event
	/// </summary>
	public delegate bool NodeEvaluationDelegate(object parameter);

}
