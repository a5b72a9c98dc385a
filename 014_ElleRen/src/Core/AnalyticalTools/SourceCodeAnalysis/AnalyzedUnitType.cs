/*
 * Kinds of analyzed unit, from solution and project down to file-system items, namespaces and type
 * declarations.
 */
using System;

namespace ElleRen.Core.AnalyticalTools.SourceCodeAnalysis
{
	public enum AnalyzedUnitType
	{
		Solution, 
		Project,
		FileSystemFolder,
		FileSystemFile,
		Namespace,
		Class,
		Interface,
		Struct,
		Enumeration,
		Delegate,
		SubSource
	}
}
