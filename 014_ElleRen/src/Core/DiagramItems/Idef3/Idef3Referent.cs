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
    /// Diagramlarda çizilen Idef3Referent modelidir.
    /// </summary>
    [Serializable]
    public class Idef3Referent : ModelElement<ConcreteIdef3Referent>
    {
        private Idef3ReferentKind kind;
        private string locator;

        public override string TypeName => "idef3-referent";

        #region Propertyler

        /// <summary>
        /// Referans Kind.
        /// </summary>
        [Comparable]
        [ModelPart]
        public Idef3ReferentKind Kind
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
        /// Lokatör.
        /// </summary>
        [Comparable]
        [ModelPart]
        public string Locator
        {
            get => locator;
            set
            {
                if (locator != value && !IsLocked())
                {
                    MarkAsChanged();
                    locator = value;
                    OnPropertyChanged(value, nameof(Locator));
                }
            }
        }
        #endregion Propertyler

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected Idef3Referent()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        public Idef3Referent(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        /// <param name="id">Eğer yok ise atanacak Id numarası.</param>
        public Idef3Referent(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Girilen ölçülere göre diyagram üzerinde çizilecek olan nesneyi ve özelliklerini döndürür.
        /// </summary>
        /// <param name="bounds">Modelin diyagramdaki boyutları.</param>
        public override ConcreteIdef3Referent CreateTypedDiagramElement(RectangleF bounds)
        {            
            return new ConcreteIdef3Referent(this, bounds);
        }

        /// <summary>
        /// Modelin dosyaya kaydedildiğinde saklanacak ayrıntılarını bir Xml formatında alır.
        /// </summary>
        /// <param name="xw">Verilerin alınacağı döküman nesnesi.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement(/*NOXLATE*/"idef3-referent");
            xw.WriteAttributeString(/*NOXLATE*/"kind", Kind.ToString());
            // A blank locator is not written, so on load it is whatever GetValue returns for a
            // missing attribute.
            if (!string.IsNullOrWhiteSpace(Locator))
                xw.WriteAttributeString(/*NOXLATE*/"locator", Locator);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Xml elementleri içerisinden model ile ilgili ayrıntıların bulunup, modele aktarımı metodudur.
        /// </summary>
        /// <param name="reader">Okuma bilgisi.</param>
        /// <param name="elem">Çalışılan XML tabanlı element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var element = elem.Element("idef3-referent");
            if (element != null)
            {
                var expectedKind = element.Attribute("kind")?.Value;
                // A missing or unparsable kind loads as CallContinue.
                Kind = Parsers.ParseEnum<Idef3ReferentKind>(expectedKind, Idef3ReferentKind.CallContinue);
                Locator = XmlUtils.GetValue(element.Attribute("locator"));
            }
        }

        public override string GetIconKey()
        {
            var key = /*NOXLATE*/ (string)null;

            switch (Kind)
            {
                case Idef3ReferentKind.CallContinue:
                    {
                        key = "Idef3ReferentContinue";
                        break;
                    }
                case Idef3ReferentKind.CallWait:
                    {
                        key = "Idef3ReferentWait";
                        break;
                    }
                // Kinds other than CallContinue and CallWait get the generic referent icon.
                default:
                    {
                        key = "Idef3Referent";
                        break;
                    }
            }

            return key;
        }
    }
}
