using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting.Types;

/// <summary>
/// A named set of types, such as a language's built-in types or the project's own types. A set of
/// a common data repository is kept in a file of its own ("ts-UID.xml") and synchronized by its Uid.
/// </summary>
public class TypeSet : IChangeNotifiable
{
    private readonly List<UmlType> types = new List<UmlType>();

    public TypeSet(string name)
    {
        Name = name;
    }

    /// <summary>A copy to edit: the set's name, id, language, owner and file, and copies of its types (same ids).</summary>
    public TypeSet(TypeSet other)
        : this(other.Name)
    {
        CopyHeader(other);
        foreach (UmlType type in other.Types)
            AddType(CopyType(type));
    }

    private void CopyHeader(TypeSet other)
    {
        Name = other.Name;
        Uid = other.Uid;
        Language = other.Language;
        Owner = other.Owner;
        FileName = other.FileName;
        TypeParameters.Clear();
        TypeParameters.AddRange(other.TypeParameters);
    }

    private static UmlType CopyType(UmlType type)
    {
        var copy = new UmlType(type.Name);
        CopyTypeData(type, copy);
        return copy;
    }

    private static void CopyTypeData(UmlType from, UmlType to)
    {
        to.Name = from.Name;
        to.Id = from.Id;
        to.Description = from.Description;
        to.DefaultSize = from.DefaultSize;
        to.CommonTypeId = from.CommonTypeId;
        to.ReferencedElement = from.ReferencedElement;
        to.ReferencedModelElementId = from.ReferencedModelElementId;
    }

    /// <summary>Types that stand for a model element take the element's present name.</summary>
    public void UpdateNames()
    {
        foreach (UmlType type in types.Where(x => x.ReferencedElement != null))
            type.Name = type.ReferencedElement.Name;
    }

    /// <summary>
    /// Takes an edited copy back: its name and header; the types of the same id are updated in
    /// place (so what uses them keeps them), new ones are added and those it lacks are removed.
    /// </summary>
    public void SetFrom(TypeSet edited)
    {
        if (edited == this) return;
        CopyHeader(edited);
        foreach (UmlType type in types.Where(x => !edited.Types.Any(e => e.Id == x.Id)).ToList())
            RemoveType(type);
        foreach (UmlType type in edited.Types)
        {
            UmlType existing = types.FirstOrDefault(x => x.Id == type.Id);
            if (existing != null)
                CopyTypeData(type, existing);
            else
                AddType(CopyType(type));
        }
    }

    public string Name { get; set; }

    public string Uid { get; set; }

    /// <summary>The language whose types the set holds (C#, Java, MsSql ...); null for a project's own types.</summary>
    public string Language { get; set; }

    /// <summary>The repository that keeps the set; its change notifier reports the set's changes.</summary>
    public CommonDataRepository Owner { get; set; }

    /// <summary>The file the set was last loaded from or saved to.</summary>
    public string FileName { get; set; }

    public ReadOnlyCollection<UmlType> Types => types.AsReadOnly();

    /// <summary>
    /// Adds the type and makes this set its parent.
    /// </summary>
    public void AddType(UmlType type)
    {
        type.ParentTypeSet = this;
        types.Add(type);
    }

    public void RemoveType(UmlType type)
    {
        if (types.Remove(type)) type.ParentTypeSet = null;
    }

    /// <summary>The parameters (nullable, length, pointer ...) that the set's types can be given.</summary>
    public List<TypeParameter> TypeParameters { get; } = new List<TypeParameter>();

    public ObjectChangeNotifier ChangeNotifier => Owner?.ChangeNotifier;

    string ISynchronizable.ObjectUniqueID
    {
        get { return Uid; }
        set { Uid = value; }
    }

    public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
    {
        ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
    }

    public bool IsLocked() => false;

    /// <summary>Reads a set written by Save: the root "type-set" with its name, uid and language, and its "type" elements.</summary>
    public static TypeSet Load(GarreTixPath path)
    {
        XElement root = XDocument.Load(path.Path).Root;
        TypeSet typeSet = new TypeSet((string)root.Attribute("name")) { Uid = (string)root.Attribute("uid"), Language = (string)root.Attribute("language"), FileName = path.Path };
        typeSet.LoadTypes(root);
        return typeSet;
    }

    /// <summary>Adds the type parameters and types that SaveTypes wrote into the element (a project's custom types, too).</summary>
    public void LoadTypes(XElement root)
    {
        TypeSet typeSet = this;
        foreach (XElement parameter in root.Elements("type-parameter"))
        {
            typeSet.TypeParameters.Add(new TypeParameter
            {
                Uid = (string)parameter.Attribute("id"), Name = (string)parameter.Attribute("name"), Code = (string)parameter.Attribute("code"),
                Description = (string)parameter.Attribute("description"),
                Kind = System.Enum.TryParse((string)parameter.Attribute("kind"), out TypeParameterKind kind) ? kind : TypeParameterKind.Flag,
                Meaning = System.Enum.TryParse((string)parameter.Attribute("meaning"), out TypeParameterMeaning meaning) ? meaning : TypeParameterMeaning.Other
            });
        }
        foreach (XElement type in root.Elements("type"))
        {
            UmlType umlType = new UmlType((string)type.Attribute("name")) { Description = (string)type.Attribute("description"), CommonTypeId = (string)type.Attribute("common-id") };
            umlType.Id = (string)type.Attribute("id") ?? umlType.Id;
            typeSet.AddType(umlType);
        }
    }

    /// <summary>Writes the set to the profile's type sets folder, as "ts-UID.xml".</summary>
    public void Save()
    {
        Directory.CreateDirectory(ApplicationPaths.Instance.TypeSetsPath);
        Save(new GarreTixPath(PathKind.LocalComputer, Path.Combine(ApplicationPaths.Instance.TypeSetsPath, "ts-" + Uid + ".xml")));
    }

    public void Save(GarreTixPath path)
    {
        using (XmlTextWriter writer = new XmlTextWriter(path.Path, Encoding.UTF8) { Formatting = Formatting.Indented })
        {
            writer.WriteStartDocument();
            writer.WriteStartElement("type-set");
            writer.WriteAttributeString("name", Name ?? "");
            writer.WriteAttributeString("uid", Uid ?? "");
            if (Language != null) writer.WriteAttributeString("language", Language);
            SaveTypes(writer);
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }
        FileName = path.Path;
    }

    /// <summary>Writes one "type" element (id, name, description) for each type into the open element.</summary>
    public void SaveTypes(XmlWriter writer)
    {
        foreach (TypeParameter parameter in TypeParameters)
        {
            writer.WriteStartElement("type-parameter");
            writer.WriteAttributeString("id", parameter.Uid ?? "");
            writer.WriteAttributeString("name", parameter.Name ?? "");
            writer.WriteAttributeString("kind", parameter.Kind.ToString());
            writer.WriteAttributeString("meaning", parameter.Meaning.ToString());
            if (parameter.Code != null) writer.WriteAttributeString("code", parameter.Code);
            if (parameter.Description != null) writer.WriteAttributeString("description", parameter.Description);
            writer.WriteEndElement();
        }
        foreach (UmlType type in types)
        {
            writer.WriteStartElement("type");
            writer.WriteAttributeString("id", type.Id ?? "");
            writer.WriteAttributeString("name", type.Name);
            if (type.Description != null) writer.WriteAttributeString("description", type.Description);
            if (type.CommonTypeId != null) writer.WriteAttributeString("common-id", type.CommonTypeId);
            writer.WriteEndElement();
        }
    }
}
