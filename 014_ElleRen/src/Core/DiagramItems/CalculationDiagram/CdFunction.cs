using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Algorithms.Model;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Model;





namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    /// <summary>
    /// Represents a calculation function in the calculation diagram.
    /// </summary>
    [Serializable()]
    public class CdFunction : CdCalculationObject<ConcreteCdFunction> 
    {
        #region Public static fields
        /// <summary>
        /// Contains name of this model element type.
        /// </summary>
        public const string ElementTypeName = "cd-function";
        #endregion

        #region Declaration section

        /// <summary>
        /// Holds the value of the Definition property.
        /// </summary>
        private string definition;

        /// <summary>
        /// Holds the value of the EvaluatedValue property.
        /// </summary>
        private string evaluatedValue;

        #endregion

        #region Public properties
        /// <summary>
        /// Gets element type name.
        /// </summary>
        public override string TypeName
        {
            get { return ElementTypeName; }
        }
               

        /// <summary>
        /// Gets or sets the function definition as text.
        /// </summary>
        [Comparable]
        [ModelPart()]
        public string Definition
        {
            get
            {
                return definition;
            }
            set
            {
                if (definition != value && !IsLocked())
                {
                    MarkAsChanged();
                    definition = value;
                    OnPropertyChanged(value, "Definition");
                }
            }
        }
        
        /// <summary>
        /// Gets the value of the function evaluated using provided inuts.
        /// </summary>
        public string EvaluatedValue
        {
            get { return evaluatedValue; }
        }
        #endregion

        #region Constructors and destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CdFunction"/> class.
        /// </summary>
        protected CdFunction()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CdFunction"/> class.
        /// </summary>
        /// <param name="project">The project where this model element belongs.</param>
        /// <param name="name">The name of this model element.</param>
        public CdFunction(Project project, String name)
            : base(project, name)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CdFunction"/> class.
        /// </summary>
        /// <param name="project">The project where this model element belongs.</param>
        /// <param name="name">The name of this model element.</param>
        /// <param name="id">The unique identificator of this model element.</param>
        public CdFunction(Project project, String name, String id)
            : base(project, name, id)
        {

        }
        #endregion

        #region Public methods        

        /// <inheritdoc/>
        public override ConcreteCdFunction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteCdFunction(this, bounds);
        }

        /// <inheritdoc/>
        public override void SaveDetail(XmlTextWriter xw)
        {            
            xw.WriteStartElement("function");

            if (!string.IsNullOrEmpty(definition))
                xw.WriteAttributeString("definition", this.definition);

            xw.WriteEndElement();
        }

        /// <inheritdoc/>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var data = elem.Element("function");
            if (data != null)
            {
                // Assigned directly, so loading a definition neither marks the element changed nor
                // triggers a recalculation.
                definition = XmlUtils.GetValue(data.Attribute("definition"));
            }
        }

        /// <summary>
        /// Sets the value of one field.
        /// </summary>
        /// <param name="field">Field to set.</param>
        /// <param name="newValue">New value.</param>
        /// <param name="dependantChangeMemento">Depended change memento is used when related fields change. For example this happens when pin is connected to the connection. </param>
        /// <returns>True it the field was changed.</returns>
        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            if (field.Name == "Definition")
            {
                // The setter does nothing while the element is locked, but the recalculation still
                // runs and true is still returned.
                Definition = newValue;
                // Changing the formula recalculates the whole connected graph in the background,
                // not only this function.
                RecalculateRelated();
                dependantChangeMemento = null;
                return true;
            }
            else
            {
                return base.SetField(field, newValue, out dependantChangeMemento);
            }

            
        }
        
        /// <summary>
        /// Calculates the value of the formula using provided inputs.
        /// </summary>
        public void Calculate()
        {
            string value = "";
            // From all incoming relations, read the input values and fill the dictionary. The engine
            // reads a formula's names in capitals, so the names match whatever their case.
            var inputs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var inputRelations = this.GetRelationsToThis<ModelElement, IAbstractRelation>();

            int i = 1;
            foreach (var input in inputRelations)
            {
                string varName = input.Item2.Name;
                if (string.IsNullOrWhiteSpace(varName))
                {
                    // Positional names use the running counter, so the name matches the relation's
                    // position among all inputs, named or not.
                    varName = "p" + i;
                    
                }

                // Filter support
                string filter = (input.Item2 as CdConnector)?.Filter;

                var val = TableFilter.GetInputValue(input.Item1, filter);
                
                // A later relation with the same name overwrites an earlier one in the dictionary.
                inputs[varName] = val;
                i++;
            }

            // Start with a general purpose calculation engine.
            var engine = new CalculationEngine(inputs);

            // Check if we have a table as an input
            engine.Table = inputRelations.Select(x => x.Item1).OfType<CdTable>().FirstOrDefault();

            // Only the first CdTable among the inputs is given to the engine, and a null result
            // becomes null in both the cache and the outputs.
            value = engine.EvaluateFunction(definition)?.ToString();            
            
            // Update internal cached value.
            evaluatedValue = value;

            // Propagate the calculated value to all elements connected as outputs.
            var outputRelations = this.GetRelatedElementsFromThis<CdValue, IAbstractRelation>();

            // Every connected CdValue receives the same text, and a CdValue can be written at the
            // same time by another element recalculated later.
            foreach (var item in outputRelations)
            {
                item.Value = value;
            }            
        }

        /// <inheritdoc/>
        public override Task ProcessAsync()
        {
            // Runs on the thread pool, so the outputs may be updated off the UI thread.
            return Task.Run(() => Calculate());
        }
        #endregion
    }
}
