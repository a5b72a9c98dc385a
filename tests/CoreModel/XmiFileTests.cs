using System.IO;
using System.Linq;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;
using Xunit;

namespace Tests.CoreModel
{
    public class XmiFileTests
    {
        /// <summary>
        /// The exporter's elements written to a file come back through the reader as the UML
        /// classes their xmi:type names, with names, ids and owned attributes, and the SysML
        /// stereotype application stays among the file's elements.
        /// </summary>
        [Fact]
        public void ModelWrittenAndReadBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            var file = new XmiFile();
            var model = new XmiUmlModel(file) { Id = "m1", Name = "Shop" };
            file.Models.Add(model);
            var order = new PackagedElement(file) { Id = "c1", Name = "Order", XmiType = XmiType.UmlClass };
            order.OwnedElements.Add(new OwnedAttribute(file, order) { Id = "a1", Name = "total" });
            model.PackagedElements.Add(order);
            file.Elements.Add(new ElleRen.Core.Xmi.Elements.SysML.Block(file) { Id = "s1", BaseClass = "c1" });
            file.Save(path);

            XmiFile read = XmiFile.Load(path, "");
            File.Delete(path);

            var readModel = Assert.IsType<Model>(Assert.Single(read.Models));
            Assert.Equal("Shop", readModel.Name);
            var readOrder = Assert.IsType<Class>(Assert.Single(readModel.PackagedElement));
            Assert.Equal("Order", readOrder.Name);
            Assert.Same(readOrder, read.GetElement("c1"));
            Assert.Equal("total", Assert.Single(readOrder.OwnedAttribute).Name);
            Assert.Equal("s1", Assert.Single(read.Elements).Id);
        }

        /// <summary>
        /// An element that only points at another by xmi:idref resolves to the loaded element.
        /// </summary>
        [Fact]
        public void ReferenceResolvesToLoadedElement()
        {
            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            File.WriteAllText(path,
                "<xmi:XMI xmlns:xmi='http://schema.omg.org/spec/XMI/2.1' xmlns:uml='http://schema.omg.org/spec/UML/2.1'>" +
                "<uml:Model xmi:id='m' name='M'>" +
                "<packagedElement xmi:type='uml:Class' xmi:id='a' name='A'/>" +
                "<packagedElement xmi:type='uml:Class' xmi:id='b' name='B'><generalization xmi:type='uml:Generalization' xmi:id='g' general='a'/></packagedElement>" +
                "</uml:Model></xmi:XMI>");
            XmiFile read = XmiFile.Load(path, "");
            File.Delete(path);

            var b = (Class)read.GetElement("b");
            IClassifier general = Assert.Single(b.Generalization).General;
            Assert.True(general.IsReference);
            Assert.Same(read.GetElement("a"), general.GetResolvedElement());
        }

        /// <summary>
        /// A stereotype application of a user profile has no class: it is kept as it was read, its
        /// base reference is read through GetValue, and a missing file gives no XmiFile.
        /// </summary>
        [Fact]
        public void UnknownElementKeptAndMissingFileGivesNull()
        {
            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            File.WriteAllText(path,
                "<xmi:XMI xmlns:xmi='http://schema.omg.org/spec/XMI/2.1' xmlns:uml='http://schema.omg.org/spec/UML/2.1' xmlns:p='urn:p'>" +
                "<uml:Model xmi:id='m' name='M'><packagedElement xmi:type='uml:Class' xmi:id='a' name='A'/></uml:Model>" +
                "<p:Entity xmi:id='s' base_Class='a'/></xmi:XMI>");
            XmiFile read = XmiFile.Load(path, "");
            File.Delete(path);

            var unknown = Assert.IsType<XmiUnknownElement>(Assert.Single(read.Elements));
            Assert.Equal("Entity", unknown.Element.Name.LocalName);
            Assert.Equal("a", XmiElement.GetValue(read, unknown.Element, "base_Class"));
            Assert.Null(XmiFile.Load(path, ""));
        }
    }
}
