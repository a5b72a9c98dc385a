// Files written against the older namespace ElleRen.ProjectXml call the writer by its plain name.
global using SimXmlWriter = ElleRen.Core.ProjectXml.SimXmlWriter;
