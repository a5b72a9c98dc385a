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
    /// Diagramlarda çizilen ObjectState modelidir.
    /// </summary>
    [Serializable]
    public class Idef3ObjectState : ModelElement<ConcreteIdef3ObjectState>
    {
        private bool individual;

        public override string TypeName => "idef3-object-state";

        #region Propertyler

        /// <summary>
        /// Nesne durumunun bireysel olup olmadığını belirtir.
        /// </summary>
        [Comparable]
        [ModelPart]
        public bool Individual
        {
            get => individual;
            set
            {
                if (individual != value && !IsLocked())
                {
                    MarkAsChanged();
                    individual = value;
                    OnPropertyChanged(value, nameof(Individual));
                }
            }
        }
        #endregion Propertyler

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected Idef3ObjectState()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        public Idef3ObjectState(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="project">Model elementin bağlı olduğu proje.</param>
        /// <param name="name">Modelin İsmi.</param>
        /// <param name="id">Eğer yok ise atanacak Id numarası.</param>
        public Idef3ObjectState(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Girilen ölçülere göre diyagram üzerinde çizilecek olan nesneyi ve özelliklerini döndürür.
        /// </summary>
        /// <param name="bounds">Modelin diyagramdaki boyutları.</param>
        public override ConcreteIdef3ObjectState CreateTypedDiagramElement(RectangleF bounds)
        {            
            return new ConcreteIdef3ObjectState(this, bounds);
        }

        /// <summary>
        /// Modelin dosyaya kaydedildiğinde saklanacak ayrıntılarını bir Xml formatında alır.
        /// </summary>
        /// <param name="xw">Verilerin alınacağı döküman nesnesi.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Save the individual flag of the object state
            xw.WriteStartElement(/*NOXLATE*/"idef3-object-state");
            // The flag is written as lowercase "true" or "false" and is read back with a default
            // of false.
            xw.WriteAttributeString(/*NOXLATE*/"individual", Individual ? "true" : "false");
            xw.WriteEndElement();
        }

        /// <summary>
        /// Xml elementleri içerisinden model ile ilgili ayrıntıların bulunup, modele aktarımı metodudur.
        /// </summary>
        /// <param name="reader">Okuma bilgisi.</param>
        /// <param name="elem">Çalışılan XML tabanlı element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var element = elem.Element("idef3-object-state");
            if (element != null)
                Individual = XmlUtils.GetBooleanValue(element.Attribute("individual"), false);
        }

        public override string GetIconKey()
        {
            // The icon depends only on the individual flag.
            return Individual ? "Idef3IndividualObjectState" : "Idef3ObjectState";
        }
    }
}
