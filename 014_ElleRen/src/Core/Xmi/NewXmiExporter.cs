/*
 * Writes a project to an XMI file. Each folder becomes a UML model with one package per diagram,
 * and SysML stereotype applications are then added for matching project elements. Diagrams are
 * sent by kind to activity, state machine or general builders. Each builder walks the diagram's
 * model elements and dispatches on their runtime type to create XMI elements whose Ids come from
 * the model element Uids. Types used by attributes and operations are cached while a folder's
 * diagrams are written, then added to that folder's model as data types, and the cache is cleared.
 * Interruptible regions and activity edges share a map, so the interrupts link is set whichever of
 * the two is written first.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Diagrams;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Projecting;
using ElleRen.Types;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.DiagramItems.SysML;
using System.Linq;
using ElleRen.Core.Exporting.Xmi;
using ElleRen.Core.Xmi.Elements.SysML;
using Block = ElleRen.Core.Xmi.Elements.SysML.Block;
using FlowPort = ElleRen.Core.Xmi.Elements.SysML.FlowPort;
using Node = ElleRen.Core.Xmi.Elements.Node;
using Requirement = ElleRen.Core.Xmi.Elements.SysML.Requirement;
using ValueType = ElleRen.Core.Xmi.Elements.SysML.ValueType;
using Generalization = ElleRen.Core.Xmi.Elements.Generalization;
using Region = ElleRen.Core.Xmi.Elements.Region;
using IStereotypable = ElleRen.Core.DiagramItems.Stereotyping.IStereotypable;

namespace ElleRen.Core.Xmi
{
	/// <summary>
	/// Builds the whole XMI document in memory through the XmiFile element classes and only touches
	/// the disk in ExportToFile.
	/// </summary>
	public class NewXmiExporter : XmiExporter
	{
		/// <summary>
		/// Maps each type handed to GetType to the single Reference given out for it. AddFolder
		/// writes the entries into the current model and then clears the map, so it only ever spans
		/// one folder's diagrams.
		/// </summary>
		private Dictionary<UmlType, Reference> types = new Dictionary<UmlType, Reference>();
		/// <summary>
		/// Null when the one-argument constructor is used, which means every folder and diagram is
		/// exported. Otherwise only these diagrams are exported, together with the folders that
		/// hold at least one of them.
		/// </summary>
		private readonly HashSet<Diagram> diagrams;
		/// <summary>
		/// Maps an edge Uid to the interruptible region group that the edge leaves.
		/// AddInterruptibleActivityGroup fills it and AddActivityEdge reads it.
		/// </summary>
		private Dictionary<string,Group> interruptingEdges = new Dictionary<string, Group>();

		public NewXmiExporter(Project project)
			:base(project)
		{
		}

		/// <summary>
		/// The list is copied into a set, so duplicate diagrams collapse and the Contains checks in
		/// AddFolder are hash lookups.
		/// </summary>
		public NewXmiExporter(Project project, List<Diagram> diagrams)
			:this(project)
		{
			this.diagrams = new HashSet<Diagram>(diagrams);
		}

		/// <summary>
		/// Models, with their diagrams and types, are added before the SysML stereotype elements,
		/// whose base references point at Uids written in those models. Saving comes last, after
		/// the document is complete.
		/// </summary>
		public override void ExportToFile(string filename)
		{
			var file = new XmiFile { Exporter = ApplicationInfo.AppName };
			var models = Project.GetAllFolders();
			AddModels(file, models);
			// The diagrams filter is not consulted here; the element list comes straight from the
			// project.
			AddSysMLItems(file, Project.GetElements(true, true, true, null));
			
			file.Save(filename);
		}

		/// <summary>
		/// Each element matches at most one branch, checked from top to bottom. A dependency
		/// carrying more than one of deriveReqt, verify and satisfy gets only the first of these,
		/// in that order. Elements that match no branch add nothing.
		/// </summary>
		private void AddSysMLItems(XmiFile file, List<IModelElement> items)
		{
			foreach (IModelElement item in items)
			{
				if (item is SysMLBlock)
				{
					file.Elements.Add(GetSysMLBlock(file, item));
				}
				else if (item is SysMLConstraintBlock)
				{
					file.Elements.Add(GetSysMLConstraintBlock(file, item));
				}
				else if (item is SysMLRequirement)
				{
					file.Elements.Add(this.GetSysMLRequirement(file, item));
				}
				else if (item is SysMLTestCase)
				{
					file.Elements.Add(GetSysMLTestCase(file, item));
				}
				else if (item is SysMLUnit)
				{
					file.Elements.Add(GetSysMLUnit(file, item));
				}
				else if (item is SysMLValueType)
				{
					file.Elements.Add(GetSysMLValueType(file, item));
				}
				else if (item is SysMLQuantityKind)
				{
					file.Elements.Add(GetSysMLQuantityKind(file, item));
				}
				else if (item is SysMLFlowPort)
				{
					file.Elements.Add(this.GetSysMLFlowPort(file, (SysMLFlowPort)item));
				}
				else if (item is UmlDependency && ((IStereotypable)item).ContainsStereotype((Stereotype)"deriveReqt"))
				{
					// The Stereotype is made from its name by an explicit conversion. The cast to
					// IStereotypable throws InvalidCastException for any UmlDependency that does
					// not implement it.
					file.Elements.Add(GetSysMLDeriveReqt(file, item));
				}
				else if (item is UmlDependency && ((IStereotypable)item).ContainsStereotype((Stereotype)"verify"))
				{
					file.Elements.Add(GetSysMLVerify(file, item));
				}
				else if (item is UmlDependency && ((IStereotypable)item).ContainsStereotype((Stereotype)"satisfy"))
				{
					file.Elements.Add(GetSysMLSatisfy(file, item));
				}
			}
		}

		/// <summary>
		/// Builds the FlowPort stereotype application. Its Id is the port Uid prefixed with "s"
		/// (Uid "42" gives "s42"), the scheme every GetSysML method here uses so that the
		/// application's Id differs from its base element's Id.
		/// </summary>
		private XmiElement GetSysMLFlowPort(XmiFile file, SysMLFlowPort item)
		{
			var result = new FlowPort(file);
			result.BasePort = item.Uid;
			result.Id = "s" + item.Uid;
			// Only In and Out set a direction; any other port type, such as Conjugated, leaves
			// Direction unset. Conjugation is written on the port attribute by AddFlowPort
			// instead.
			switch (item.PortType)
			{
				case FlowPortType.In:
					result.Direction = "in";
					break;
				case FlowPortType.Out:
					result.Direction = "out";
					break;
				
			}
			return result;
		}

		/// <summary>
		/// The deriveReqt, verify and satisfy applications share one shape. BaseAbstraction holds
		/// the dependency's Uid, which AddDependency also writes as a uml:Dependency when the
		/// dependency appears on an exported diagram.
		/// </summary>
		private XmiElement GetSysMLDeriveReqt(XmiFile file, IModelElement item)
		{
			var result = new DeriveReqt(file)
				{
					BaseAbstraction = item.Uid,
					Id = "s" + item.Uid
				};

			return result;
		}

		private XmiElement GetSysMLVerify(XmiFile file, IModelElement item)
		{
			var result = new Verify(file)
				{
					BaseAbstraction = item.Uid,
					Id = "s" + item.Uid
				};

			return result;
		}

		private XmiElement GetSysMLSatisfy(XmiFile file, IModelElement item)
		{
			var result = new Satisfy(file)
				{
					BaseAbstraction = item.Uid,
					Id = "s" + item.Uid
				};

			return result;
		}

		/// <summary>
		/// Test cases attach through BaseBehavior rather than BaseClass.
		/// </summary>
		private XmiElement GetSysMLTestCase(XmiFile file, IModelElement item)
		{
			var result = new TestCase(file)
				{
					BaseBehavior = item.Uid,
					Id = "s" + item.Uid
				};

			return result;
		}

		/// <summary>
		/// The cast relies on AddSysMLItems calling this only for SysMLRequirement items. The
		/// requirement id and text are copied as they are.
		/// </summary>
		private XmiElement GetSysMLRequirement(XmiFile file, IModelElement item)
		{
			var requirement = (SysMLRequirement)item;
			var result = new Requirement(file)
				{
					BaseClass = item.Uid,
					Id = "s" + item.Uid,
					ReqID = requirement.RequirementId,
					Text = requirement.Text
				};

			return result;
		}

		
		/// <summary>
		/// Value types attach through BaseDataType, which matches GetXmiType writing SysMLValueType
		/// elements as uml:DataType.
		/// </summary>
		private XmiElement GetSysMLValueType(XmiFile file, IModelElement item)
		{
			var result = new ValueType(file)
				{
					BaseDataType = item.Uid,
					Id = "s" + item.Uid
				};

			return result;
		}

		/// <summary>
		/// Units and quantity kinds both attach through BaseInstanceSpecification, which matches
		/// GetXmiType mapping both to uml:InstanceSpecification.
		/// </summary>
		private XmiElement GetSysMLUnit(XmiFile file, IModelElement item)
		{
			var result = new Unit(file)
				{
					BaseInstanceSpecification = item.Uid,
					Id = "s" + item.Uid
				};

			return result;
		}

		private XmiElement GetSysMLQuantityKind(XmiFile file, IModelElement item)
		{
			var result = new QuantityKind(file)
				{
					BaseInstanceSpecification = item.Uid,
					Id = "s" + item.Uid
				};

			return result;
		}

		/// <summary>
		/// Blocks attach through BaseClass, which matches AddBlock writing blocks as uml:Class.
		/// </summary>
		private XmiElement GetSysMLBlock(XmiFile file, IModelElement item)
		{
			var result = new Block(file)
				{
					BaseClass = item.Uid,
					Id = "s" + item.Uid
				};

			return result;
		}
		private XmiElement GetSysMLConstraintBlock(XmiFile file, IModelElement item)
		{
			var result = new ConstraintBlock(file)
				{
			    	BaseClass = item.Uid,
					Id = "s" + item.Uid
				};

			return result;
		}

		/// <summary>
		/// Folders are processed one after another. Because AddFolder clears the type cache at its
		/// end, each model gets only the types referenced by its own diagrams.
		/// </summary>
		private void AddModels(XmiFile file, List<Folder> models)
		{
			foreach (var model in models)
			{
				AddFolder(file, model);
			}
		}

		private void AddFolder(XmiFile file, Folder folder)
		{
			// With a filter, a folder is written only if at least one of its diagrams is listed; a
			// folder with no listed diagram produces no model at all.
			if (diagrams == null || folder.Diagrams.Any(x => diagrams.Any(y => y == x)))
			{
				var xmiModel = new XmiUmlModel(file);
				file.Models.Add(xmiModel);
				xmiModel.Id = folder.Uid;
				xmiModel.Name = folder.Name;

				foreach (var diagram in folder.Diagrams)
				{
					// The diagram kind picks the builder. Activity and state machine diagrams get
					// their own structures, and every other kind becomes a plain package of
					// elements.
					if (diagrams == null || diagrams.Contains(diagram))
					{
						if (diagram is UmlActivityDiagram)
						{
							AddActivityDiagram(xmiModel, diagram);
						}
						else if (diagram is UmlStateMachineDiagram)
						{
							AddStatemachineDiagram(xmiModel, diagram);
						}
						else
						{
							AddDiagram(xmiModel, diagram);
						}
					}
				}

				// Types are written only after all of this folder's diagrams, because GetType
				// fills the cache while attributes, parameters and return types are being added.
				// Clearing the cache afterwards keeps these types out of the next folder's model.
				foreach (var type in types)
				{
					AddType(xmiModel, type);
				}
				types.Clear();
			}
		}

		/// <summary>
		/// Builds a package holding a state machine with one region, with Ids derived from the
		/// diagram Uid. A diagram "d7" gives package "d7", state machine "d7_s" and region
		/// "d7_region". Every vertex and transition goes into that single region.
		/// </summary>
		private void AddStatemachineDiagram(XmiUmlModel xmiModel, Diagram diagram)
		{
			var pkg = new PackagedElement(xmiModel.File);
			xmiModel.PackagedElements.Add(pkg);
			pkg.Id = diagram.Uid;
			pkg.Name = diagram.Name;
			pkg.XmiType = XmiType.UmlPackage;
			var statemachine = new PackagedElement(xmiModel.File);
			statemachine.Id = diagram.Uid + "_s";
			statemachine.Name = diagram.Name;
			statemachine.XmiType = XmiType.UmlStateMachine;
			pkg.NestedElements.Add(statemachine);

			var region = new Region(xmiModel.File, statemachine);
			region.Id = diagram.Uid + "_region";
			region.XmiType = XmiType.UmlRegion;
			region.Name = diagram.Name;
			statemachine.OwnedElements.Add(region);

			// Diagram items without a model element are skipped, and model elements that match no
			// branch of AddItemToRegion are dropped without notice.
			foreach (var item in diagram.AllElements)
			{
				var modelElement = item.ModelElement;
				if (modelElement != null)
				{
					AddItemToRegion(region, modelElement);
				}
			}
		}

		/// <summary>
		/// The first matching type wins. Decisions and merges both become choice pseudostates, and
		/// initial states become pseudostates with no kind. Items of any other type are ignored.
		/// </summary>
		private void AddItemToRegion(Region region, IModelElement item)
		{
			if (item is UmlProtocolTransition)
			{
				AddTransition(region, (UmlProtocolTransition)item);
			}
			else if (item is UmlState)
			{
				AddSubvertex(region, (UmlState)item, XmiType.UmlState, null);
			}
			else if (item is UmlInitialState)
			{
				AddSubvertex(region, (UmlInitialState)item, XmiType.UmlPseudostate, null);
			}
			else if (item is UmlJunction)
			{
				AddSubvertex(region, (UmlJunction)item, XmiType.UmlPseudostate, SubvertexKind.Junction);
			}
			else if (item is UmlFinalState)
			{
				AddSubvertex(region, (UmlFinalState)item, XmiType.UmlFinalState, null);
			}
			else if (item is UmlDecision)
			{
				AddSubvertex(region, (UmlDecision)item, XmiType.UmlPseudostate, SubvertexKind.Choice);
			}
			else if (item is UmlMerge)
			{
				AddSubvertex(region, (UmlMerge)item, XmiType.UmlPseudostate, SubvertexKind.Choice);
			}
			else if (item is UmlFork)
			{
				AddSubvertex(region, (UmlFork)item, XmiType.UmlPseudostate, SubvertexKind.Fork);
			}
			else if (item is UmlJoin)
			{
				AddSubvertex(region, (UmlJoin)item, XmiType.UmlPseudostate, SubvertexKind.Join);
			}
			else if (item is UmlEntryPoint)
			{
				AddSubvertex(region, (UmlEntryPoint)item, XmiType.UmlPseudostate, SubvertexKind.EntryPoint);
			}
			else if (item is UmlExitPoint)
			{
				AddSubvertex(region, (UmlExitPoint)item, XmiType.UmlPseudostate, SubvertexKind.ExitPoint);
			}
			else if (item is UmlSignalReceipt)
			{
				AddSubvertex(region, (UmlSignalReceipt)item, XmiType.UmlPseudostate, SubvertexKind.SignalReceipt);
			}
			else if (item is UmlSignalSending)
			{
				AddSubvertex(region, (UmlSignalSending)item, XmiType.UmlPseudostate, SubvertexKind.SignalSending);
			}
			else if (item is UmlTerminateNode)
			{
				AddSubvertex(region, (UmlTerminateNode)item, XmiType.UmlPseudostate, SubvertexKind.Terminate);
			}
			else if (item is UmlHistory)
			{
				var history = (UmlHistory) item;
			    // Only Shallow maps to shallow history; every other history type is written as
			    // deep history.
			    if(history.HistoryType == UmlHistoryType.Shallow)
					AddSubvertex(region, (UmlHistory)item, XmiType.UmlPseudostate, SubvertexKind.ShallowHistory);
			    else
					AddSubvertex(region, (UmlHistory)item, XmiType.UmlPseudostate, SubvertexKind.DeepHistory);
			}
		}

		/// <summary>
		/// Id and name come straight from the model element. That is what lets transitions, built
		/// from their ends' Uids, refer to this vertex as Source or Target.
		/// </summary>
		private Subvertex AddSubvertex(Region region, IModelElement item, XmiType type, SubvertexKind kind)
		{
			var vertex = new Subvertex(region.File, region);
			vertex.Id = item.Uid;
			vertex.Name = item.Name;
			vertex.XmiType = type;
			vertex.Kind = kind;
			// State actions are matched by exact, case-sensitive name. Only "entry", "exit" and
			// "do" are written, each with its behavior, and actions with any other name are left
			// out.
			if (item is UmlState)
			{
				foreach (var actionItem in ((UmlState)item).Actions)
				{
					if (actionItem.Name == "entry")
					{
						vertex.OwnedElements.Add(new Entry(vertex.File, vertex,
														   actionItem.Behavior));
					}
					else if (actionItem.Name == "exit")
					{
						vertex.OwnedElements.Add(new Exit(vertex.File, vertex,
														  actionItem.Behavior));
					}
					else if (actionItem.Name == "do")
					{
						vertex.OwnedElements.Add(new DoActivity(vertex.File, vertex,
														  actionItem.Behavior));
					}
				}
			}
			region.Elements.Add(vertex);
			return vertex;
		}

		/// <summary>
		/// Source and Target are built only from the Uids of the transition's end items; each
		/// becomes a Reference holding that id.
		/// </summary>
		private Transition AddTransition(Region region, UmlProtocolTransition umlTransition)
		{
			var transition = new Transition(region.File, region);
			transition.Id = umlTransition.Uid;
			transition.Name = umlTransition.Name;
			transition.XmiType = XmiType.UmlTransition;
			region.Elements.Add(transition);

			transition.Source = new Reference(region.File, umlTransition.FromItem.Uid);
			transition.Target = new Reference(region.File, umlTransition.ToItem.Uid);

			// A precondition becomes an owned uml:Constraint with an opaque-expression body. For
			// transition "t1" the rule is "t1_prec" and its specification "t1_prec_spec". The same
			// rule is referenced as both PreCondition and Guard.
			if (!string.IsNullOrEmpty(umlTransition.PreCondition))
			{
				var pre = new OwnedRule(region.File, transition);
				pre.Id = transition.Id + "_prec";
				pre.XmiType = XmiType.UmlConstraint;
				pre.ConstrainedElement = transition.GetReference();
				pre.Specification = new Specification(region.File, pre);
				pre.Specification.Id = pre.Id+"_spec";
				pre.Specification.XmiType = XmiType.UmlOpaqueExpression;
				pre.Specification.Body = umlTransition.PreCondition;

				transition.PreCondition = pre.GetReference();
				transition.Guard = pre.GetReference();
				transition.Rules.Add(pre);
			}
			// Postconditions follow the same scheme with "_postc", giving "t1_postc" and
			// "t1_postc_spec", but they are not used as a guard.
			if (!string.IsNullOrEmpty(umlTransition.PostCondition))
			{
				var post = new OwnedRule(region.File, transition);
				post.Id = transition.Id + "_postc";
				post.XmiType = XmiType.UmlConstraint;
				post.ConstrainedElement = transition.GetReference();
				post.Specification = new Specification(region.File, post);
				post.Specification.Id = post.Id + "_spec";
				post.Specification.XmiType = XmiType.UmlOpaqueExpression;
				post.Specification.Body = umlTransition.PostCondition;

				transition.PostCondition = post.GetReference();
				transition.Rules.Add(post);
			}

			return transition;
		}

		/// <summary>
		/// The diagram becomes one element whose final XmiType is UmlActivity. Nodes, edges and
		/// groups are all added to it as owned elements.
		/// </summary>
		private void AddActivityDiagram(XmiUmlModel xmiModel, Diagram diagram)
		{
			var pkg = new PackagedElement(xmiModel.File);
			xmiModel.PackagedElements.Add(pkg);
			pkg.Id = diagram.Uid;
			pkg.Name = diagram.Name;
			pkg.XmiType = XmiType.UmlPackage;

			pkg.XmiType = XmiType.UmlActivity;

			foreach (var item in diagram.AllElements)
			{
				var modelElement = item.ModelElement;
				if (modelElement != null)
				{
					AddActivityItem(pkg, modelElement);
				}
			}
		}

		/// <summary>
		/// Dispatch takes the first matching type, from top to bottom. Node kinds become Node
		/// elements of the named XMI type, relations become edges, and swimlanes and regions become
		/// groups. Types that are not listed are skipped.
		/// </summary>
		private void AddActivityItem(PackagedElement activity, IModelElement abstractItem)
		{
			if (abstractItem is UmlFork)
			{
				AddActivityNode(activity, XmiType.UmlForkNode, abstractItem);
			}
			else if (abstractItem is UmlJoin)
			{
				AddActivityNode(activity, XmiType.UmlJoinNode, abstractItem);
			} 
			else if (abstractItem is UmlInitialNode)
			{
				AddActivityNode(activity, XmiType.UmlInitialNode, abstractItem);
			}
			else if (abstractItem is UmlActivityFinalNode)
			{
				AddActivityNode(activity, XmiType.UmlActivityFinalNode, abstractItem);
			} 
			else if (abstractItem is UmlFlowFinal)
			{
				AddActivityNode(activity, XmiType.UmlFlowFinalNode, abstractItem);
			}
			else if (abstractItem is UmlDecision)
			{
				AddActivityNode(activity, XmiType.UmlDecisionNode, abstractItem);
			}
			else if (abstractItem is UmlMerge)
			{
				AddActivityNode(activity, XmiType.UmlMergeNode, abstractItem);
			}
			else if (abstractItem is UmlActivity)
			{
				AddActivityNode(activity, XmiType.UmlActivity, abstractItem);
			}
			else if (abstractItem is UmlAction)
			{
				AddActivityNode(activity, XmiType.UmlAction, abstractItem);
			}
			else if (abstractItem is UmlExpansionNode)
			{
				AddActivityNode(activity, XmiType.UmlExpansionNode, abstractItem);
			}
			else if (abstractItem is UmlTransition)
			{
				// Inside an activity, transitions and protocol transitions are both written as
				// control flows.
				AddActivityEdge(activity, XmiType.UmlControlFlow, (UmlTransition)abstractItem);
			}
			else if (abstractItem is UmlProtocolTransition)
			{
				AddActivityEdge(activity, XmiType.UmlControlFlow, (UmlProtocolTransition)abstractItem);
			}
			else if (abstractItem is UmlControlFlow)
			{
				AddActivityEdge(activity, XmiType.UmlControlFlow, (UmlControlFlow)abstractItem);
			}
			else if (abstractItem is UmlObjectFlow)
			{
				AddActivityEdge(activity, XmiType.UmlObjectFlow, (UmlObjectFlow)abstractItem);
			}
			else if (abstractItem is UmlExceptionHandler)
			{
				var exceptionHandler = ((UmlExceptionHandler) abstractItem);
				var fromItem = exceptionHandler.FromItem;
				var toItem = exceptionHandler.ToItem;
				// Exception handlers have no XMI type of their own here. If either end is a pin or
				// an object, the handler becomes an object flow; otherwise it becomes a control
				// flow.
				if (fromItem is UmlPin || fromItem is UmlObject || toItem is UmlPin || toItem is UmlObject)
                   AddActivityEdge(activity, XmiType.UmlObjectFlow, (UmlExceptionHandler)abstractItem);
                else
                   AddActivityEdge(activity, XmiType.UmlControlFlow, (UmlExceptionHandler)abstractItem);
			}
			else if (abstractItem is UmlSignalReceipt)
			{
				AddActivityNode(activity, XmiType.UmlAcceptEventAction, abstractItem);
			}
			else if (abstractItem is UmlSignalSending)
			{
				AddActivityNode(activity, XmiType.UmlSendSignalAction, abstractItem);
			}
			else if (abstractItem is UmlLoopNode)
			{
				// Loop nodes are written as structured activity nodes.
				AddActivityNode(activity, XmiType.UmlStructuredActivityNode, abstractItem);
			}
			else if (abstractItem is UmlExpansionRegion)
			{
				AddExpansionRegion(activity, XmiType.UmlExpansionRegion, (UmlExpansionRegion)abstractItem);
			}
			else if (abstractItem is UmlSwimlane)
			{
				AddActivityGroup(activity, XmiType.UmlActivityPartition, abstractItem);
			}
			else if (abstractItem is UmlInterruptibleActivityRegion)
			{
				AddInterruptibleActivityGroup(activity, XmiType.UmlInterruptibleActivityRegion, abstractItem);
			}
			else if (abstractItem is UmlObject)
			{
				AddActivityNode(activity, XmiType.UmlObjectNode, abstractItem);
			}
		}

		/// <summary>
		/// Members come from two sources: the region's nested elements, added through
		/// AddNestedItemsToGroup, and any item on the same diagram whose bounds lie fully inside
		/// the region's bounds. The region itself is excluded, and only IConcreteEntity items are
		/// referenced.
		/// </summary>
		private ExpansionRegion AddExpansionRegion(PackagedElement activity, XmiType xmiType, UmlExpansionRegion item)
		{
			var  group = new ExpansionRegion(activity.File, activity);
			group.Name = item.Name;
			group.Id = item.Uid;
			group.XmiType = xmiType;
			// Mode is written as the name of the enum member in lower case.
			group.Mode = item.Mode.ToString().ToLower();
			AddNestedItemsToGroup(group, item);
			foreach (var concreteItem in item.ConcreteElements.Where(x => x is ConcreteUmlExpansionRegion))
			{
				foreach (var subItem in concreteItem.ParentDiagram.AllElements.Where(x => concreteItem.Bounds.Contains(x.Bounds) && x != concreteItem))
				{
					if (subItem is IConcreteEntity)
					{
						group.Nodes.Add(new Reference(activity.File, subItem.Uid));
					}
				}
			}
			activity.OwnedElements.Add(group);
			return group;
		}

		/// <summary>
		/// Used for swimlanes: the partition's members are the entities nested inside each concrete
		/// occurrence of the swimlane.
		/// </summary>
		private Group AddActivityGroup(PackagedElement activity, XmiType xmiType, IModelElement item)
		{
			var group = new Group(activity.File, activity);
			group.Name = item.Name;
			group.Id = item.Uid;
			group.XmiType = xmiType;
			AddNestedItemsToGroup(group, item);
			activity.OwnedElements.Add(group);
			return group;
		}

        /// <summary>
        /// Walks every concrete occurrence of the model element, so an element shown on several
        /// diagrams contributes the nested entities of each one.
        /// </summary>
        private void AddNestedItemsToGroup(Group group, IModelElement item)
		{
			foreach (var concreteItem in item.ConcreteElements)
			{
				foreach (var nested in concreteItem.NestedElements)
				{
					if (nested is IConcreteEntity)
					{
						group.Nodes.Add(new Reference(@group.File, nested.Uid));
					}
				}
			}
		}

		/// <summary>
		/// Membership here is decided by bounds only: every IConcreteEntity whose bounds lie fully
		/// inside the region's bounds on its diagram becomes a node.
		/// </summary>
		private void AddInterruptibleActivityGroup(PackagedElement activity, XmiType xmiType, IModelElement item)
		{
			Group group = new Group(activity.File, activity);
			group.Name = item.Name;
			group.Id = item.Uid;
			group.XmiType = xmiType;
			foreach (var concreteItem in item.ConcreteElements.Where(x=>x is ConcreteUmlInterruptibleActivityRegion))
			{
                var containedItems = concreteItem.ParentDiagram.AllElements.Where(x => concreteItem.Bounds.Contains(x.Bounds) && x != concreteItem);
                foreach (var containedItem in containedItems)
				{
					if (containedItem is IConcreteEntity)
					{
						group.Nodes.Add(new Reference(activity.File, containedItem.Uid));

                        // Any relation that leaves a contained item for something outside the
                        // region counts as an interrupting edge. The link is made from both sides.
                        // If the edge is already in the file, it is found now and its Interrupts
                        // is set; otherwise the map lets AddActivityEdge set it later.
                        if (xmiType == XmiType.UmlInterruptibleActivityRegion)
                        {
                            foreach (var childRelation in containedItem.Relationships.Where(x => x.FromItem == containedItem && !containedItems.Contains(x.ToItem)))
                            {
                                interruptingEdges.Add(childRelation.Uid, group);
                                var relation = activity.File.GetElement(childRelation.Uid) as Edge;
                                if (relation != null)
                                {
                                    relation.Interrupts = new Reference(activity.File, group.Id);
                                }
                                group.InterruptingEdge.Add(new Reference(activity.File, childRelation.Uid));
                            }
                        }

					}
				}
			}
			activity.OwnedElements.Add(group);
		}

		/// <summary>
		/// Both ends are optional: a missing FromItem or ToItem leaves Source or Target unset. The
		/// end items are cast to IModelElement to read their Uids.
		/// </summary>
		private void AddActivityEdge(PackagedElement activity, XmiType xmiType, IAbstractRelation item)
		{
			var edge = new Edge(activity.File, activity);
			edge.Name = item.Name;
			edge.Id = item.Uid;
			edge.XmiType = xmiType;
			if (item.FromItem != null)
			{
				edge.Source = new Reference(activity.File, ((IModelElement)item.FromItem).Uid);
			}
			if (item.ToItem != null)
			{
				edge.Target = new Reference(activity.File, ((IModelElement)item.ToItem).Uid);
			}

			// This case covers a region that was processed before this edge;
			// AddInterruptibleActivityGroup handles the opposite order.
			if (this.interruptingEdges.ContainsKey(edge.Id))
			{
                edge.Interrupts = new Reference(activity.File, interruptingEdges[edge.Id].Id);

			}

			// Where the guard text comes from depends on the relation type, and protocol
			// transitions use their precondition. A non-empty guard becomes an opaque expression
			// with Id Uid + "_g", so edge "e5" gets "e5_g". Object-flow exception handlers and any
			// other relation type get no guard.
			if (item is UmlControlFlow)
			{
				var guard = ((UmlControlFlow)item).Guard;
				if (!string.IsNullOrEmpty(guard))
				{
					edge.Guard = new Guard(activity.File, activity){Body = guard};
					edge.Guard.Id = ((IIdentifiable) item).Uid + "_g";
					edge.Guard.XmiType = XmiType.UmlOpaqueExpression;
				}
			}
			else if (item is UmlObjectFlow)
			{
				var guard = ((UmlObjectFlow)item).Guard;
				if (!string.IsNullOrEmpty(guard))
				{
					edge.Guard = new Guard(activity.File, activity) { Body = guard };
					edge.Guard.Id = ((IIdentifiable)item).Uid + "_g";
					edge.Guard.XmiType = XmiType.UmlOpaqueExpression;
				}
			}
			else if (item is UmlTransition)
			{
				var guard = ((UmlTransition)item).Guard;
				if (!string.IsNullOrEmpty(guard))
				{
					edge.Guard = new Guard(activity.File, activity) { Body = guard };
					edge.Guard.Id = ((IIdentifiable)item).Uid + "_g";
					edge.Guard.XmiType = XmiType.UmlOpaqueExpression;
				}
			}
			else if (item is UmlProtocolTransition)
			{
				var guard = ((UmlProtocolTransition)item).PreCondition;
				if (!string.IsNullOrEmpty(guard))
				{
					edge.Guard = new Guard(activity.File, activity) { Body = guard };
					edge.Guard.Id = ((IIdentifiable)item).Uid + "_g";
					edge.Guard.XmiType = XmiType.UmlOpaqueExpression;
				}
			}
			activity.OwnedElements.Add(edge);
		}

		/// <summary>
		/// Partition membership, incoming and outgoing edge references and pins are all filled in
		/// before the node is added to the activity.
		/// </summary>
		private Node AddActivityNode(PackagedElement activity, XmiType xmiType, IModelElement item)
		{
			var node = new Node(activity.File, activity);
			node.Name = item.Name;
			node.Id = item.Uid;
			node.XmiType = xmiType;
			AddInPartition(node, item);
			AddNodeRelations(node, item);

			// Pins are gathered from the nested elements of every concrete occurrence. Distinct
			// stops a pin shown more than once from being written twice, and nested elements that
			// are not pins are ignored.
			var pins = item.ConcreteElements.Where(x => x.NestedElements != null).SelectMany(x => x.NestedElements).Select(x => x.ModelElement).Distinct();
			foreach (var pin in pins)
			{
				if (pin is UmlPin)
				{
					AddPin(node, pin);
				}
			}

			activity.OwnedElements.Add(node);
			return node;
		}

		/// <summary>
		/// Only the first concrete occurrence whose container is a swimlane is used, and that
		/// occurrence's Uid is what the partition reference holds.
		/// </summary>
		private void AddInPartition(Node node, IModelElement item)
		{
			if (item.ConcreteElements.Any(x=>x.Container is ConcreteUmlSwimlane))
			{
				var container = item.ConcreteElements.FirstOrDefault(x => x.Container is ConcreteUmlSwimlane);
				node.InPartition = new Reference(node.File, container.Uid);
			}
		}

		/// <summary>
		/// Relations are split by direction. A relation whose ends are both the item passes the
		/// first test and is listed only as incoming.
		/// </summary>
		private void AddNodeRelations(Node node, IModelElement item)
		{
			foreach (var rel in item.Relations)
			{
				if (rel.ToItem == item)
				{
					node.Incomings.Add(new Reference(node.File, ((IIdentifiable)rel).Uid));
				}
				else if(rel.FromItem == item)
				{
					node.Outgoings.Add(new Reference(node.File, ((IIdentifiable)rel).Uid));
				}
			}
		}

		/// <summary>
		/// A pin with at least one incoming relation is written as an input pin. Every other pin,
		/// including one with no relations at all, is written as an output pin. The pin's own edges
		/// are recorded the same way as a node's.
		/// </summary>
		private void AddPin(Node node, IModelElement pin)
		{
			if (pin.Relations.Any(x => x.ToItem == pin))
			{
				var input = new Input(node.File, node);
				input.Id = pin.Uid;
				input.Name = pin.Name;
				AddNodeRelations(input, pin);
				node.NestedElements.Add(input);
			}
			else
			{
				var output = new Output(node.File, node);
				output.Id = pin.Uid;
				output.Name = pin.Name;
				AddNodeRelations(output, pin);
				node.NestedElements.Add(output);
			}
		}

		/// <summary>
		/// Called from AddFolder for each cache entry. The Reference's ID becomes the data type's
		/// Id, so every reference GetType handed out for this type resolves to this element.
		/// </summary>
		private void AddType(XmiUmlModel xmiModel, KeyValuePair<UmlType, Reference> type)
		{
			// Types without an id are never written, though references to them may already have
			// been made.
			// A type that stands for a model element refers to that element's own entry.
			if (string.IsNullOrEmpty(type.Key.Id) || type.Key.ReferencedElement != null)
				return;
			var dataType = new PackagedElement(xmiModel.File);
			xmiModel.PackagedElements.Add(dataType);
			dataType.Id = type.Value.ID;
			dataType.Name = type.Key.Name;
			dataType.XmiType = XmiType.UmlDataType;
		}

		/// <summary>
		/// Each general diagram becomes one package, and each model element on it is added as a
		/// nested element.
		/// </summary>
		private void AddDiagram(XmiUmlModel xmiModel, Diagram diagram)
		{
			PackagedElement package = new PackagedElement(xmiModel.File);
			xmiModel.PackagedElements.Add(package);
			package.Id = diagram.Uid;
			package.Name = diagram.Name;
			package.XmiType = XmiType.UmlPackage;

			foreach (var item in diagram.AllElements)
			{
				var modelElement = item.ModelElement;
				if (modelElement != null)
				{
					AddItem(package, modelElement);
				}
			}
		}

		/// <summary>
		/// Owned relationships (generalizations, includes, extends and association ends) are
		/// attached only when the created element is a PackagedElement. Comments and skipped items
		/// get none.
		/// </summary>
		private void AddItem(PackagedElement package, IModelElement item)
		{
			XmiElement xmiElement = null;
			if (item is UmlClass)
			{
				xmiElement = AddClass(package, (UmlClass)item);
			}
			else if (item is UmlRealization)
			{
				xmiElement = AddRealization(package, (UmlRealization)item);
			}
			else if (item is UmlDependency)
			{
				xmiElement = AddDependency(package, (UmlDependency)item);
			}
			else if (item is UmlAssociation)
			{
				xmiElement = AddAssociation(package, (UmlAssociation)item);
			}
			else if (item is UmlComment)
			{
				xmiElement = AddComment(package, (UmlComment)item);
			}
			else if (item is SysMLBlock)
			{
				xmiElement = AddBlock(package, (SysMLBlock)item);
			}
			else if ((item is UmlPort) || (item is SysMLFlowPort) || (item is UmlCommentConnector))
			{
				//these are added nested in owner
			}
			else
			{
				xmiElement = AddOtherElement(package, item);
			}
			if (xmiElement is PackagedElement)
			{
				AddOwnedRelationships((PackagedElement)xmiElement, item);
			}
		}

		/// <summary>
		/// Both ends are needed. Member ends use the role Uids, or the association Uid with "_er"
		/// or "_sr" when a role has none; association "a3" with empty roles gives "a3_er" and
		/// "a3_sr". AddAssociationAttribute builds the owned properties with the same ids, so the
		/// two sides match.
		/// </summary>
		private XmiElement AddAssociation(PackagedElement package, UmlAssociation umlAssociation)
		{
			if (umlAssociation.FromItem != null && umlAssociation.ToItem != null)
			{
				var association = new PackagedElement(package.File);
				association.Id = umlAssociation.Uid;
				association.Name = umlAssociation.Name;
				association.XmiType = XmiType.UmlAssociation;
				association.MemberEnds.Add(new Reference(association.File, string.IsNullOrEmpty(umlAssociation.EndRole.Uid)? umlAssociation.Uid + "_er": umlAssociation.EndRole.Uid));
				association.MemberEnds.Add(new Reference(association.File, string.IsNullOrEmpty(umlAssociation.StartRole.Uid)? umlAssociation.Uid + "_sr": umlAssociation.StartRole.Uid));
				package.NestedElements.Add(association);
				return association;
			}
			return null;
		}

		/// <summary>
		/// Only types known to GetXmiType are written. For anything else GetXmiType returns null,
		/// the item is left out, and AddItem attaches no relationships.
		/// </summary>
		private PackagedElement AddOtherElement(PackagedElement package, IModelElement item)
		{
			var type = GetXmiType(item);
			if (type != null)
			{
				var element = new PackagedElement(package.File);
				element.Id = item.Uid;
				element.Name = item.Name;
				element.XmiType = type;
				package.NestedElements.Add(element);
				return element;
			}
			return null;
		}

		/// <summary>
		/// Maps model element classes to XMI types, taking the first match. Quantity kinds and
		/// units both become instance specifications, and value types become data types.
		/// </summary>
		private XmiType GetXmiType(IModelElement item)
		{
			if (item is UmlActivity)
			{
				return XmiType.UmlActivity;
			}
			else if (item is UmlActor)
			{
				return XmiType.UmlActor;
			}
			else if (item is UmlActivityFinalNode)
			{
				return XmiType.UmlActivityFinalNode;
			}
			else if (item is UmlAcceptTimeEventAction)
			{
				return XmiType.UmlAcceptEventAction;
			}
			else if (item is UmlArtifact)
			{
				return XmiType.UmlArtifact;
			}
			else if (item is UmlComponent)
			{
				return XmiType.UmlComponent;
			}
			else if (item is UmlDecision)
			{
				return XmiType.UmlDecisionNode;
			}
			else if (item is UmlFinalState)
			{
				return XmiType.UmlFinalState;
			}
			else if (item is UmlFlowFinal)
			{
				return XmiType.UmlFlowFinalNode;
			}
			else if (item is UmlFork)
			{
				return XmiType.UmlForkNode;
			}
			else if (item is UmlInitialNode)
			{
				return XmiType.UmlInitialNode;
			}
			else if (item is UmlJoin)
			{
				return XmiType.UmlJoinNode;
			}
			else if (item is UmlLifeline)
			{
				return XmiType.UmlLifeline;
			}
			else if (item is UmlMerge)
			{
				return XmiType.UmlMergeNode;
			}
			else if (item is UmlNode)
			{
				return XmiType.UmlNode;
			}
			else if (item is UmlPackage)
			{
				return XmiType.UmlPackage;
			}
			else if (item is UmlState)
			{
				return XmiType.UmlState;
			}
			else if (item is UmlUseCase)
			{
				return XmiType.UmlUseCase;
			}
			else if (item is SysMLQuantityKind)
			{
				return XmiType.UmlInstanceSpecification;
			}
			else if (item is SysMLValueType)
			{
				return XmiType.UmlDataType;
			}
			else if (item is SysMLUnit)
			{
				return XmiType.UmlInstanceSpecification;
			}
			return null;
		}

		/// <summary>
		/// Only relations that have the item as an end are handled. As source, the item gets
		/// generalizations, extends, includes and the association's end role; as target, it gets
		/// only the association's start role. Relations whose target is missing are skipped, and a
		/// self-association matches only the source branch.
		/// </summary>
		private void AddOwnedRelationships(PackagedElement owner, IModelElement item)
		{
			foreach (var relationItem in item.Relations)
			{
				if (relationItem.FromItem == item)
				{
					if (relationItem is UmlGeneralization && relationItem.ToItem != null)
					{
						AddGeneralization(owner, (UmlGeneralization)relationItem);
					}
					else if (relationItem is UmlExtend && relationItem.ToItem != null)
					{
						AddExtend(owner, (UmlExtend)relationItem);
					}
					else if (relationItem is UmlInclude && relationItem.ToItem != null)
					{
						AddInclude(owner, (UmlInclude)relationItem);
					}
					else if (relationItem is UmlAssociation && relationItem.ToItem != null)
					{
						AddAssociationAttribute(owner, (UmlAssociation)relationItem, ((UmlAssociation)relationItem).EndRole);
					}
				}
				else if (relationItem.ToItem == item)
				{
					if (relationItem is UmlAssociation && relationItem.ToItem != null)
					{
						AddAssociationAttribute(owner, (UmlAssociation)relationItem, ((UmlAssociation)relationItem).StartRole);
					}
				}
			}
		}

		/// <summary>
		/// Worked case: take association "a3" with roles that have no Uid. From its source element,
		/// the end role gives property "a3_er" typed by the target element. From its target
		/// element, the start role gives "a3_sr" typed by the source element.
		/// </summary>
		private void AddAssociationAttribute(PackagedElement owner, UmlAssociation umlAssociation, UmlAssociationRole role)
		{
			string id;
			if (string.IsNullOrEmpty(role.Uid))
			{
				id = umlAssociation.Uid;
				if (role == umlAssociation.StartRole)
				{
					id += "_sr";
				}
				else
				{
					id += "_er";
				}
			}
			else
			{
				id = role.Uid;
			}
			var newAttribute = new OwnedAttribute(owner.File, owner);
			newAttribute.Id = id;
			newAttribute.Name = umlAssociation.Name;
			newAttribute.XmiType = XmiType.UmlProperty;
			owner.OwnedElements.Add(newAttribute);
			newAttribute.Visibility = GetVisibility(umlAssociation.Visibility);
			newAttribute.Association = new Reference(owner.File, umlAssociation.Uid);
			// Shared and composite map directly, and any other aggregation kind is written as
			// none.
			if (role.AssociationType == UmlAggregationKind.Shared)
			{
				newAttribute.Aggregation = AttributeAggregation.Shared;
			}
			else if (role.AssociationType == UmlAggregationKind.Composite)
			{
				newAttribute.Aggregation = AttributeAggregation.Composite;
			}
			else
			{
				newAttribute.Aggregation = AttributeAggregation.None;
			}
			if (umlAssociation.StartRole == role)
			{
				newAttribute.AttributeType = new Reference(newAttribute.File, ((IModelElement) umlAssociation.FromItem).Uid);
			}
			else if (umlAssociation.EndRole == role)
			{
				newAttribute.AttributeType = new Reference(newAttribute.File, ((IModelElement) umlAssociation.ToItem).Uid);
			}
		}

		/// <summary>
		/// The include is owned by the including element and refers to the included element by Uid.
		/// </summary>
		private void AddInclude(PackagedElement owner, UmlInclude umlInclude)
		{
			if (umlInclude.FromItem != null && umlInclude.ToItem != null)
			{
				var include = new Include(owner.File, owner);
				include.Id = umlInclude.Uid;
				include.Name = umlInclude.Name;
				include.XmiType = XmiType.UmlInclude;
				owner.OwnedElements.Add(include);
				include.Addition = new Reference(include.File, umlInclude.ToItem.Uid);
			}
		}

		/// <summary>
		/// The extend is owned by the extending element, and ExtendedCase points at the target's
		/// Uid.
		/// </summary>
		private void AddExtend(PackagedElement owner, UmlExtend umlExtend)
		{
			if (umlExtend.FromItem != null && umlExtend.ToItem != null)
			{
				var extend = new Extend(owner.File, owner);
				extend.Id = umlExtend.Uid;
				extend.Name = umlExtend.Name;
				extend.XmiType = XmiType.UmlExtend;
				owner.OwnedElements.Add(extend);
				extend.ExtendedCase = new Reference(extend.File, umlExtend.ToItem.Uid);
			}
		}

		/// <summary>
		/// A relation missing either end produces nothing and returns null, so AddItem also
		/// attaches no owned relationships to it.
		/// </summary>
		private PackagedElement AddDependency(PackagedElement package, UmlDependency umlDependency)
		{
			if (umlDependency.FromItem != null && umlDependency.ToItem != null)
			{
				var dependency = new PackagedElement(package.File);
				dependency.Id = umlDependency.Uid;
				dependency.Name = umlDependency.Name;
				dependency.XmiType = XmiType.UmlDependency;
				package.NestedElements.Add(dependency);
				dependency.Client = new Reference(dependency.File, ((IModelElement) umlDependency.FromItem).Uid);
				dependency.Supplier = new Reference(dependency.File, ((IModelElement) umlDependency.ToItem).Uid);
				return dependency;
			}
			return null;
		}

		/// <summary>
		/// Besides Client and Supplier, the supplier is written a second time under the extra
		/// "realizingClassifier" reference.
		/// </summary>
		private PackagedElement AddRealization(PackagedElement package, UmlRealization umlRealization)
		{
			if (umlRealization.FromItem != null && umlRealization.ToItem != null)
			{
				var realization = new PackagedElement(package.File);
				realization.Id = umlRealization.Uid;
				realization.Name = umlRealization.Name;
				realization.XmiType = XmiType.UmlRealization;
				package.NestedElements.Add(realization);
				realization.Client = new Reference(realization.File, ((IModelElement) umlRealization.FromItem).Uid);
				realization.Supplier = new Reference(realization.File, ((IModelElement) umlRealization.ToItem).Uid);
				realization.OtherReferences.Add("realizingClassifier", new Reference(realization.File, ((IModelElement) umlRealization.ToItem).Uid));
				return realization;
			}
			return null;
		}

		/// <summary>
		/// The annotated elements are the opposite end of each comment connector attached to the
		/// comment, whichever direction the connector was drawn.
		/// </summary>
		private OwnedComment AddComment(PackagedElement package, UmlComment comment)
		{
			var c = new OwnedComment(package.File, package);
			c.Id = comment.Uid;
			package.OwnedElements.Add(c);
			c.Body = comment.CommentText;
			if (comment.Relations != null)
			{
				var annotedItems = comment.Relations.Where(x => x is UmlCommentConnector).Select(x => (UmlCommentConnector)x).Select(x => x.ToItem == comment ? x.FromItem : x.ToItem).Select(x => new Reference(package.File, ((IIdentifiable)x).Uid)).ToList();
				c.AnnotatedElements.AddRange(annotedItems);	
			}
			return c;
		}

		/// <summary>
		/// Contents are added in this order: template parameters, attributes, operations, then
		/// ports found among nested elements. Other nested elements are not written here.
		/// </summary>
		private PackagedElement AddClass(PackagedElement package, UmlClass umlClass)
		{
			var xmiClass = new PackagedElement(package.File);
			package.NestedElements.Add(xmiClass);
			xmiClass.Id = umlClass.Uid;
			xmiClass.Name = umlClass.Name;
			xmiClass.XmiType = XmiType.UmlClass;
			xmiClass.IsAbstract = umlClass.IsAbstract;

			foreach (var tp in umlClass.TemplateParameters)
			{
				AddTemplateParameter(xmiClass, tp);
			}

			foreach (var attribute in umlClass.Attributes)
			{
				AddClassAttribute(xmiClass, attribute);
			}

			foreach (var operation in umlClass.Operations)
			{
				AddClassOperation(xmiClass, operation);
			}
			foreach (var modelElement in umlClass.GetAllNestedElements())
			{
				if (modelElement is UmlPort)
				{
					AddPort(xmiClass, (UmlPort) modelElement);
				}
				else if (modelElement is SysMLFlowPort)
				{
					AddFlowPort(xmiClass, (SysMLFlowPort)modelElement);
				}
			}
			return xmiClass;
		}

		/// <summary>
		/// Ports become owned attributes typed as uml:Port. A flow port's direction is written
		/// separately by GetSysMLFlowPort.
		/// </summary>
		private void AddPort(PackagedElement xmiClass, UmlPort port)
		{
			var xmiPort = new OwnedAttribute(xmiClass.File, xmiClass);
			xmiPort.XmiType = XmiType.UmlPort;
			xmiPort.Name = port.Name;
			xmiPort.Id = port.Uid;
			xmiClass.OwnedElements.Add(xmiPort);
		}

		private void AddFlowPort(PackagedElement xmiClass, SysMLFlowPort port)
		{
			var xmiPort = new OwnedAttribute(xmiClass.File, xmiClass);
			xmiPort.XmiType = XmiType.UmlPort;
			xmiPort.Name = port.Name;
			xmiPort.Id = port.Uid;
			if (port.PortType == FlowPortType.Conjugated)
			{
				xmiPort.IsConjugated = true;
			}
			xmiClass.OwnedElements.Add(xmiPort);
		}

		/// <summary>
		/// Blocks are written as uml:Class and filled from the properties, operations and
		/// constraints compartments. In each compartment only fields of the matching kind are used.
		/// </summary>
		private PackagedElement AddBlock(PackagedElement package, SysMLBlock block)
		{
			var xmiBlock = new PackagedElement(package.File);
			package.NestedElements.Add(xmiBlock);
			xmiBlock.Id = block.Uid;
			xmiBlock.Name = block.Name;
			xmiBlock.XmiType = XmiType.UmlClass;
			xmiBlock.IsAbstract = block.IsAbstract;

			foreach (var field in block.GetCompartment(ElementCompartmentType.PropertiesCompartment).Fields)
			{
				if (field is AttributeField)
				{
					AddClassAttribute(xmiBlock,(AttributeField)field);
				}
			}
			foreach (var field in block.GetCompartment(ElementCompartmentType.OperationsCompartment).Fields)
			{
				if (field is OperationField)
				{
					AddClassOperation(xmiBlock, (OperationField)field);
				}
			}
			foreach (var field in block.GetCompartment(ElementCompartmentType.ConstraintsCompartment).Fields)
			{
				if (field is ConstraintField)
				{
					AddBlockConstraint(xmiBlock, (ConstraintField)field);
				}
			}
			foreach (var modelElement in block.GetAllNestedElements())
			{
				if (modelElement is UmlPort)
				{
					AddPort(xmiBlock, (UmlPort)modelElement);
				}
				else if (modelElement is SysMLFlowPort)
				{
					AddFlowPort(xmiBlock, (SysMLFlowPort)modelElement);
				}
			}
			return xmiBlock;
		}

		/// <summary>
		/// The specification is added only when the constraint has text; otherwise the rule carries
		/// just its name and Id.
		/// </summary>
		private void AddBlockConstraint(PackagedElement xmiBlock, ConstraintField constraint)
		{
			var xmiConstraint = new OwnedRule(xmiBlock.File, xmiBlock);
			xmiConstraint.Name = constraint.Name;
			xmiConstraint.Id = constraint.Uid;
			xmiBlock.OwnedElements.Add(xmiConstraint);
			if (!string.IsNullOrEmpty(constraint.Constraint))
			{
				xmiConstraint.Specification = new Specification(xmiBlock.File, xmiConstraint);
				xmiConstraint.Specification.Body = constraint.Constraint;
			}
		}

		/// <summary>
		/// The generalization is owned by the specific element, and General points at the target's
		/// Uid. AddOwnedRelationships calls this only when the target exists.
		/// </summary>
		private void AddGeneralization(PackagedElement xmiClass, UmlGeneralization umlGeneralization)
		{
			var xmiGeneralization = new Generalization(xmiClass.File, xmiClass);
			xmiGeneralization.Id = umlGeneralization.Uid;
			xmiGeneralization.Name = umlGeneralization.Name;
			xmiGeneralization.XmiType = XmiType.UmlGeneralization;
			xmiGeneralization.General = new Reference(xmiClass.File, umlGeneralization.ToItem.Uid);
			xmiClass.OwnedElements.Add(xmiGeneralization);
		}

		/// <summary>
		/// The signature, its parameter and the parametered element all share one Id: the
		/// parameter's Uid, or the class Id + "_" + name when the Uid is empty. Class "C1" with
		/// parameter "T" gives "C1_T".
		/// </summary>
		private void AddTemplateParameter(PackagedElement xmiClass, UmlTemplateParameter tp)
		{
			var xmiTemplateSignature = new OwnedTemplateSignature(xmiClass.File, xmiClass);
			xmiTemplateSignature.Id = tp.Uid;
			if (string.IsNullOrEmpty(xmiTemplateSignature.Id))
			{
				xmiTemplateSignature.Id = xmiClass.Id + "_" + tp.Name;
			}
			xmiTemplateSignature.Name = tp.Name;
			xmiTemplateSignature.XmiType = XmiType.UmlRedefinableTemplateSignature;
			xmiClass.OwnedElements.Add(xmiTemplateSignature);
			xmiTemplateSignature.Parameter = new Reference(xmiClass.File, xmiTemplateSignature.Id);

			var xmiOwnedParameter = new OwnedParameter(xmiClass.File, xmiTemplateSignature);
			xmiOwnedParameter.Id = xmiTemplateSignature.Id;
			xmiOwnedParameter.XmiType = XmiType.UmlClassifierTemplateParameter;
			xmiTemplateSignature.OwnedParameter = xmiOwnedParameter;
			
			var xmiOwnedParameteredElement = new OwnedParameteredElement(xmiClass.File, xmiOwnedParameter);
			xmiOwnedParameteredElement.Id = xmiTemplateSignature.Id;
			xmiOwnedParameteredElement.XmiType = XmiType.UmlClass;
			xmiOwnedParameteredElement.TemplateParameter = new Reference(xmiClass.File, xmiTemplateSignature.Id);
			xmiOwnedParameteredElement.Name = tp.Name;
			xmiOwnedParameter.OwnedParameteredElement = xmiOwnedParameteredElement;
		}
		
		private void AddClassOperation(PackagedElement xmiClass, OperationField operation)
		{
			var xmiOperation = new OwnedOperation(xmiClass.File, xmiClass);
			xmiOperation.Name = operation.Name;
			xmiOperation.Id = operation.Uid;
			xmiOperation.XmiType = XmiType.UmlOperation;
			xmiOperation.Visibility = GetVisibility(operation.Visibility);
			xmiClass.OwnedElements.Add(xmiOperation);

			foreach (var param in operation.Parameters)
			{
				AddOperationParameter(xmiOperation, param);
			}
			// Every operation gets a return parameter with Id operation Id + "_ret", added after
			// its other parameters.
			AddOperationReturnType(xmiOperation,operation.Type);
		}

		/// <summary>
		/// The return type is resolved through GetType, so it joins the folder's list of data
		/// types.
		/// </summary>
		private void AddOperationReturnType(OwnedOperation xmiOperation, UmlType umlType)
		{
			var returnType = new OwnedParameter(xmiOperation.File, xmiOperation);
			returnType.Id = xmiOperation.Id + "_ret";
			returnType.Name = "return";
			returnType.XmiType = XmiType.UmlParameter;
			returnType.Direction = ParameterDirection.Return;
			returnType.ParameterType = GetType(xmiOperation.File, umlType);
			xmiOperation.OwnedParameters.Add(returnType);
		}

		/// <summary>
		/// Any visibility not listed here gives null.
		/// </summary>
		private Visibility GetVisibility(VisibilityType visibilityType)
		{
			if (visibilityType == VisibilityTypes.Private)
			{
				return Visibility.Private;
			}
			if (visibilityType == VisibilityTypes.Protected)
			{
				return Visibility.Protected;
			}
			if (visibilityType == VisibilityTypes.Public)
			{
				return Visibility.Public;
			}
			if (visibilityType == VisibilityTypes.Package)
			{
				return Visibility.Package;
			}
			return null;
		}

		/// <summary>
		/// A parameter without an id gets operation Id + "_" + name, so parameter "x" of operation
		/// "op1" becomes "op1_x". Its type is resolved through GetType like an attribute's.
		/// </summary>
		private void AddOperationParameter(OwnedOperation xmiOperation, OperationParameter param)
		{
			var xmiParameter = new OwnedParameter(xmiOperation.File, xmiOperation);
			xmiParameter.Id = param.Id;
			if (string.IsNullOrEmpty(xmiParameter.Id))
			{
				xmiParameter.Id = xmiOperation.Id + "_" + param.Name;
			}
			xmiParameter.Name = param.Name;
			xmiParameter.XmiType = XmiType.UmlParameter;
			xmiParameter.Direction = GetXmiDirection(param.Direction);
			xmiParameter.ParameterType = GetType(xmiOperation.File, param.Type);
			xmiOperation.OwnedParameters.Add(xmiParameter);
		}

		/// <summary>
		/// Any direction other than In, Out and Return gives null.
		/// </summary>
		private ParameterDirection GetXmiDirection(ParameterDirectionType umlParameterDirectionType)
		{
			switch (umlParameterDirectionType)
			{
				case ParameterDirectionType.In:
					return ParameterDirection.In;
				case ParameterDirectionType.Out:
					return ParameterDirection.Out;
				case ParameterDirectionType.Return:
					return ParameterDirection.Return;
				default:
					return null;
			}
		}

		private void AddClassAttribute(PackagedElement xmiClass, AttributeField attribute)
		{
			var xmiAttribute = new OwnedAttribute(xmiClass.File, xmiClass);
			xmiAttribute.Name = attribute.Name;
			xmiAttribute.Id = attribute.Uid;
			xmiClass.OwnedElements.Add(xmiAttribute);

			xmiAttribute.Visibility = GetVisibility(attribute.Visibility);
			if (!string.IsNullOrEmpty(attribute.DefaultValue))
			{
				xmiAttribute.DefaultValue = new DefaultValue(xmiAttribute.File) { Value = attribute.DefaultValue };
			}

			// "0..*" gives lower "0" and upper "*", and "1" sets only upper "1". A string with two
			// "..", such as "1..2..3", splits into three parts and sets neither bound.
			if (!string.IsNullOrEmpty(attribute.Multiplicity))
			{
				if (attribute.Multiplicity.Contains(".."))
				{
					string[] vals = attribute.Multiplicity.Split(new[] { ".." }, StringSplitOptions.None);
					if (vals.Length == 2)
					{
						xmiAttribute.LowerValue = new LowerValue(xmiAttribute.File) {Value = vals[0]};
						xmiAttribute.UpperValue = new UpperValue(xmiAttribute.File) {Value = vals[1]};
					}
				}
				else
				{
					xmiAttribute.UpperValue = new UpperValue(xmiAttribute.File) { Value = attribute.Multiplicity };
				}
			}
			// The type is resolved through the shared cache, so it is written once as a data type
			// when AddFolder flushes.
			xmiAttribute.AttributeType = GetType(xmiAttribute.File, attribute.Type);
		}

		private Reference GetType(XmiFile file, UmlType umlType)
		{
			// An attribute hands out its own UmlType each time: the type is found by its id.
			UmlType known = types.Keys.FirstOrDefault(x => x.Id == umlType.Id) ?? umlType;
			// The first UmlType seen for an id becomes the key. Later types with the same id get
			// that key's Reference back, so only one data type is written for each id.
			if (!types.ContainsKey(known))
			{
				var type = new Reference(file, umlType.Id);
				types.Add(known, type);
			}
			return types[known];
		}
	}
}
