// The project file's reader and writer stand in ElleRen.Core.ProjectXml. Files written against the
// older namespace ElleRen.ProjectXml name it in their usings and call the reader by its plain name
// (the writer likewise: OlderNamespaceWriter.cs).
global using SimXmlReader = ElleRen.Core.ProjectXml.SimXmlReader;

namespace ElleRen.ProjectXml { }
