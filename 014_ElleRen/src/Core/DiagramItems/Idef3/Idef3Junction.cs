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
    /// Diagramlarda çizilen Idef3Junction modelidir.
    /// </summary>
    [Serializable]
    public class Idef3Junction : ModelElement<ConcreteIdef3Junction>
    {
        private Idef3JunctionKind kind;

        public override string TypeName => "idef3-junction";

        #region Propertyler

        /// <summary>
        /// Junction tipi için bir Idef3JunctionKind geri döner.
        /// </summary>
        [Comparable]
        [ModelPart]
        public Idef3JunctionKind Kind
        {
            get => kind;
            set
            {
                // Assigning the same value, or any value while the element is locked, is ignored
                // silently: nothing is marked as changed and no event is raised.
                if (kind != value && !IsLocked())
                {
                    MarkAsChanged();
                    kind = value;
                    OnPropertyChanged(value, nameof(Kind));
                }
            }
        }
        
        /// <summary>
        /// Junction'ın senkron olup olmadığını belirtir.
        /// </summary>
        public bool Synchronous
        {
            // True only for the two synchronous kinds. Plain And, Or and Xor are asynchronous.
            get => kind == Idef3JunctionKind.SynchronousOr || kind == Idef3JunctionKind.SynchronousAnd;
        }
        #endregion Propertyler

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected Idef3Junction()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        public Idef3Junction(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        /// <param name="id">Eğer yok ise atanacak Id numarası.</param>
        public Idef3Junction(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Girilen ölçülere göre diyagram üzerinde çizilecek olan nesneyi ve özelliklerini döndürür.
        /// </summary>
        /// <param name="bounds">Modelin diyagramdaki boyutları.</param>
        public override ConcreteIdef3Junction CreateTypedDiagramElement(RectangleF bounds)
        {            
            return new ConcreteIdef3Junction(this, bounds);
        }

        /// <summary>
        /// Modelin dosyaya kaydedildiğinde saklanacak ayrıntılarını bir Xml formatında alır.
        /// </summary>
        /// <param name="xw">Verilerin alınacağı döküman nesnesi.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement(/*NOXLATE*/"idef3-junction");
            // The kind is stored by its enum name, so renaming an enum member breaks loading of
            // saved files.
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
            var element = elem.Element("idef3-junction");
            if (element != null)
            {
                var expectedKind = element.Attribute("kind")?.Value;
                // A missing or unparsable kind falls back to And. Because this goes through the
                // property setter, a locked element keeps its current kind.
                Kind = Parsers.ParseEnum<Idef3JunctionKind>(expectedKind, Idef3JunctionKind.And);
            }
        }

        /// <summary>
        /// Junction sembolü için string değer geri döner.
        /// </summary>
        public string GetJunctionSymbol()
        {
            // A kind with no matching case returns an empty symbol. The synchronous kinds share
            // the symbol of their base kind.
            var output = "";
            switch (Kind)
            {
                case Idef3JunctionKind.And:
                case Idef3JunctionKind.SynchronousAnd:
                    output = "&";
                    break;
                case Idef3JunctionKind.Or:
                case Idef3JunctionKind.SynchronousOr:
                    output = "O";
                    break;
                case Idef3JunctionKind.Xor:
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
                    case Idef3JunctionKind.And:
                        key = "Idef3AndJunction";
                        break;
                    case Idef3JunctionKind.SynchronousAnd:
                        key = "Idef3SyncJunction";
                        break;
                    case Idef3JunctionKind.Or:
                        key = "Idef3OrJunction";
                        break;
                    case Idef3JunctionKind.SynchronousOr:
                        key = "Idef3SyncOrJunction";
                        break;
                    case Idef3JunctionKind.Xor:
                        key = "Idef3XorJunction";
                        break;
                    // Any unlisted kind gets the generic junction icon.
                    default:
                        key = "Idef3Junction";
                        break;
            }
            return key;
        }
    }
}
