/*
 * Lets generic code build a field of type TSelf from an XML element through a static factory,
 * called as TSelf.FromXElement(project, elem).
 */
using System.Xml.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields;

public interface ILoadableField<TSelf> where TSelf : ILoadableField<TSelf> {
    static abstract TSelf FromXElement(Project project, XElement elem);
}
