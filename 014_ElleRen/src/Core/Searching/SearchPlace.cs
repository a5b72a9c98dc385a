/*
 * Scope of a search. AllOpenDiagrams is an alias of OpenDiagrams.
 */
using ElleRen;

namespace ElleRen.Core.Searching;

public enum SearchPlace
{
    CurrentProject = 0,
    CurrentFolder,
    OpenDiagrams,
    CurrentDiagram,
    AllOpenDiagrams = OpenDiagrams
}
