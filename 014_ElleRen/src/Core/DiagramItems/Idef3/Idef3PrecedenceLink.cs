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
    /// Idef3 diyagramlarındaki yapılarda kullanılan Precedence link modelidir.
    /// </summary>
    [Serializable]
    public class Idef3PrecedenceLink : AbstractRelation<ConcreteIdef3PrecedenceLink>
    {
        private Idef3ConstrainedPrecedenceKind kind;
        private string elaborationRef;

        /// <summary>
        /// Model tipinin ismini geri döner.
        /// </summary>
        public override string TypeName => "idef3-precedence-link";

        #region Propertyler

        /// <summary>
        /// Kullanılan kısıtlama kurallarını içerir.
        /// </summary>
        [Comparable]
        [ModelPart]
        public Idef3ConstrainedPrecedenceKind Kind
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
        /// <summary>
        /// Elaboration Referans.
        /// </summary>
        [Comparable]
        [ModelPart]
        public string ElaborationRef
        {
            get => elaborationRef;
            set
            {
                if (elaborationRef != value && !IsLocked())
                {
                    MarkAsChanged();
                    elaborationRef = value;
                    OnPropertyChanged(value, nameof(ElaborationRef));
                }
            }
        }
        #endregion Propertyler

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected Idef3PrecedenceLink()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        public Idef3PrecedenceLink(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        /// <param name="id">Eğer yok ise atanacak Id numarası.</param>
        public Idef3PrecedenceLink(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Girilen ölçülere göre diyagram üzerinde çizilecek olan nesneyi ve özelliklerini döndürür.
        /// </summary>
        /// <param name="bounds">Modelin diyagramdaki boyutları.</param>
        public override ConcreteIdef3PrecedenceLink CreateTypedDiagramElement(RectangleF bounds)
        {            
            return new ConcreteIdef3PrecedenceLink(this);
        }

        /// <summary>
        /// Modelin dosyaya kaydedildiğinde saklanacak ayrıntılarını bir Xml formatında alır.
        /// </summary>
        /// <param name="xw">Verilerin alınacağı döküman nesnesi.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement(/*NOXLATE*/"idef3-precedence-link");
            xw.WriteAttributeString(/*NOXLATE*/"kind", Kind.ToString());
            // A null, empty or whitespace-only reference is left out of the file entirely.
            if (!string.IsNullOrWhiteSpace(ElaborationRef))
                xw.WriteAttributeString(/*NOXLATE*/"elaboration-ref", ElaborationRef);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Verilen XML formatındaki element ile modelin ayrıntılarını doldurur.
        /// </summary>
        /// <param name="reader">Okuma bilgisi.</param>
        /// <param name="elem">Çalışılan XML tabanlı element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var element = elem.Element("idef3-precedence-link");
            if (element != null)
            {
                var expectedKind = element.Attribute("kind")?.Value;
                // A missing or unparsable kind loads as Simple.
                Kind = Parsers.ParseEnum<Idef3ConstrainedPrecedenceKind>(expectedKind, Idef3ConstrainedPrecedenceKind.Simple);
                // An absent elaboration-ref attribute overwrites any current value with whatever
                // XmlUtils.GetValue returns for null.
                ElaborationRef = XmlUtils.GetValue(element.Attribute("elaboration-ref"));
            }
        }

        public override string GetIconKey()
        {
            var key = /*NOXLATE*/ (string)null;
            switch (Kind)
            {
                case Idef3ConstrainedPrecedenceKind.Simple:
                    key = "Idef3PrecedenceLink";
                    break;
                case Idef3ConstrainedPrecedenceKind.GeneralConstrained:
                    key = "Idef3GeneralConstrainedPrecedenceLink";
                    break;
                case Idef3ConstrainedPrecedenceKind.DirectionConstrained:
                    key = "Idef3DirectionConstrainedPrecedenceLink";
                    break;
                case Idef3ConstrainedPrecedenceKind.ReverseConstrained:
                    key = "Idef3ReverseConstrainedPrecedenceLink";
                    break;
                case Idef3ConstrainedPrecedenceKind.BothConstrained:
                    key = "Idef3BothConstrainedPrecedenceLink";
                    break;
                // Simple and unknown kinds both use the plain precedence link icon.
                default:
                    key = "Idef3PrecedenceLink";
                    break;
            }
            return key;
        }
    }
}
