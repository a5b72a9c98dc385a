/*
 * Holds the five text details of a SysML viewpoint model element (stakeholder, concerns, purpose,
 * methods and languages) and carries them through editing, XML persistence and field-based edits.
 * The public properties guard and announce changes. The save, load and field-setting paths read
 * and write the backing fields directly. SaveDetail and SetDetailsFromXElement use the same five
 * element names, so a saved element reloads into the same fields. CreateTypedDiagramElement yields
 * the concrete shape that shows this element on a diagram.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML
{
	[Serializable]
	[Obsolete]
	public class SysMLViewpoint : ModelElement<ConcreteSysMLViewpoint>, ISysMLEntity

	{
		private string stakeholder;
		private string concerns;
		private string purpose;
		private string methods;
		private string languages;

		public override string TypeName => "sysml-viewpoint";

		[Comparable]
		public string Stakeholder
		{
			get => stakeholder;
			set
			{
				// A set is ignored when the value is equal or the element is locked; otherwise the
				// element is marked changed before the field is written, and the property-changed
				// notification follows with the new value.
				if (stakeholder != value && !IsLocked())
				{
					MarkAsChanged();
					stakeholder = value;
					OnPropertyChanged(value, "Stakeholder");
				}
			}
		}

		[Comparable]
		public string Concerns
		{
			get => concerns;
			set
			{
				if (concerns != value && !IsLocked())
				{
					MarkAsChanged();
					concerns = value;
					OnPropertyChanged(value, "Concerns");
				}
			}
		}

		[Comparable]
		public string Purpose
		{
			get => purpose;
			set
			{
				if (purpose != value && !IsLocked())
				{
					MarkAsChanged();
					purpose = value;
					OnPropertyChanged(value, "Purpose");
				}
			}
		}

		[Comparable]
		public string Methods
		{
			get => methods;
			set
			{
				if (methods != value && !IsLocked())
				{
					MarkAsChanged();
					methods = value;
					OnPropertyChanged(value, "Methods");
				}
			}
		}

		[Comparable]
		public string Languages
		{
			get => languages;
			set
			{
				if (languages != value && !IsLocked())
				{
					MarkAsChanged();
					languages = value;
					OnPropertyChanged(value, "Languages");
				}
			}
		}

		protected SysMLViewpoint()
		{
		}

		public SysMLViewpoint(Project project, string name)
			: base(project, name)
		{
		}

		public SysMLViewpoint(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		public override ConcreteSysMLViewpoint CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteSysMLViewpoint(this, bounds);
		}

		/// <summary>
		/// Writes one child element per detail in a fixed order, and the names must match those
		/// read in SetDetailsFromXElement.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw)
		{
			xw.WriteElementString("stakeholder", this.stakeholder);
			xw.WriteElementString("concerns", this.concerns);
			xw.WriteElementString("purpose", this.purpose);
			xw.WriteElementString("methods", this.methods);
			xw.WriteElementString("languages", this.languages);
		}

		/// <summary>
		/// Each value comes from the child element of the same name through XmlUtils.GetValue; the
		/// fields are written directly, so no change mark or notification is raised while loading.
		/// </summary>
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElement)
		{
			this.stakeholder = XmlUtils.GetValue(xElement.Element("stakeholder"));
			this.concerns = XmlUtils.GetValue(xElement.Element("concerns"));
			this.purpose = XmlUtils.GetValue(xElement.Element("purpose"));
			this.methods = XmlUtils.GetValue(xElement.Element("methods"));
			this.languages = XmlUtils.GetValue(xElement.Element("languages"));
		}

		public List<FixedField> GetFields()
		{
			return new List<FixedField>
			{
				new FixedField(this, "stakeholder", "stakeholder", stakeholder),
				new FixedField(this, "concerns", "concerns", concerns),
				new FixedField(this, "purpose", "purpose", purpose),
				new FixedField(this, "methods", "methods", methods),
				new FixedField(this, "languages", "languages", languages)
			};
		}

		/// <summary>
		/// Assigns the named backing field directly, skipping the lock check and change
		/// notification that the properties perform, and returns false for any name outside the
		/// five.
		/// </summary>
		public bool SetField(string fieldName, string newValue)
		{
			switch (fieldName)
			{
				case "stakeholder":
					stakeholder = newValue;
					return true;
				case "concerns":
					concerns = newValue;
					return true;
				case "purpose":
					purpose = newValue;
					return true;
				case "methods":
					methods = newValue;
					return true;
				case "languages":
					languages = newValue;
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Looks for a fixed field whose name equals field.Name; for example a field named purpose
		/// updates purpose and returns true with a null memento, while any other name falls through
		/// to the base implementation.
		/// </summary>
		public override bool SetField(DiagramNavigableField field, string newValue, out Commands.Mementos.BasicMemento dependantChangeMemento)
		{
			foreach (FixedField setableField in this.GetFields())
			{
				if (setableField.Name == field.Name)
				{
					if (this.SetField(setableField.Name, newValue))
					{
						dependantChangeMemento = null;
						return true;
					}
				}
			}
			return base.SetField(field, newValue, out dependantChangeMemento);
		}
	}
}
