/*
 * Models one UML class operation: name, visibility, modifiers, return type, parameters,
 * stereotypes, documentation and source code bodies by key. GetOperationString renders it as a
 * one-line signature, and ParseOperationIn reads such text back into an existing instance.
 * GetFromXElement and Save use the same XML element and attribute names, so a rename in one needs
 * the same rename in the other. Move and remove requests come back as commands for the caller to
 * run.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Types;
using GarreTix.Common.TextRendering;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlOperation : IStereotypable, IMovableField, IRemovableField, IItemField, IDocumentable, ISubElement
	{
		/// <summary>
		/// Set only through Owner or the copy constructor; neither parsing nor XML loading assigns
		/// it.
		/// </summary>
		private UmlClass owner;
		/// <summary>
		/// Gets or sets the owner class of this operation.
		/// </summary>
		/// <value>The owner class.</value>
		public UmlClass Owner
		{
			get { return owner; }
			set { owner = value; }
		}
		private bool isAbstract;
		private bool isVirtual;
		private bool isStatic;
		public string TypeName { get { return "operation"; } }

		private List<UmlOperationParameter> parameters = new List<UmlOperationParameter>();
		/// <summary>
		/// The getter hands out this same list, so callers edit stereotypes by mutating it.
		/// </summary>
		private List<string> stereotypes = new List<string>();
		/// <summary>
		/// All constructors except the copy constructor chain here for a fresh Id: "o", then the
		/// Guid as 32 hex digits, then the current millisecond.
		/// </summary>
		protected UmlOperation()
		{
			Id = "o" + Guid.NewGuid().ToString("N") + DateTime.Now.Millisecond;
		}
		/// <summary>
		/// Visibility defaults to public, and ReturnType stays UmlType.Void.
		/// </summary>
		public UmlOperation(string name)
			: this()
		{
			Name = name;
			Visibility = VisibilityTypes.Public;
		}
		public UmlOperation(string name, UmlType returnType, VisibilityType visibility)
			: this()
		{
			Name = name;
			ReturnType = returnType;
			Visibility = visibility;
		}
		/// <summary>
		/// Skips the parameterless constructor, so the copy keeps the source's Id. Parameters,
		/// stereotypes and source code go into new collections, while owner, documentation and
		/// return type are shared with the source.
		/// </summary>
		public UmlOperation(UmlOperation operation)
		{
			documentation = operation.documentation;
			Id = operation.Id;
			isAbstract = operation.isAbstract;
			isStatic = operation.isStatic;
			isVirtual = operation.isVirtual;
			Name = operation.Name;
			owner = operation.owner;
			parameters = new List<UmlOperationParameter>(operation.parameters.Count);
			foreach (UmlOperationParameter p in operation.parameters)
			{
				parameters.Add(new UmlOperationParameter(p));
			}
			stereotypes = new List<string>(operation.stereotypes);
			returnType = operation.returnType;
			Visibility = operation.Visibility;

			foreach (KeyValuePair<string, string> p in operation.sourceCodeBody)
			{
				sourceCodeBody.Add(p.Key, p.Value);
			}
		}
		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>The id.</value>
		public string Id { get; set; }
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get; set; }
		/// <summary>
		/// Gets or sets the visibility.
		/// </summary>
		/// <value>The visibility.</value>
		public VisibilityType Visibility { get; set; }
		/// <summary>
		/// Gets or sets the parameters.
		/// </summary>
		/// <value>The parameters.</value>
		public List<UmlOperationParameter> Parameters
		{
			get { return parameters; }
			set { parameters = value; }
		}
		/// <summary>
		/// Gets (readonly) the stereotypes.
		/// </summary>
		/// <value>The stereotypes.</value>
		public List<string> Stereotypes
		{
			get { return stereotypes; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is abstract.
		/// </summary>
		/// <value><c>true</c> if this instance is abstract; otherwise, <c>false</c>.</value>
		public bool IsAbstract
		{
			get { return isAbstract; }
			set { isAbstract = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance is virtual.
		/// </summary>
		/// <value><c>true</c> if this instance is virtual; otherwise, <c>false</c>.</value>
		public bool IsVirtual
		{
			get { return isVirtual; }
			set { isVirtual = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance is static.
		/// </summary>
		/// <value><c>true</c> if this instance is static; otherwise, <c>false</c>.</value>
		public bool IsStatic
		{
			get { return isStatic; }
			set { isStatic = value; }
		}
		/// <summary>
		/// Starts as UmlType.Void; the setter maps null to UmlType.Void, so the field is never
		/// null.
		/// </summary>
		private UmlType returnType = UmlType.Void;
		/// <summary>
		/// Gets or sets the type of the return.
		/// </summary>
		/// <value>The type of the return.</value>
		public UmlType ReturnType
		{
			get { return returnType; }
			set
			{
				// Only a real change runs: the old type gets RemoveIfTemporary(this), null becomes
				// Void, and the new type gets NotifyReference(this).
				if (returnType != value)
				{
					returnType.RemoveIfTemporary(this);
					returnType = value ?? UmlType.Void;
					returnType.NotifyReference(this);
				}
			}
		}
		private FormattedText documentation;
		/// <summary>
		/// Gets or sets the documentation.
		/// </summary>
		/// <value>The documentation.</value>
		public FormattedText Documentation
		{
			get { return documentation; }
			set { documentation = value; }
		}
		/// <summary>
		/// Both the setter and GetFromXElement replace the whole dictionary rather than merging
		/// entries.
		/// </summary>
		private Dictionary<string, string> sourceCodeBody = new Dictionary<string, string>();
		/// <summary>
		/// Gets or sets the source code.
		/// </summary>
		/// <value>The source code.</value>
		public Dictionary<string, string> SourceCodeBody
		{
			get { return sourceCodeBody; }
			set { sourceCodeBody = value; }
		}

		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			return GetOperationString(true, true);
		}
		/// <summary>
		/// Gets the operation string.
		/// </summary>
		/// <param name="withVisibility">if set to <c>true</c> [with visibility].</param>
		/// <param name="withParameters">if set to <c>true</c> [with parameters].</param>
		/// <returns></returns>
		public string GetOperationString(bool withVisibility, bool withParameters)
		{
			// Builds "[vis ]«a,b» Name (params)[:Return]". Example without visibility: Add, with
			// stereotype query, parameters a:int and b of type Void, and returning int, gives
			// "«query» Add (a:int, b):int". With withParameters false the list prints as "(...)",
			// and an empty list always prints "()".
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if (withVisibility)
			{
				sb.Append(this.Visibility.Symbol);
				sb.Append(" ");
			}
			if (stereotypes.Count > 0)
			{
				sb.Append("«");
				foreach (string s in stereotypes)
				{
					sb.Append(s);
					sb.Append(",");
				}
				// Drops the comma after the last stereotype.
				sb.Remove(sb.Length - 1, 1);
				sb.Append("» ");
			}
			sb.Append(Name);
			sb.Append(" ");
			sb.Append("(");
			if (parameters.Count > 0)
			{
				if (withParameters)
				{
					foreach (UmlOperationParameter param in parameters)
					{
						sb.Append(param.Name);
						// A parameter of type Void prints as a bare name.
						if (param.Type != UmlType.Void)
						{
							sb.Append(":");
							sb.Append(param.Type.Name);
						}
						sb.Append(", ");
					}
					// Removes the ", " after the last parameter; the outer check ensures at least
					// one was written.
					sb.Remove(sb.Length - 2, 2);
				}
				else
				{
					sb.Append("...");
				}
			}
			sb.Append(")");
			if (returnType != UmlType.Void)
			{
				sb.Append(":");
				sb.Append(returnType.Name);
			}
			return sb.ToString();
		}
		/// <summary>
		/// Parses the operation in.
		/// </summary>
		/// <param name="project">The project.</param>
		/// <param name="operation">The operation.</param>
		/// <param name="text">The text.</param>
		/// <returns></returns>
		public static UmlOperation ParseOperationIn(Project project, UmlOperation operation, string text)
		{
			// Groups: an optional visibility from + - ~ #, optional stereotypes in << >> or « »,
			// an optional static marker "_" plus spaces, the name up to ':' or '(', an optional
			// parenthesised list, then an optional ':' with the rest as the type. Example: "+
			// «get» _ Count(x:int) : int" gives +, get, static, Count, "(x:int)" and "int" after
			// trimming.
			System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"\s*(?<Visibility>[+\-~#])?\s*((<<|«)(?<Stereotypes>[^>»]*)(>>|»))?\s*(?<Static>_ +)?(?<Name>[^:(]*)(?<Params>\([^)]*\))?\s*:?(?<Type>.*)?");
			System.Text.RegularExpressions.Match m = reg.Match(text);
			string name = m.Groups["Name"].Value.Trim();
			operation.Name = name;
			string stereos = m.Groups["Stereotypes"].Value;
			string[] ss = stereos.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
			// Stereotypes are replaced: the list is cleared even when the text names none, then
			// refilled from pieces split on ',' or ';' and trimmed.
			operation.Stereotypes.Clear();
			if (ss.Length > 0)
			{
				foreach (string s in ss)
				{
					operation.Stereotypes.Add(s.Trim());
				}
			}
			// Without a symbol in the text, the current visibility is kept.
			if (!string.IsNullOrEmpty(m.Groups["Visibility"].Value))
			{
				operation.Visibility = VisibilityType.Parse(m.Groups["Visibility"].Value);
			}
			// Only ever sets true; text without the marker leaves an existing true value in place.
			if (!string.IsNullOrEmpty(m.Groups["Static"].Value))
			{
				operation.IsStatic = true;
			}
			string param = m.Groups["Params"].Value;
			// The group includes its parentheses, so a length over 2 means there is content; "()"
			// or no list at all empties the parameters.
			if (param.Length > 2)
			{
				operation.Parameters.Clear();
				string[] parameters = param.Substring(1, param.Length - 2).Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string p in parameters)
				{
					// Empty pieces are dropped, so "x:" gives a name-only parameter; any ':'
					// pieces past the second are ignored.
					string[] nType = p.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
					UmlOperationParameter opP;
					if (nType.Length == 1)
					{
						// A name-only parameter keeps the Void type from its field initializer.
						opP = new UmlOperationParameter(nType[0].Trim());
					}
					else
					{
						opP = new UmlOperationParameter(nType[0].Trim(), project.TypeManager.GetTypeByName(nType[1].Trim(), true));
					}
					operation.Parameters.Add(opP);
				}
			}
			else
			{
				operation.Parameters.Clear();
			}
			// Always reassigned; when the text has no type part, an empty trimmed name goes to
			// GetTypeByName.
			operation.ReturnType = project.TypeManager.GetTypeByName(m.Groups["Type"].Value.Trim(), true);
			return operation;
		}
		/// <summary>
		/// Parses the operation.
		/// </summary>
		/// <param name="project">The project.</param>
		/// <param name="text">The text.</param>
		/// <returns></returns>
		public static UmlOperation ParseOperation(Project project,string text)
		{
			// The protected constructor gives the result a fresh Id, and then every parsed part is
			// applied to it.
			return ParseOperationIn(project, new UmlOperation(), text);
		}

		#region IMovableField Members

		/// <summary>
		/// Only builds the command; nothing moves until the caller executes it.
		/// </summary>
		public Command GetMoveUpCommand()
		{
			return new MoveOperationUpCommand(this);
		}

		public Command GetMoveDownCommand()
		{
			return new MoveOperationDownCommand(this);
		}

		#endregion

		#region IRemovableField Members

		/// <summary>
		/// Only creates the removal command for the caller to execute.
		/// </summary>
		public Command GetRemoveCommand()
		{
			return new RemoveOperationCommand(this);
		}

		#endregion
		#region SimXML
		internal static UmlOperation GetFromXElement(Project Project, System.Xml.Linq.XElement elem)
		{
			// The new Id and public visibility from the name constructor are both overwritten from
			// the attributes below.
			UmlOperation op = new UmlOperation("");
			op.Id = ProjectXml.SimXmlReader.GetValue(elem.Attribute("id"));
			op.Name = ProjectXml.SimXmlReader.GetValue(elem.Attribute("name"));
			// Resolved from the type-id and type name pair that Save writes.
			op.ReturnType = Project.TypeManager.GetTypeOrCreateNew(ProjectXml.SimXmlReader.GetValue(elem.Attribute("type-id")), ProjectXml.SimXmlReader.GetValue(elem.Attribute("type")));
			op.Visibility = VisibilityTypes.ParseVisibilityByName(ProjectXml.SimXmlReader.GetValue(elem.Attribute("visibility")));
			op.IsAbstract = ProjectXml.SimXmlReader.GetBoolean(elem.Attribute("abstract"));
			op.IsVirtual = ProjectXml.SimXmlReader.GetBoolean(elem.Attribute("virtual"));
			op.IsStatic = ProjectXml.SimXmlReader.GetBoolean(elem.Attribute("static"));
			// Documentation, parameters, stereotypes and source codes are optional children; a
			// missing one leaves null documentation or the empty default collection.
			if (elem.Element("documentation") != null)
			{
				op.Documentation = ProjectXml.SimXmlReader.LoadDocumentation(elem.Element("documentation"));
			}
			if (elem.Element("parameters") != null)
			{
				foreach (var e in elem.Element("parameters").Elements("parameter"))
				{
					string id = Utils.XmlUtils.GetValue(e.Attribute("id"));
					string n = Utils.XmlUtils.GetValue(e.Attribute("name"));
					string typeName = Utils.XmlUtils.GetValue(e.Attribute("type"));
					string typeId = Utils.XmlUtils.GetValue(e.Attribute("type-id"));
					string df = Utils.XmlUtils.GetValue(e.Attribute("default-value"));
					// Each parameter type is resolved like the return type, from its type-id and
					// type name.
					UmlType t = Project.TypeManager.GetTypeOrCreateNew(typeId, typeName);
					UmlOperationParameter p = new UmlOperationParameter(n, t);
					p.Id = id;
					p.DefaultValue = df;
					if (e.Element("documentation") != null)
					{
						p.Documentation = ProjectXml.SimXmlReader.LoadDocumentation(e.Element("documentation"));
					}
					op.Parameters.Add(p);
				}
			}
			if (elem.Element("stereotypes") != null)
			{
				foreach (var e in elem.Element("stereotypes").Elements("stereotype"))
				{
					string n = Utils.XmlUtils.GetValue(e);
					op.Stereotypes.Add(n);
				}
			}
			if (elem.Element("source-codes") != null)
			{
				op.sourceCodeBody = ProjectXml.SimXmlReader.LoadSourceCodes(elem.Element("source-codes"));
			}
			return op;
		}
		/// <summary>
		/// Writes every attribute and child that GetFromXElement reads; the parameters and
		/// stereotypes elements appear even when empty.
		/// </summary>
		internal void Save(System.Xml.XmlTextWriter xw)
		{
			xw.WriteStartElement("operation");
			xw.WriteAttributeString("id", this.Id);
			xw.WriteAttributeString("name", this.Name);
			// The setter and field initializer keep ReturnType non-null, so its Name and Id are
			// read directly.
			xw.WriteAttributeString("type", this.ReturnType.Name);
			xw.WriteAttributeString("type-id", this.ReturnType.Id);
			xw.WriteAttributeString("visibility", this.Visibility.Name);
			xw.WriteAttributeString("abstract", ProjectXml.SimXmlWriter.BooleanToString(this.IsAbstract));
			xw.WriteAttributeString("virtual", ProjectXml.SimXmlWriter.BooleanToString(this.IsVirtual));
			xw.WriteAttributeString("static", ProjectXml.SimXmlWriter.BooleanToString(this.IsStatic));
			xw.WriteStartElement("parameters");
			foreach (UmlOperationParameter p in this.Parameters)
			{
				xw.WriteStartElement("parameter");
				xw.WriteAttributeString("id", p.Id);
				xw.WriteAttributeString("name", p.Name);
				xw.WriteAttributeString("type", p.Type.Name);
				xw.WriteAttributeString("type-id", p.Type.Id);
				xw.WriteAttributeString("default-value", p.DefaultValue);
				ElleRen.Core.ProjectXml.SimXmlWriter.SaveDocumentation(xw, p.Documentation);
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
			xw.WriteStartElement("stereotypes");
			foreach (string s in this.Stereotypes)
			{
				xw.WriteElementString("stereotype", s);
			}
			xw.WriteEndElement();
			ElleRen.Core.ProjectXml.SimXmlWriter.SaveDocumentation(xw, this.Documentation);
			ElleRen.Core.ProjectXml.SimXmlWriter.SaveSourceCodes(xw, this.sourceCodeBody);
			xw.WriteEndElement();
		}
		#endregion
	}
}
