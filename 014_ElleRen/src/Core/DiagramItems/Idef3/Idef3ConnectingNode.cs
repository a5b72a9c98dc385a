using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Idef3
{
    /// <summary>
    /// Modelleme araçlarında kullanılan Idef3ConnectingNode türündeki modeldir.
    /// </summary>
    [Serializable]
    public class Idef3ConnectingNode : ModelElement<ConcreteIdef3ConnectingNode>
    {
        /// <summary>
        /// Model tipinin ismini geri döner.
        /// </summary>
        public override string TypeName => "idef3-connecting-node";

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected Idef3ConnectingNode()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        public Idef3ConnectingNode(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        /// <param name="id">Eğer yok ise atanacak Id numarası.</param>
        public Idef3ConnectingNode(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Girilen ölçülere göre diyagram üzerinde çizilecek olan nesneyi ve özelliklerini döndürür.
        /// </summary>
        /// <param name="bounds">Modelin diyagramdaki boyutları.</param>
        public override ConcreteIdef3ConnectingNode CreateTypedDiagramElement(RectangleF bounds)
        {            
            // Unlike the line types, a node keeps the bounds it is given.
            return new ConcreteIdef3ConnectingNode(this, bounds);
        }

        /// <summary>
        /// Modelin dosyaya kaydedildiğinde saklanacak ayrıntılarını bir Xml formatında alır.
        /// </summary>
        /// <param name="xw">Verilerin alınacağı döküman nesnesi.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Only an empty element is written, and loading reads nothing back from it.
            xw.WriteStartElement(/*NOXLATE*/"idef3-connecting-node");
            xw.WriteEndElement();
        }

        /// <summary>
        /// Verilen XML formatındaki element ile modelin ayrıntılarını doldurur.
        /// </summary>
        /// <param name="reader">Okuma bilgisi.</param>
        /// <param name="elem">Çalışılan XML tabanlı element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
