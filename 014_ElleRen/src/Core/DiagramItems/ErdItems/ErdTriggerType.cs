/*
 * Declares the serializable ERD trigger timing, Before as 0 and After as 1, placed in the Erd
 * namespace.
 */
using ElleRen.Core.CloningObjects;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Helpers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Styling.Marshalling;
using ElleRen.Core.Synchronization;
using System;

namespace ElleRen.Core.DiagramItems.Erd
{
    [Serializable]
    public enum ErdTriggerType { Before = 0, After }
}
