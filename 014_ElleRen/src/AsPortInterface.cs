using System.Xml.Serialization;
using System.Xml.Schema;
using ElleRen.Core.Typing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramRendering;
