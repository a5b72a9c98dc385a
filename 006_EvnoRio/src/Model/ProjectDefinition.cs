/*
 * Describes a project for serialization. The description comes either from a ProjectReference,
 * which supplies audit fields and rights, or from a project XML file through Load. Load reads the
 * "sim-project" root: its "uid" attribute becomes the Id, and the "meta" child supplies the name,
 * the authors (stored as CreationUser), the description and the file location. Any failure while
 * loading yields null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using EvnoRio.Repository;

namespace EvnoRio.Model;

[DataContract]
public class ProjectDefinition : RepositoryItemDefinition
{
    public ProjectDefinition()
    {
    }

    /// <summary>
    /// Leaves ActiveUsers, FileName and Path unset; only Load assigns FileName and Path.
    /// </summary>
    public ProjectDefinition(ProjectReference project)
    {
        CreationUser = project.CreationUserId;
        CreationDate = project.CreationDate;
        ChangeDate = project.ChangeDate;
        ChangeUser = project.ChangeUserId;
        Description = project.Description;
        Id = project.Id;
        Name = project.Name;
        // Each right is wrapped in a new UserRightDefinition inside a fresh array, independent of
        // the project's own list.
        Rights = project.Rights.Select(x => new UserRightDefinition(x)).ToArray();
    }

    [DataMember]
    public string CreationUser { get; set; }

    [DataMember]
    public DateTime CreationDate { get; set; }

    [DataMember]
    public string ChangeUser { get; set; }

    [DataMember]
    public DateTime ChangeDate { get; set; }

    [DataMember]
    public string Description { get; set; }

    [DataMember]
    public string FileName { get; private set; }

    [DataMember]
    public string Id { get; set; }

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string Path { get; private set; }

    [DataMember]
    public List<string> ActiveUsers { get; set; }

    [DataMember]
    public UserRightDefinition[] Rights { get; set; }

    /// <summary>
    /// Returns null when the root element is not "sim-project" or when any step throws. Without a
    /// "meta" element, only Id is filled, and a blank Id is not replaced.
    /// </summary>
    internal static ProjectDefinition Load(string projectFileName, string rootPath)
    {
        try
        {
            XDocument xd = XDocument.Load(projectFileName);
            XElement simProj = xd.Element("sim-project");
            if (simProj == null)
            {
                return null;
            }

            ProjectDefinition info = new();

            // The uid attribute is read first; a blank value is replaced further down, but only
            // when a meta element exists.
            info.Id = XmlUtils.GetValue(simProj.Attribute("uid"));

            XElement meta = simProj.Element("meta");
            if (meta != null)
            {
                info.Name = XmlUtils.GetValue(meta.Element("name"));
                // The authors text is stored as the creation user.
                info.CreationUser = XmlUtils.GetValue(meta.Element("authors"));
                info.Description = XmlUtils.GetValue(meta.Element("description"));
                // Cuts off rootPath by length without checking that it is a prefix. For example,
                // "C:\repo\a\p.xml" with root "C:\repo" gives "\a\p.xml". A root longer than the
                // file name makes Substring throw, and the catch below turns that into null.
                info.Path = projectFileName.Substring(rootPath.Length);
                info.FileName = projectFileName;
                if (string.IsNullOrWhiteSpace(info.Id))
                {
                    // Falls back to the full file name so that the project still has a usable Id.
                    info.Id = projectFileName;
                }
            }

            return info;
        }
        catch
        {
            // Swallows every exception, including a missing file or malformed XML, and reports it
            // only as a null result.
            return null;
        }
    }
}
