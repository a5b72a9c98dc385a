/*
 * Models a SysML action flow that either keeps a hand-written text definition or builds one from
 * the items it owns. The definition is stored as an "action-flow" XML element with a "definition"
 * attribute, and it can be edited through the navigable "Definition" field. When no definition is
 * set, GetSysMLDefinitionText walks the graph reachable from each owned start node and joins the
 * element texts with "then".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Algorithms.Model;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Diagramming.View;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public class SysMLActionFlow : ModelElement<ConcreteSysMLActionFlow>, ISysMLElement, INameAliasedItem
	{
		public override string TypeName
		{
			get { return "sysml2-action-flow"; }
		}

		public override Type[] AllowedContainers
		{
			get { return [typeof(ISysMLActionUsage)]; }
		}

		/// <summary>
		/// Loading writes this field directly, so it skips the lock check and the change
		/// notification in the property setter.
		/// </summary>
		private string textDefinition;
		[Comparable]
		[ModelPart(ExcludeFromDetailOverview = true)]
		public string TextDefinition
		{
			get
			{
				return textDefinition;
			}
			set
			{
				// The assignment is silently ignored when the value is unchanged or the element is
				// locked: nothing is marked changed and no event is raised.
				if (textDefinition != value && !this.IsLocked())
				{
					this.MarkAsChanged();
					textDefinition = value;
					OnPropertyChanged(value, "TextDefinition");
				}
			}
		}

		protected SysMLActionFlow()
		{
		}

		public SysMLActionFlow(Project project, string name) : base(project, name)
		{
		}

		public SysMLActionFlow(Project project, string name, string id) : base(project, name, id) { }

        public override ConcreteSysMLActionFlow CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
		{
			return new ConcreteSysMLActionFlow(this, bounds);
		}

        public override void SaveDetail(XmlTextWriter xw)
		{
			// A blank definition writes no element, so loading later leaves textDefinition at its
			// current value.
			if (!string.IsNullOrWhiteSpace(textDefinition))
			{
				xw.WriteStartElement("action-flow");
				xw.WriteAttributeString("definition", textDefinition);
				xw.WriteEndElement();
			}
		}

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
		{
			XElement actionFlowElem = xElem.Element("action-flow");
			if (actionFlowElem != null)
			{
				this.textDefinition = XmlUtils.GetValue(actionFlowElem.Attribute("definition"));
			}
		}

		public string GetSysMLDefinitionText(int level = 0)
		{
			if (!string.IsNullOrWhiteSpace(textDefinition))
			{
				return textDefinition;
			}

			// At level 2 this is eight spaces, which go in front of each "then" line.
			string indent = new string(' ', level * 4);
			StringBuilder sb = new StringBuilder();

			List<IModelElement> ownedItems = OwnedItems.OfType<IModelElement>().ToList();

			// Each start node seeds its own graph search over the owned model elements.
			List<IModelElement> startNodes = OwnedItems.Where(x => x is SysMLStartNode).ToList();

            if (string.IsNullOrWhiteSpace(textDefinition))
			{
                sb.AppendLine(StringUtils.IndentText(textDefinition, level, ' ', 4));
			}

            foreach (IModelElement node in startNodes)
			{
				SeparatedModelGraphFinder graphFinder = new SeparatedModelGraphFinder();
				SeparatedModelGraph graph = graphFinder.FindSeparatedGraph(ownedItems, node);
				if (graph.Elements.Count > 0)
				{
                    ISysMLElement el = graph.Elements.FirstOrDefault() as ISysMLElement;
					// The first graph element is written without "then" and at the same level.
					sb.AppendLine(el!.GetSysMLDefinitionText(level));

                    // Non-ISysMLElement members are skipped. For example, graph [S, A, B] yields
                    // S's text, then indent+"then A", then indent+"then B".
                    foreach (ISysMLElement item in graph.Elements.Skip(1).OfType<ISysMLElement>())
					{
						sb.Append(indent);
						sb.Append("then ");
						sb.Append(item.GetSysMLDefinitionText(level));
						sb.AppendLine();
					}
				}
            }

			return sb.ToString();
		}

		public string GetSysMLElementTextDefinitionName()
		{
			return "";
		}

        public override bool SetField(ElleRen.Core.Projecting.DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
		{
			// Routing through the TextDefinition setter keeps the lock check and notification, and
			// no dependent memento is produced.
			if (field.Name == "Definition")
			{
				TextDefinition = newValue;
				dependantChangeMemento = null;
				return true;
			}
			return base.SetField(field, newValue, out dependantChangeMemento);
		}

	}
}
