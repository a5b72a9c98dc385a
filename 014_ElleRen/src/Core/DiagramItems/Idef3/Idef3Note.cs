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
    /// Diagramlarda çizilen Idef3Note modelidir.
    /// </summary>
    [Serializable]
    public class Idef3Note : ModelElement<ConcreteIdef3Note>
    {
        private string text;

        public override string TypeName => "idef3-note";

        #region Propertyler

        /// <summary>
        /// Notun metin değeri.
        /// </summary>
        [Comparable]
        [ModelPart]
        public string Text
        {
            get => text;
            set
            {
                if (text != value && !IsLocked())
                {
                    MarkAsChanged();

                    text = value;
                    OnPropertyChanged(value, nameof(Text));
                }
            }
        }
        #endregion Propertyler

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected Idef3Note()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        public Idef3Note(Project project, string name)
            : base(project, name)
        {
            // A new note starts with its text equal to its name. Since this uses the setter, it is
            // skipped if the element is locked.
            Text = name;
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        /// <param name="id">Eğer yok ise atanacak Id numarası.</param>
        public Idef3Note(Project project, string name, string id)
            : base(project, name, id)
        {
            Text = name;
        }

        /// <summary>
        /// Girilen ölçülere göre diyagram üzerinde çizilecek olan nesneyi ve özelliklerini döndürür.
        /// </summary>
        /// <param name="bounds">Modelin diyagramdaki boyutları.</param>
        public override ConcreteIdef3Note CreateTypedDiagramElement(RectangleF bounds)
        {            
            return new ConcreteIdef3Note(this, bounds);
        }

        /// <summary>
        /// Modelin dosyaya kaydedildiğinde saklanacak ayrıntılarını bir Xml formatında alır.
        /// </summary>
        /// <param name="xw">Verilerin alınacağı döküman nesnesi.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Save text of the note
            xw.WriteStartElement(/*NOXLATE*/"idef3-note");
            // The text is written even when it is null. In that case the attribute comes out with
            // an empty value.
            xw.WriteAttributeString(/*NOXLATE*/"text", Text);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Xml elementleri içerisinden model ile ilgili ayrıntıların bulunup, modele aktarımı metodudur.
        /// </summary>
        /// <param name="reader">Okuma bilgisi.</param>
        /// <param name="elem">Çalışılan XML tabanlı element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // If the element is missing, the current text is left as it is. An absent attribute is
            // read through XmlUtils.GetValue.
            var element = elem.Element("idef3-note");
            if (element != null)
                Text = XmlUtils.GetValue(element.Attribute("text"));
        }
    }
}
