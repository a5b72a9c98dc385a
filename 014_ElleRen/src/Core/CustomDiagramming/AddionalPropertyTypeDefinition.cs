using System;
using System.Xml;

namespace ElleRen.Core.CustomDiagramming
{
    /// <summary>
    /// What a property type needs beyond its kind, such as the items of an enumerated value; the
    /// property definition writes it inside its own element.
    /// </summary>
    [Serializable]
    public abstract class AddionalPropertyTypeDefinition
    {
        public abstract void Save(XmlTextWriter xw);

        public abstract AddionalPropertyTypeDefinition Clone();
    }
}
