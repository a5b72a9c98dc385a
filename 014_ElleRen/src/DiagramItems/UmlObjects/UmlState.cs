/*
 * Models a state with an invariant text and a list of name/value action pairs, and creates a
 * ConcreteUmlState as its diagram element. SaveDetail and SetDetailsFromXElement are empty, so
 * neither the invariant nor the actions are written or read by them.
 */
using System;
using System.Collections.Generic;
using ElleRen.Projecting;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlState : UmlEntity
    {
        public override string TypeName
        {
            get { return "state"; }
        }
        
        private string stateInvariant;

        public string StateInvariant
        {
            get { return stateInvariant; }
            set { stateInvariant = value; }
        }

        /// <summary>
        /// Starts as an empty list; the setter stores whatever list it is given, null included,
        /// without copying it.
        /// </summary>
        private List<KeyValuePair<string,string>> actions = new List<KeyValuePair<string,string>>();

        public List<KeyValuePair<string,string>> Actions
        {
            get { return actions; }
            set { actions = value; }
        }

        protected UmlState() 
            : base()
        { }

        public UmlState(Project project, string name)
            : base(project, name)
        { }

        public UmlState(Project project, string name, string id)
            : base(project, name, id)
        { }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlState(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
