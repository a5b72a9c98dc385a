using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// One message of a communication-diagram link: its sequence number, its text or the operation it
    /// calls (with parameter values, the variable that takes the result and the return value), its
    /// direction (to the next or, reversed, to the previous lifeline), iteration, concurrency and guard.
    /// </summary>
    [Serializable]
    public class UmlSequenceExpression
    {
        private readonly UmlCommunicationMessage communicationMessage;

        protected UmlSequenceExpression()
        {
        }

        public UmlSequenceExpression(UmlCommunicationMessage communicationMessage, string sequenceNumber, string message, bool isReverseDirection)
        {
            this.communicationMessage = communicationMessage;
            SequenceNumber = sequenceNumber;
            Message = message;
            IsReverseDirection = isReverseDirection;
        }

        public string SequenceNumber { get; set; }

        /// <summary>
        /// The free text of the message; with an operation, GetMessageText builds the shown text.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// True for a message sent back from the link's end to its start.
        /// </summary>
        public bool IsReverseDirection { get; set; }

        public bool IsIteration { get; set; }

        public bool IsConcurrent { get; set; }

        public string Guard { get; set; }

        public OperationField MessageOperation { get; set; }

        public Dictionary<string, string> ParameterValues { get; set; }

        public string ReturnValue { get; set; }

        public string AssignToVariable { get; set; }

        /// <summary>
        /// "[guard] *|| number: var = operation(p=v) : return", or the free text when no operation is set.
        /// </summary>
        public string GetMessageText()
        {
            string text = Message;
            if (MessageOperation != null)
            {
                text = (string.IsNullOrEmpty(AssignToVariable) ? "" : AssignToVariable.Trim() + " = ") + MessageOperation.Name + "(" +
                    string.Join(", ", (ParameterValues ?? new Dictionary<string, string>()).Where(x => !string.IsNullOrEmpty(x.Value)).Select(x => x.Key + "=" + x.Value)) + ")" +
                    (string.IsNullOrEmpty(ReturnValue) ? "" : " : " + ReturnValue);
            }
            string prefix = (string.IsNullOrEmpty(Guard) ? "" : "[" + Guard + "] ") + (IsIteration ? "*" : "") + (IsConcurrent ? "||" : "");
            string number = string.IsNullOrEmpty(SequenceNumber) ? "" : SequenceNumber + ": ";
            return (prefix.Length > 0 ? prefix + " " : "") + number + text;
        }

        public override string ToString() => (IsReverseDirection ? "< " : "> ") + SequenceNumber + " " + Message;

        /// <summary>
        /// Reads "var = operation(params) : return" against the operations of the class that the
        /// receiving lifeline shows; text that names no such operation stays free text.
        /// </summary>
        public static UmlSequenceExpression ParseSequenceActionIn(Project project, UmlSequenceExpression expression, string text)
        {
            IModelElement receiver = expression.communicationMessage == null ? null :
                expression.IsReverseDirection ? expression.communicationMessage.FromItem : expression.communicationMessage.ToItem;
            IClassifier classifier = (receiver as UmlCommunicationLifeline)?.ClassifierReference;
            UmlClass cls = classifier == null ? null : project.FindModelElementInAllRepositories(classifier.Uid) as UmlClass;
            Match match = Regex.Match(text ?? "", "((?<Variable>[^=]*)=)?\\s*(?<Name>[^:(]*)(?<Params>\\([^)]*\\))?\\s*:?(?<Return>.*)?");
            OperationField operation = cls == null || !match.Success ? null : cls.Operations.FirstOrDefault(x => x.Name == match.Groups["Name"].Value.Trim());
            expression.Message = text;
            expression.MessageOperation = operation;
            expression.ParameterValues = null;
            expression.AssignToVariable = null;
            expression.ReturnValue = null;
            if (operation == null)
                return expression;

            expression.AssignToVariable = match.Groups["Variable"].Value.Trim();
            expression.ReturnValue = match.Groups["Return"].Value.Trim();
            string parametersText = match.Groups["Params"].Value;
            if (parametersText.Length > 2)
            {
                expression.ParameterValues = new Dictionary<string, string>();
                string[] parameters = parametersText.Substring(1, parametersText.Length - 2).Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                for (int index = 0; index < parameters.Length; index++)
                {
                    // "value" goes to the operation's parameter at the same place, "name=value" to that name
                    string[] parts = parameters[index].Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 1 && operation.Parameters.Count > index)
                        expression.ParameterValues[operation.Parameters[index].Name] = parts[0].Trim();
                    else if (parts.Length > 1)
                        expression.ParameterValues[parts[0].Trim()] = parts[1].Trim();
                }
            }
            return expression;
        }

        /// <summary>
        /// Puts the operation of the class (the one the message's lifeline shows) in place of the
        /// operation read back by its uid; one the class no longer holds stays as it was read.
        /// </summary>
        public void BindOperation(UmlClass umlClass)
        {
            if (MessageOperation != null && umlClass != null)
                MessageOperation = umlClass.Operations.FirstOrDefault(x => x.Uid == MessageOperation.Uid) ?? MessageOperation;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("message");
            xw.WriteAttributeString("number", SequenceNumber);
            xw.WriteAttributeString("text", Message);
            xw.WriteAttributeString("reverse", SimXmlWriter.BooleanToString(IsReverseDirection));
            xw.WriteAttributeString("iteration", SimXmlWriter.BooleanToString(IsIteration));
            xw.WriteAttributeString("concurrent", SimXmlWriter.BooleanToString(IsConcurrent));
            xw.WriteAttributeString("guard", Guard);
            if (MessageOperation != null)
                xw.WriteAttributeString("operation-ref", MessageOperation.Uid);
            xw.WriteAttributeString("return-value", ReturnValue);
            xw.WriteAttributeString("assign-to-variable", AssignToVariable);
            foreach (KeyValuePair<string, string> parameter in ParameterValues ?? new Dictionary<string, string>())
            {
                xw.WriteStartElement("parameter");
                xw.WriteAttributeString("name", parameter.Key);
                xw.WriteAttributeString("value", parameter.Value);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Reads what Save wrote; the operation is looked up later, by its uid, among the
        /// receiving class's operations.
        /// </summary>
        public static UmlSequenceExpression FromXElement(UmlCommunicationMessage communicationMessage, XElement elem)
        {
            var expression = new UmlSequenceExpression(communicationMessage, SimXmlReader.GetValue(elem.Attribute("number")),
                SimXmlReader.GetValue(elem.Attribute("text")), SimXmlReader.GetBoolean(elem.Attribute("reverse")))
            {
                IsIteration = SimXmlReader.GetBoolean(elem.Attribute("iteration")),
                IsConcurrent = SimXmlReader.GetBoolean(elem.Attribute("concurrent")),
                Guard = SimXmlReader.GetValue(elem.Attribute("guard")),
                ReturnValue = SimXmlReader.GetValue(elem.Attribute("return-value")),
                AssignToVariable = SimXmlReader.GetValue(elem.Attribute("assign-to-variable")),
            };
            string operationRef = SimXmlReader.GetValue(elem.Attribute("operation-ref"));
            if (!string.IsNullOrEmpty(operationRef))
                expression.MessageOperation = new OperationField("") { Uid = operationRef };
            if (elem.Elements("parameter").Any())
                expression.ParameterValues = elem.Elements("parameter").ToDictionary(x => SimXmlReader.GetValue(x.Attribute("name")), x => SimXmlReader.GetValue(x.Attribute("value")));
            return expression;
        }
    }
}
