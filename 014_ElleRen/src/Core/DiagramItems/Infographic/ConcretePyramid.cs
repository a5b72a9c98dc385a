/*
 * Represents a pyramid infographic as a container whose nested elements are its levels, and maps
 * it to and from plain text with one level name per line. GetElementTextDefinition lists the
 * levels in OrderIndex order, and the Definition field built from that text is the default field.
 * Editing that field goes through SetField, which renames, adds and deletes levels in one combined
 * command and returns that command as a memento. SetByTextDefinition renames levels in place
 * without commands. The pyramid itself draws only a dashed edit-mode marquee and leaves the
 * visible shape to its levels.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Commands.Mementos;
using ElleRen.Core.ChangeTracking;
using System.Text;
using GarreTix.Common.Base.Common;
using GarreTix.Common.XmlSchema;
using GarreTix.Common.Geometry;
using GarreTix.Common.XmlSchema.Clsses;
using GarreTix.Common.Base;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Common;
using GarreTix.Common.Drawing;
using ElleRen.Core.Common;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Infographic
{
	[Serializable()]
	public class ConcretePyramid : ConcreteEntity<Pyramid>
	{
		public ConcretePyramid()
			: base()
		{ }

		public ConcretePyramid(Pyramid item)
			: base(item)
		{ }

		public ConcretePyramid(Pyramid item, RectangleF bounds)
			: base(item, bounds)
		{ }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        { }

        public override void SaveDetails(SimXmlWriter xw)
        { }

		#region Drawing Methods
		/// <summary>
		/// Nothing is drawn in normal views; the dashed outline of Bounds appears only in edit mode
		/// with the invisible-object marquee option turned on.
		/// </summary>
		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			if (param.IsEditMode && param.ShowObjectMarqueeForInvisibleObjects)
			{
				using (Pen dashPen = new Pen(Color.Black))
				{
					dashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
					// Dash and gap each span 4 pen widths, and the compound array 0 to 1 keeps the
					// full pen width.
					dashPen.DashPattern = new float[] { 4, 4 };
					dashPen.CompoundArray = new float[] { 0, 1 };
					drawer.DrawRectangle(dashPen, Bounds);
				}
			}
		}
		#endregion

		#region Fields
		public override DiagramNavigableField GetDefaultField()
		{
			return GetDefinitionField();
		}

		public DiagramNavigableField GetDefinitionField()
		{
			// The field covers the whole pyramid bounds and starts out holding the current
			// definition text.
			return DiagramNavigableField.GetMultiLineTextField(this, null, "Definition", GetElementTextDefinition(), Rectangle.Round(Bounds), false);
		}
		#endregion

		#region SetField Methods
		public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
		{
			if (field != null && field.Name == "Definition")
			{
				// Null text counts as empty, and lines are split on Environment.NewLine only, so
				// they line up by position with the levels sorted by OrderIndex.
				List<string> lines = (newValue ?? "").Split([Environment.NewLine], StringSplitOptions.None).ToList();
				StringUtils.RemoveEmptyEndLines(lines);
				List<Command> commands = [];
				// Example: with 3 levels, 5 lines give 3 renames and up to 2 adds, while 2 lines
				// give 2 renames and delete the third level.
				List<IConcreteDiagramElement> existingLevels = NestedElements.OrderBy(x => x.OrderIndex).ToList();
				
				// Update existing levels
				for (int i = 0; i < Math.Min(lines.Count, existingLevels.Count); i++)
				{
					string newName = lines[i].Trim();
					var level = existingLevels[i];
					// A blank line here renames its level to an empty string, while the add loop
					// below skips blank lines.
					commands.Add(new RenameCommand(level, level, newName));
				}
				
				// Add new levels
				for (int i = existingLevels.Count; i < lines.Count; i++)
				{
					string newLevelName = lines[i].Trim();
					if (!string.IsNullOrEmpty(newLevelName))
					{
						commands.Add(new AddPyramidLevelCommand(this, ParentDiagram, null, newLevelName));
					}
				}
				
				// Delete excess levels
				List<IConcreteDiagramElement> toDelete = [];
				for (int i = lines.Count; i < existingLevels.Count; i++)
				{
					toDelete.Add(existingLevels[i]);
				}
				var deleteCommand = new SmartDeleteCommand(toDelete, ParentDiagram);
				commands.Add(deleteCommand);
				
				if (commands.Count > 0)
				{
					// The renames, adds and delete run together as one command, which is executed
					// here before the memento is built around it.
					var combinedCommand = new CombinedCommand("AddPyramidSegments", commands);
					combinedCommand.Execute();
					dependantChangeMemento = new CommandMemento(combinedCommand, true);
				}
				else
				{
					dependantChangeMemento = null;
				}
				
				// Returns true for the Definition field whether or not anything changed; every
				// other field falls through to the base class.
				return true;
			}

			return base.SetField(field, newValue, out dependantChangeMemento);
		}

		public string GetElementTextDefinition()
		{
			StringBuilder result = new StringBuilder();
			// Only ConcretePyramidLevel children contribute, and AppendLine ends every name with a
			// newline, including the last one.
			foreach (ConcretePyramidLevel level in NestedElements.OrderBy(x => x.OrderIndex).OfType<ConcretePyramidLevel>())
			{
				result.AppendLine(level.Name);
			}
			return result.ToString();
		}

		public void SetByTextDefinition(string definition)
		{
			// A null definition leaves the levels untouched.
			if (definition == null)
				return;

			string[] lines = definition.Split([Environment.NewLine], StringSplitOptions.None);
			List<ConcretePyramidLevel> levels = NestedElements.OrderBy(x => x.OrderIndex).OfType<ConcretePyramidLevel>().ToList();

			// Levels are renamed directly by position, with no commands and no memento. Extra
			// lines are ignored, levels past the last line keep their names, and no level is added
			// or removed.
			for (int i = 0; i < levels.Count; i++)
			{
				if (i < lines.Length)
				{
					string line = lines[i].Trim();
					levels[i].Name = line;
				}
			}
		}
		#endregion
	}
}
