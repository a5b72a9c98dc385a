/*
 * Five serializable data field kinds; DataSendPoint comes first, so it is value zero, which any
 * unset field of this type holds.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Typing;
using System.Xml.Serialization;
using System.Xml.Schema;
using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting.Items;

namespace ElleRen.Core.DiagramItems.Autosar
{
    [Serializable()]
    public enum AsDataFieldType
    {
        DataSendPoint,
        DataReceivePoint,
        DataWriteAccess,
        DataReadAccess,
        DataElement
    }
}
