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
    /// Idef3 diyagramlarındaki yapılarda kullanılan DirectedConnectingLine modelidir (yönlü bağlantı çizgisi).
    /// </summary>
    [Serializable]
    public class Idef3DirectedConnectingLine : AbstractRelation<ConcreteIdef3DirectedConnectingLine>
    {
        /// <summary>
        /// Model tipinin ismini geri döner.
        /// </summary>
        public override string TypeName => "idef3-directed-connecting-line";

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected Idef3DirectedConnectingLine()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        public Idef3DirectedConnectingLine(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        /// <param name="id">Eğer yok ise atanacak Id numarası.</param>
        public Idef3DirectedConnectingLine(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Girilen ölçülere göre diyagram üzerinde çizilecek olan nesneyi ve özelliklerini döndürür.
        /// </summary>
        /// <param name="bounds">Modelin diyagramdaki boyutları.</param>
        public override ConcreteIdef3DirectedConnectingLine CreateTypedDiagramElement(RectangleF bounds)
        {            
            // The bounds are ignored, because a line takes its shape from the elements it
            // connects.
            return new ConcreteIdef3DirectedConnectingLine(this);
        }

        /// <summary>
        /// Modelin dosyaya kaydedildiğinde saklanacak ayrıntılarını bir Xml formatında alır.
        /// </summary>
        /// <param name="xw">Verilerin alınacağı döküman nesnesi.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // An empty element is written, because this line stores no extra attributes.
            xw.WriteStartElement(/*NOXLATE*/"idef3-directed-connecting-line");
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
