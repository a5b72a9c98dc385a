/*
 * A calculation-diagram element sends its prompt and the values arriving over incoming relations
 * to a Gemini or OpenAI chat processor, and writes the reply text into every connected value
 * element. Prompt, Temperature and Model are saved to and loaded from an "ai-processor" XML child,
 * and SetField lets the diagram edit them. ProcessAsync gathers named inputs, picks a processor
 * from the model name through GetProcessor, and hands the result or an error text to
 * PropagateValue. Each property setter does nothing when the value is unchanged or the element is
 * locked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Algorithms.Model;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.CalculationDiagram.AiProcessors;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    /// <summary>
    /// Represents an AI processor in the calculation diagram.
    /// </summary>
    [Serializable()]
    public class CdAiProcessor : CdCalculationObject<ConcreteCdAiProcessor>
    {
        #region Public static fields
        /// <summary>
        /// Contains name of this model element type.
        /// </summary>
        public const string ElementTypeName = "cd-ai-processor";
        #endregion

        #region Declaration section

        /// <summary>
        /// Holds the value of the Prompt property.
        /// </summary>
        private string prompt;

        /// <summary>
        /// Temperature value for generation.
        /// </summary>
        private double temperature = 0.7;

        /// <summary>
        /// Model ID used for AI processing (e.g. gemini, gpt-4).
        /// </summary>
        private string model = "gpt-4.1-nano";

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
        /// Gets or sets the prompt that is used.
        /// </summary>
        [Comparable]
        [ModelPart]
        public string Prompt
        {
            get { return prompt; }
            set
            {
                // The element is marked as changed before the field is assigned, and the change
                // event carries the new value.
                if (prompt != value && !IsLocked())
                {
                    MarkAsChanged();
                    prompt = value;
                    OnPropertyChanged(value, nameof(Prompt));
                }
            }
        }

        /// <summary>
        /// Gets or sets the temperature used for generation.
        /// </summary>
        [Comparable]
        [ModelPart]
        public double Temperature
        {
            get { return temperature; }
            set
            {
                // The doubles are compared exactly, so assigning the same number raises no event.
                if (temperature != value && !IsLocked())
                {
                    MarkAsChanged();
                    temperature = value;
                    OnPropertyChanged(value, nameof(Temperature));
                }
            }
        }

        /// <summary>
        /// Gets or sets the model ID (e.g. "gemini-pro", "gpt-4").
        /// </summary>
        [Comparable]
        [ModelPart(PossibleValuesEnumerator = "ModelPossibleValues")]
        public string Model
        {
            get { return model; }
            set
            {
                // Any string is accepted here, not only one from ModelPossibleValues. Whether it
                // is usable is decided later by GetProcessor.
                if (model != value && !IsLocked())
                {
                    MarkAsChanged();
                    model = value;
                    OnPropertyChanged(value, nameof(Model));
                }
            }
        }
        #endregion

        #region Constructors and destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CdAiProcessor"/> class.
        /// </summary>
        protected CdAiProcessor()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CdAiProcessor"/> class.
        /// </summary>
        /// <param name="project">The project where this model element belongs.</param>
        /// <param name="name">The name of this model element.</param>
        public CdAiProcessor(Project project, String name)
            : base(project, name)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CdAiProcessor"/> class.
        /// </summary>
        /// <param name="project">The project where this model element belongs.</param>
        /// <param name="name">The name of this model element.</param>
        /// <param name="id">The unique identificator of this model element.</param>
        public CdAiProcessor(Project project, String name, String id)
            : base(project, name, id)
        {

        }
        #endregion

        #region Public methods

        /// <inheritdoc/>
        public override ConcreteCdAiProcessor CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteCdAiProcessor(this, bounds);
        }

        /// <inheritdoc/>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("ai-processor");

            // Prompt and Model are left out when null or empty. Temperature is always written in
            // invariant culture, so 0.7 is stored as "0.7" in every locale.
            if (!string.IsNullOrEmpty(Prompt)) xw.WriteAttributeString("prompt", Prompt);
            xw.WriteAttributeString("temperature", Temperature.ToString(CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(Model)) xw.WriteAttributeString("model", Model);

            xw.WriteEndElement();
        }

        /// <inheritdoc/>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Without an "ai-processor" child, all three properties keep their current values.
            var data = elem.Element("ai-processor");
            if (data != null)
            {
                // Loading goes through the public setters, so a locked element ignores these
                // values, and each differing value marks the element changed.
                this.Prompt = XmlUtils.GetValue(data.Attribute("prompt"));
                // A missing model attribute loads as "gemini-1.5-flash", not as the field's
                // initial "gpt-4.1-nano".
                this.Model = XmlUtils.GetValue(data.Attribute("model"), "gemini-1.5-flash");

                // The text is parsed with invariant culture, so "0.25" becomes 0.25. A missing or
                // unparsable attribute resets Temperature to 0.7.
                if (double.TryParse(XmlUtils.GetValue(data.Attribute("temperature")), NumberStyles.Any, CultureInfo.InvariantCulture, out var temp))
                {
                    this.Temperature = temp;
                }
                else
                {
                    this.Temperature = 0.7;
                }
            }
        }

        /// <inheritdoc/>
        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            // Only the default branch can hand back a memento; the three fields handled here
            // always return null.
            dependantChangeMemento = null;
            switch (field.Name)
            {
                case nameof(Prompt):
                    Prompt = newValue;
                    return true;
                case nameof(Model):
                    Model = newValue;
                    return true;
                case nameof(Temperature):
                    // Text typed by the user is parsed in the current culture, unlike the XML.
                    // Under a culture with a comma decimal separator, "0,5" gives 0.5. Text that
                    // doesn't parse leaves Temperature unchanged.
                    if (double.TryParse(newValue, NumberStyles.Any, CultureInfo.CurrentCulture, out double temp))
                    {
                        Temperature = temp;
                        return true;
                    }
                    break;
                default:
                    return base.SetField(field, newValue, out dependantChangeMemento);
            }
            // Reached only when the temperature text fails to parse.
            return false;
        }

        /// <summary>
        /// Executes the AI processing.
        /// </summary>
        public void Process()
        {
            // Blocks the calling thread until the asynchronous processing has finished.
            ProcessAsync().GetAwaiter().GetResult();
        }

        /// <inheritdoc/>
        public override async Task ProcessAsync()
        {
            // The default comparer is case-sensitive, so "Price" and "price" are separate inputs.
            var inputs = new Dictionary<string, object>();
            var inputRelations = this.GetRelationsToThis<ModelElement, IAbstractRelation>();

            // Collect inputs
            int i = 1;
            foreach (var input in inputRelations)
            {
                // A blank relation name becomes "p" plus the relation's 1-based position among all
                // incoming relations. The counter also advances for named relations, so an unnamed
                // second relation is "p2" even when the first has a name.
                string varName = input.Item2.Name;
                if (string.IsNullOrWhiteSpace(varName))
                {
                    varName = "p" + i;
                }

                // Only CdConnector relations carry a filter; other relations pass null.
                string filter = (input.Item2 as CdConnector)?.Filter;
                var val = TableFilter.GetInputValue(input.Item1, filter);
                // The indexer overwrites entries, so when two relations share a name, the later
                // one wins.
                inputs[varName] = val;
                i++;
            }

            var processor = GetProcessor();
            if (processor == null)
            {
                // An unsupported model does not throw. The message goes to standard error and the
                // error text is written into the outputs instead.
                Console.Error.WriteLine($"AI model '{Model}' is not supported.");
                PropagateValue("[ERROR: Unsupported Model]");
                return;
            }

            try
            {
                // Any exception from the service call is caught and its message is written into
                // the outputs in brackets. Downstream elements therefore receive text rather than
                // a failure.
                var resultText = await processor.ProcessAsync(Prompt, inputs, Temperature, Model);
                PropagateValue(resultText);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("AI processing failed: " + ex.Message);
                PropagateValue("[ERROR: " + ex.Message + "]");
            }
        }

        private IAiProcessor GetProcessor()
        {
            // A null or empty model yields no processor, which ProcessAsync reports as
            // unsupported.
            if (string.IsNullOrEmpty(Model)) return null;

            // The match is a case-insensitive substring test, and "gemini" is checked first. Names
            // in the list that contain neither word, such as "o3" or "codex-mini-latest", yield no
            // processor.
            string modelLower = Model.ToLower();
            if (modelLower.Contains("gemini"))
            {
                // The key comes from an application setting and is passed through
                // CryptoUtils.TryDecryptString. A missing setting passes null, because of the
                // null-conditional.
                var apiKeyValue = Project.ApplicationProcessor.GetSettingValue("GoogleApiKey");
                var apiKey = CryptoUtils.TryDecryptString(apiKeyValue?.ToString());
                return new GeminiProcessor(apiKey);
            }
            else if (modelLower.Contains("gpt"))
            {
                var apiKeyValue = Project.ApplicationProcessor.GetSettingValue("OpenAIApiKey");
                var apiKey = CryptoUtils.TryDecryptString(apiKeyValue?.ToString());
                return new ChatGptProcessor(apiKey);
            }
            return null;
        }
        
        private void PropagateValue(string value)
        {
             // The targets are the distinct CdValue elements at the ends of outgoing relations.
             // Each gets the same string, and with no targets nothing happens.
             var outputRelations = this.GetRelatedElementsFromThis<CdValue, IAbstractRelation>();
             foreach (var item in outputRelations)
             {
                 item.Value = value;
             }
        }

        /// <summary>
        /// Gets posible values for ModelPart ModelPossibleValues.
        /// </summary>
        /// <returns>Array of posible string values.</returns>
        public string[] ModelPossibleValues()
        {
            // This list fills the choices for Model, named by the PossibleValuesEnumerator of its
            // ModelPart attribute. Gemini and OpenAI names are mixed, and GetProcessor routes each
            // by substring.
            return new[]{
                "codex-mini-latest",
                "computer-use-preview",
                "gpt-4.1",
                "gpt-4.1-mini",
                "gpt-4.1-nano",
                "gpt-4.5-preview",
                "gpt-4o",
                "gpt-4o-audio-preview",
                "gpt-4o-mini",
                "gpt-4o-mini-audio-preview",
                "gpt-4o-mini-realtime-preview",
                "gpt-4o-mini-search-preview",
                "gpt-4o-realtime-preview",
                "gpt-4o-search-preview",
                "gpt-image-1",
                "o1",
                "o1-mini",
                "o1-pro",
                "o3",
                "o3-deep-research",
                "o3-mini",
                "o3-pro",
                "o4-mini",
                "gemini-2.5-pro",
                "gemini-2.5-flash",
                "gemini-2.0-flash",
                "gemini-2.0-flash-litegemma",
                "gemini-1.5-flash",
                "gemini-1.5-pro"};
        }
        #endregion
    }
}
