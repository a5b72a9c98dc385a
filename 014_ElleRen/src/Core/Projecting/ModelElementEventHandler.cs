/*
 * Delegate for events whose arguments carry a model element.
 */
namespace ElleRen.Core.Projecting;

public delegate void ModelElementEventHandler(object sender, ModelElementEventArgs e);
