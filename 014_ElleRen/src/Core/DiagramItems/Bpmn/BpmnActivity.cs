using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Bpmn;
