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
    /// Idef3 koleksiyonu içindeki ConnectingLine (bağlantı çizgisi) modeldir.
    /// </summary>
    [Serializable]
    public class Idef3ConnectingLine : AbstractRelation<ConcreteIdef3ConnectingLine>
    {
        /// <summary>
        /// Model tipinin ismini geri döner.
        /// </summary>
        public override string TypeName => "idef3-connecting-line";

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected Idef3ConnectingLine()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        public Idef3ConnectingLine(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        /// <param name="id">Eğer yok ise atanacak Id numarası.</param>
        public Idef3ConnectingLine(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Girilen ölçülere göre diyagram üzerinde çizilecek olan nesneyi ve özelliklerini döndürür.
        /// </summary>
        /// <param name="bounds">Modelin diyagramdaki boyutları.</param>
        public override ConcreteIdef3ConnectingLine CreateTypedDiagramElement(RectangleF bounds)
        {            
            // The bounds argument is ignored, because a line takes its geometry from its ends.
            return new ConcreteIdef3ConnectingLine(this);
        }

        /// <summary>
        /// Modelin dosyaya kaydedildiğinde saklanacak ayrıntılarını bir Xml formatında alır.
        /// </summary>
        /// <param name="xw">Verilerin alınacağı döküman nesnesi.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // An empty marker element is written, because this line has no details of its own to
            // save.
            xw.WriteStartElement(/*NOXLATE*/"idef3-connecting-line");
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
