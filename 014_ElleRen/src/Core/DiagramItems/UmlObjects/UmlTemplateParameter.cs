/*
 * Holds one template parameter of a UML class: a name, an optional kind, an optional default
 * value, documentation and a generated uid. GetTemplateParameterString builds the text form "name
 * : kind = default", and ParseTemplateParameterIn reads that form back; the field editor reaches
 * both through GetFieldText and ParseIn. A setter that changes a value forwards MarkAsChanged to
 * the owning class. Change-tracking state is read from and written to that owner, so those members
 * need Owner set. Save and GetFromXElement write and read the same element and attributes.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Text.RegularExpressions;

using ElleRen.Core.Projecting;
using GarreTix.Common.TextRendering;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Utils;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public partial class UmlTemplateParameter : IMovableField, IElementField, IRemovableField, IEditableField, IDocumentable, IChangeTrackable, INamedItem
	{
		/// <summary>
		/// Set through Owner or copied by CopyFrom; while it is null, MarkAsChanged does nothing.
		/// </summary>
		UmlClass owner;
		public UmlClass Owner 
		{
			get { return owner; }
			set { owner = value; }
		}

		public IModelElement OwnerElement
		{
			get { return Owner; }
			set { Owner = value as UmlClass; }
		}

		IElementCompartment owningCompartment;
		public IElementCompartment OwningCompartment 
		{
			get { return owningCompartment; }
			set { owningCompartment = value; }
		}
		
		#region Properties
			public string TypeName
			{
				get { return "template-parameter"; }
			}

		    [ComparisonKey]
			public string Uid { get; set; }

            string name;
            [Comparable, ComparisonName]
            public string Name
			{
				get { return name; }
                set
                {
                    // Only a real change marks the owner, so assigning the same name again leaves
                    // change tracking untouched.
                    if (name != value)
                        MarkAsChanged();
                    
                    name = value;
                }
			}

            string defaultValue;
            [Comparable]
		    /// <summary>The element that the parameter stands for in the template, and the element it defaults to.</summary>
		    public IModelElement ParameteredElement { get; set; }

		    public IModelElement DefaultElement { get; set; }

		    public string DefaultValue
			{
				get { return defaultValue; }
				set 
                {
                    if (defaultValue != value)
                        MarkAsChanged();
    
                    defaultValue = value; 
                }
			}

		    string kind;
		    [Comparable]
		    public string Kind {
		        get { return kind; }
		        set 
                {
                    if (kind != value)
                        MarkAsChanged();
    
                    kind = value; 
                }
		    }

            FormattedText documentation;
            [Comparable]
		    public FormattedText Documentation {
		        get { return documentation; }
		        set
		        {
		            // Compared by reference through the object casts, so a distinct FormattedText
		            // with equal content still counts as a change.
		            if ((object)documentation != (object)value)
                        MarkAsChanged();
                    
                    documentation = value;
            	}
		    }

			#endregion

		protected UmlTemplateParameter()
		{
			// The uid is "t", then the 32 hex digits of a new Guid without dashes, then the
			// current millisecond (0 to 999).
			Uid = "t" + Guid.NewGuid().ToString("N") + DateTime.Now.Millisecond;
		}

		public UmlTemplateParameter(string name) : this()
		{
			Name = name;
		}

		public UmlTemplateParameter(string name, string kind) : this(name)
		{
			Kind = kind;
		}

		public UmlTemplateParameter(string name, string kind, string defaultValue) : this(name, kind)
		{
			Kind = kind;
			DefaultValue = defaultValue;
		}

		/// <summary>
		/// Copies everything but the uid, so the copy keeps the fresh uid from the parameterless
		/// constructor and IsVersionOf does not match it to the source.
		/// </summary>
		public UmlTemplateParameter(UmlTemplateParameter templateParameter) : this()
		{
			CopyFrom(templateParameter, false);
		}

		public override string ToString()
		{
			return GetTemplateParameterString();
		}
			
		/// <summary>
		/// Empty parts are left out together with their separators. Name "T" and kind "class" with
		/// no default give "T : class"; adding default "int" gives "T : class = int".
		/// </summary>
		public string GetTemplateParameterString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append(Name);
			if (!string.IsNullOrEmpty(Kind)) {
				builder.Append(" : ");
				builder.Append(Kind);
			}
			if (!string.IsNullOrEmpty(DefaultValue)) {
				builder.Append(" = ");
				builder.Append(DefaultValue);
			}
			return builder.ToString();
		}

		public static UmlTemplateParameter ParseTemplateParameterIn(Project project, UmlTemplateParameter templateParameter, string text)
		{
			// Name takes everything before the first ':' or '=', Kind takes what lies between ':'
			// and '=', and DefaultValue takes the rest. For "T : class = int" the groups are "T ",
			// "class " and "int". A group that takes no part matches as "", so "T = 5" leaves Kind
			// empty.
			Regex regEx = new Regex(@"\s*(?<Name>[^:=]*)\s*(:\s*(?<Kind>[^=]*))?(=\s*(?<DefaultValue>.*))?");
			Match match = regEx.Match(text);
			string name = match.Groups["Name"].Value.Trim();
			templateParameter.Name = name;
			templateParameter.Kind = match.Groups["Kind"].Value.Trim();
			// Unlike Name and Kind, the default value is stored without Trim, so trailing spaces
			// stay.
			templateParameter.DefaultValue = match.Groups["DefaultValue"].Value;
            return templateParameter;
		}

		public static UmlTemplateParameter ParseTemplateParameter(Project project, string text)
		{
			return ParseTemplateParameterIn(project, new UmlTemplateParameter(), text);
		}
		
		public Command GetMoveUpCommand()
		{
			return new MoveTemplateParameterUpCommand(this);
		}

		public Command GetMoveDownCommand()
		{
			return new MoveTemplateParameterDownCommand(this);
		}

		public Command GetRemoveCommand()
		{
			return new RemoveTemplateParameterCommand(this);
		}

		/// <summary>
		/// The element and attribute names must stay in step with the ones GetFromXElement reads.
		/// </summary>
		public void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("template-parameter");
			xw.WriteAttributeString("id", Uid);
			xw.WriteAttributeString("name", Name);
			xw.WriteAttributeString("kind", Kind);
			xw.WriteAttributeString("default-value", DefaultValue);
			
			SimXmlWriter.SaveDocumentation(xw, documentation);
			xw.WriteEndElement();
		}

		internal static UmlTemplateParameter GetFromXElement(Project project, XElement elem)
		{
			// Fields are assigned directly rather than through their setters, and the new instance
			// has no owner yet, so loading marks nothing as changed.
			UmlTemplateParameter templateParameter = new UmlTemplateParameter("");
			templateParameter.Uid = SimXmlReader.GetValue(elem.Attribute("id"));
			templateParameter.name = SimXmlReader.GetValue(elem.Attribute("name"));
			templateParameter.kind = SimXmlReader.GetValue(elem.Attribute("kind"));
			templateParameter.defaultValue = SimXmlReader.GetValue(elem.Attribute("default-value"));
			
			if (elem.Element("documentation") != null)
				templateParameter.Documentation = SimXmlReader.LoadDocumentation(elem.Element("documentation"));
		
			return templateParameter;
		}

        public void MarkAsChanged()
        {
            if (owner != null)
                owner.MarkAsChanged();
        }

        /// <summary>
        /// Both state properties delegate to the owning class, so a parameter has no tracking state
        /// of its own and Owner must be set before use.
        /// </summary>
        public ChangeTrackingState ChangeTrackingState
        {
            get { return owner.ChangeTrackingState; }
            set { owner.ChangeTrackingState = value; }
        }

        public IChangeTrackingPrincipal PreviousState
        {
            get { return owner.PreviousState; }
            set { owner.PreviousState = value; }
        }

        /// <summary>
        /// Two parameters count as versions of each other when their uids match, whatever their
        /// names or values.
        /// </summary>
        public bool IsVersionOf(IChangeTrackable item)
        {
            return item is UmlTemplateParameter && ((UmlTemplateParameter)item).Uid == Uid;
        }

		public string GetFieldText(IConcreteDiagramElement owner)
        {
            return GetTemplateParameterString();
        }

        public int GetFieldIndex()
        {
            // Position in the owner's template parameter list; requires Owner.
            return owner.TemplateParameters.IndexOf(this);
        }

        /// <summary>
        /// The text is parsed straight into this instance, and no dependant memento is produced.
        /// </summary>
        public void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
        {
            dependantChangeMemento = null;
            ParseTemplateParameterIn(project, this, definition);
        }

        public string GetMainText()
		{
			return name;
		}

        public IEditableField GetCopy()
        {
            UmlTemplateParameter copy = new UmlTemplateParameter();
            copy.CopyFrom(this, false);
            return copy;
        }
		
		/// <summary>
		/// The documentation object is shared, not duplicated. Name and DefaultValue are set before
		/// owner is copied, so they mark nothing. Kind is set afterwards, so if it differs from
		/// this instance's Kind, the copied owner is marked as changed.
		/// </summary>
		void CopyFrom(UmlTemplateParameter other, bool copyId)
		{
			if (copyId)
				Uid = other.Uid;
			documentation = other.documentation;
			Name = other.Name;
			DefaultValue = other.DefaultValue;
			owner = other.owner;
			Kind = other.Kind;
		}
	}
}
