/*
 * Maps the SysML Copy stereotype, which references an abstraction and a directed relationship. For
 * each end it also holds a context classifier and an ordered property path. Explicit members
 * forward to the public properties so the same values appear as ITrace and
 * IDirectedRelationshipPropertyPath. Loading runs through a static Load overload into LoadContent,
 * base content first and then the six values in a fixed order. SaveContent writes them in that
 * same order, using SaveArray for the two paths. CreateStereotypeInstance produces a diagram
 * stereotype that carries none of these values.
 */
using ElleRen.Core.Xmi.Elements.Uml;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Common;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class Copy : XmiStereotype, ICopy
    {
        private IAbstraction _base_Abstraction;
        private IDirectedRelationship _base_DirectedRelationship;
        private IClassifier _sourceContext;
        /// <summary>
        /// Both path lists start empty, so the properties are non-null before loading. LoadContent
        /// then replaces each one with whatever LoadList returns.
        /// </summary>
        private List<IProperty> _sourcePropertyPath = new List<IProperty>();
        private IClassifier _targetContext;
        private List<IProperty> _targetPropertyPath = new List<IProperty>();

        public IAbstraction Base_Abstraction
        {
            get
            {
                return _base_Abstraction;
            }
            set
            {
                _base_Abstraction = value;
            }
        }

        public IDirectedRelationship Base_DirectedRelationship
        {
            get
            {
                return _base_DirectedRelationship;
            }
            set
            {
                _base_DirectedRelationship = value;
            }
        }

        public IClassifier SourceContext
        {
            get
            {
                return _sourceContext;
            }
            set
            {
                _sourceContext = value;
            }
        }

        /// <summary>
        /// The setter stores the given list itself, so later changes the caller makes to that list
        /// appear here and are saved.
        /// </summary>
        public List<IProperty> SourcePropertyPath
        {
            get
            {
                return _sourcePropertyPath;
            }
            set
            {
                _sourcePropertyPath = value;
            }
        }

        public IClassifier TargetContext
        {
            get
            {
                return _targetContext;
            }
            set
            {
                _targetContext = value;
            }
        }

        public List<IProperty> TargetPropertyPath
        {
            get
            {
                return _targetPropertyPath;
            }
            set
            {
                _targetPropertyPath = value;
            }
        }

        /// <summary>
        /// These explicit interface members only forward to the public properties, so a value set
        /// through ITrace or IDirectedRelationshipPropertyPath changes the same field.
        /// </summary>
        IAbstraction ITrace.Base_Abstraction
        {
            get
            {
                return this.Base_Abstraction;
            }
            set
            {
                this.Base_Abstraction = value;
            }
        }

        IDirectedRelationship IDirectedRelationshipPropertyPath.Base_DirectedRelationship
        {
            get
            {
                return this.Base_DirectedRelationship;
            }
            set
            {
                this.Base_DirectedRelationship = value;
            }
        }

        IClassifier IDirectedRelationshipPropertyPath.SourceContext
        {
            get
            {
                return this.SourceContext;
            }
            set
            {
                this.SourceContext = value;
            }
        }

        List<IProperty> IDirectedRelationshipPropertyPath.SourcePropertyPath
        {
            get
            {
                return this.SourcePropertyPath;
            }
            set
            {
                this.SourcePropertyPath = value;
            }
        }

        IClassifier IDirectedRelationshipPropertyPath.TargetContext
        {
            get
            {
                return this.TargetContext;
            }
            set
            {
                this.TargetContext = value;
            }
        }

        List<IProperty> IDirectedRelationshipPropertyPath.TargetPropertyPath
        {
            get
            {
                return this.TargetPropertyPath;
            }
            set
            {
                this.TargetPropertyPath = value;
            }
        }

        internal Copy(XmiFile file, XmiElement parent)
          : base(file, parent)
        {
        }

        /// <summary>
        /// Always builds a new Copy from the child element named name. Only a null parentElem
        /// returns null.
        /// </summary>
        public static ICopy Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            var element = new Copy(file, owner);
            element.LoadContent(parentElem.Element(name));
            return element;
        }

        /// <summary>
        /// Uses the XmiElement.Load result when it is a Copy. Otherwise it creates one and loads it
        /// from xelem here.
        /// </summary>
        public static ICopy Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            var element = XmiElement.Load(file, owner, xelem) as Copy;
            if (element == null)
            {
                element = new Copy(file, owner);
                element.LoadContent(xelem);
            }
            return element;
        }

        protected override void LoadContent(XElement xelem)
        {
            base.LoadContent(xelem);
            this.Base_Abstraction = Abstraction.Load(File, this, xelem, "base_Abstraction");
            this.Base_DirectedRelationship = DirectedRelationship.Load(File, this, xelem, "base_DirectedRelationship");
            this.SourceContext = Classifier.Load(File, this, xelem, "sourceContext");
            // LoadList calls this lambda for each path entry, and the lambda uses the
            // Property.Load overload that takes an element directly. The list keeps whatever order
            // LoadList produces, and the target path below is read the same way.
            this.SourcePropertyPath = XmiElement.LoadList<IProperty>(File, this, xelem, "sourcePropertyPath", (file, parent, elem) => Property.Load(file, parent, elem));
            this.TargetContext = Classifier.Load(File, this, xelem, "targetContext");
            this.TargetPropertyPath = XmiElement.LoadList<IProperty>(File, this, xelem, "targetPropertyPath", (file, parent, elem) => Property.Load(file, parent, elem));
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            // The four single references are saved by calling Save on them directly, so each must
            // be set before saving.
            Base_Abstraction.Save(xw, "base_Abstraction");
            Base_DirectedRelationship.Save(xw, "base_DirectedRelationship");
            SourceContext.Save(xw, "sourceContext");
            // The paths go through SaveArray under the same names LoadContent reads, with source
            // values before target values just as in loading.
            SaveArray(xw, "sourcePropertyPath", SourcePropertyPath);
            TargetContext.Save(xw, "targetContext");
            SaveArray(xw, "targetPropertyPath", TargetPropertyPath);
        }

        public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
        {
            // The importer is unused, and none of the contexts, paths or base references are
            // passed to the stereotype.
            return new CopyStereotype();
        }
    }
}
