/*
 * Delegate for events whose arguments carry a mapping definition.
 */
namespace ElleRen.Core.Projecting;

public delegate void MappingDefinitionEventHandler(object sender, MappingDefinitionEventArgs e);
