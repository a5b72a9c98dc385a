using ElleRen.Core.Diagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting.Items;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;
