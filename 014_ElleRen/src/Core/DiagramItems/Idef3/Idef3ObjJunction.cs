using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Idef3
{
    /// <summary>
    /// Diagramlarda çizilen Idef3ObjJunction modelidir.
    /// </summary>
    [Serializable]
    public class Idef3ObjJunction : ModelElement<ConcreteIdef3ObjJunction>
    {
        private Idef3ObjJunctionKind kind;

        public override string TypeName => "idef3-obj-junction";

        #region Propertyler

        /// <summary>
        /// Junction tipi için bir Idef3ObjJunctionKind geri döner.
        /// </summary>
        [Comparable]
        [ModelPart]
        public Idef3ObjJunctionKind Kind
        {
            get => kind;
            set
            {
                if (kind != value && !IsLocked())
                {
                    MarkAsChanged();
                    kind = value;
                    OnPropertyChanged(value, nameof(Kind));
                }
            }
        }
        #endregion Propertyler

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected Idef3ObjJunction()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        public Idef3ObjJunction(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        /// <param name="id">Eğer yok ise atanacak Id numarası.</param>
        public Idef3ObjJunction(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Girilen ölçülere göre diyagram üzerinde çizilecek olan nesneyi ve özelliklerini döndürür.
        /// </summary>
        /// <param name="bounds">Modelin diyagramdaki boyutları.</param>
        public override ConcreteIdef3ObjJunction CreateTypedDiagramElement(RectangleF bounds)
        {            
            return new ConcreteIdef3ObjJunction(this, bounds);
        }

        /// <summary>
        /// Modelin dosyaya kaydedildiğinde saklanacak ayrıntılarını bir Xml formatında alır.
        /// </summary>
        /// <param name="xw">Verilerin alınacağı döküman nesnesi.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement(/*NOXLATE*/"idef3-obj-junction");
            // The kind is stored by its enum name and read back by name. A member that cannot be
            // parsed falls back to And.
            xw.WriteAttributeString(/*NOXLATE*/"kind", Kind.ToString());
            xw.WriteEndElement();
        }

        /// <summary>
        /// Xml elementleri içerisinden model ile ilgili ayrıntıların bulunup, modele aktarımı metodudur.
        /// </summary>
        /// <param name="reader">Okuma bilgisi.</param>
        /// <param name="elem">Çalışılan XML tabanlı element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var element = elem.Element("idef3-obj-junction");
            if (element != null)
            {
                var expectedKind = element.Attribute("kind")?.Value;
                Kind = Parsers.ParseEnum<Idef3ObjJunctionKind>(expectedKind, Idef3ObjJunctionKind.And);
            }
        }

        /// <summary>
        /// Junction sembolü için string değer geri döner.
        /// </summary>
        public string GetJunctionSymbol()
        {
            // Only And, Or and Xor have symbols. Any other kind returns an empty string.
            var output = "";
            switch (Kind)
            {
                case Idef3ObjJunctionKind.And:
                    output = "&";
                    break;
                case Idef3ObjJunctionKind.Or:
                    output = "O";
                    break;
                case Idef3ObjJunctionKind.Xor:
                    output = "X";
                    break;
            }
            return output;
        }

        public override string GetIconKey()
        {
            var key = /*NOXLATE*/ (string)null;
            switch (Kind)
            {
                case Idef3ObjJunctionKind.And:
                    key = "Idef3AndObjJunction";
                    break;
                case Idef3ObjJunctionKind.Or:
                    key = "Idef3OrObjJunction";
                    break;
                case Idef3ObjJunctionKind.Xor:
                    key = "Idef3XorObjJunction";
                    break;
                default:
                    key = "Idef3ObjJunction";
                    break;
            }
            return key;
        }
    }
}
