using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlProfileDiagram : UmlDiagram
    {
        /// <summary>
        /// Type key written as the "type" attribute when items are saved.
        /// </summary>
        public override string TypeName
        {
            get { return "uml-profile"; }
        }

        public UmlProfileDiagram(Model model)
            : base(model) 
        {
        }

        public UmlProfileDiagram(Model model, string id)
            : base(model, id)
        {
        }
    }
}
