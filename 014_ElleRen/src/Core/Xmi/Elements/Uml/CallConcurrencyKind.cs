using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

using XmiXml = System.Xml.Linq.XElement;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    // 7.9.5.
    // Package UML::Actions
    /// <summary>
    /// An enumeration type that specifies the concurrency semantics of requests for actions and behaviors.
    /// </summary>
    public class CallConcurrencyKind
    {
        #region static
        /// <summary>
        /// A list of all the items.
        /// </summary>
        private static List<CallConcurrencyKind> items = new List<CallConcurrencyKind>();

        /// <summary>
        /// Concurrent execution using a sequential queue. Simultaneous execution requests are handled at
        /// the caller and routed as distinct sequential requests to the callee.
        /// </summary>
        /// <remarks>
        /// From package UML::Actions.
        /// </remarks>
        public static readonly CallConcurrencyKind Sequential = new CallConcurrencyKind("sequential");

        /// <summary>
        /// Mutually exclusive execution with all other calls using any guarded concurrency semantics that are
        /// part of the caller request closure. Simultaneous execution requests are allowed in the caller,
        /// but controlled on competition at the callee.
        /// </summary>
        /// <remarks>
        /// From package UML::Actions.
        /// </remarks>
        public static readonly CallConcurrencyKind Guarded = new CallConcurrencyKind("guarded");

        /// <summary>
        /// No concurrency control. Simultaneous execution requests are transmitted directly to the completion
        /// of the behavior execution.
        /// </summary>
        /// <remarks>
        /// From package UML::Actions.
        /// </remarks>
        public static readonly CallConcurrencyKind Concurrent = new CallConcurrencyKind("concurrent");
        #endregion

        #region Constructor
        /// <summary>
        /// Instances act as enumeration values and are compared by reference. Parse only ever
        /// returns one of the registered instances, never a new one.
        /// </summary>
        private string name;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The string</param>
        public CallConcurrencyKind(string name)
        {
            // Registration is what lets Parse find an instance. The static items list is declared
            // before the three static fields, so it is initialized first; declaring it after them
            // would leave it null when these constructors run. Because the constructor is public,
            // any new instance also becomes parseable.
            items.Add(this);
            this.name = name;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The name of the enumeration.
        /// </summary>
        public string Name { get => name; }
        #endregion

        #region Static Parse Methods
        /// <summary>
        /// Loads up an object from a string.
        /// </summary>
        /// <param name="name">The string to load from.</param>
        /// <returns>The newly loaded object.</returns>
        public static CallConcurrencyKind? Parse(string name)
        {
            if (name is null)
                return null;

            // Surrounding whitespace is ignored, but the match is exact and case-sensitive: "
            // guarded " finds Guarded, while "Guarded" finds nothing. If two instances share a
            // name, the first one registered wins.
            name = name.Trim();
            foreach (CallConcurrencyKind item in CallConcurrencyKind.items)
            {
                if (item.name == name)
                    return item;
            }
            return null;
        }
        #endregion

        #region Static Load Methods
        /// <summary>
        /// Load a CallConcurrencyKind from XML attributes.
        /// </summary>
        /// <param name="file">The file the object lives in.</param>
        /// <param name="owner">The object that owns this object, if any.</param>
        /// <param name="parentElem">The parent XML element that called this method</param>
        /// <param name="name">The element or attribute name to load from.</param>
        /// <returns>The newly constructed object.</returns>
        public static CallConcurrencyKind? Load(XmiFile file, XmiElement? owner, XmiXml? parentElem, string name)
        {
            // A value that matches no kind's name yields null rather than an error.
            return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
        }
        #endregion

        #region Load/Save
        /// <summary>
        /// Save this object as an XML element.
        /// </summary>
        /// <param name="xw">The XML writer to write to.</param>
        /// <param name="elementName">The element name that this object represents.</param>
        public void Save(System.Xml.XmlTextWriter xw, string elementName)
        {
            // The kind is always written as a child element, although Load also accepts an
            // attribute.
            xw.WriteElementString(elementName, name);
        }
        #endregion
    }   // public class CallConcurrencyKind
}       // namespace ElleRen.Core.Xmi.Elements.Uml
