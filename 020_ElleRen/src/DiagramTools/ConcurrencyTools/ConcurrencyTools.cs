/*
 * Nine entity tools, one for each concurrency element: hardware boundary, pool, event flag,
 * mailbox, mutex, queue, semaphore, task and timer. Each CreateNewEntity builds the model element
 * with the project's default name for that type and takes its concrete item with empty bounds. It
 * adds the tool's Stereotype when the stereotype field is non-empty. GetElementType and
 * GetConcreteElementType return the model type and the concrete type that go with that element.
 */
using ElleRen.Core.DiagramItems.Concurrency;
using ElleRen.Core.DiagramItems.States;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Properties;
using System;
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.DiagramTools.ConcurrencyTools {
    /// <summary>
    /// Tool for hardware boundaries; it supplies only the entity and its types to EntityTool.
    /// </summary>
    public class HardwareBoundaryTool : EntityTool {
        public HardwareBoundaryTool(SimDiagramControl control)
            : base(control) {
        }

        public override Core.DiagramItems.Concrete.ConcreteEntity CreateNewEntity() {
            // The default name is looked up by the model type with null as the second argument.
            // The concrete item starts at RectangleF.Empty, so this method gives it no position or
            // size.
            ConcreteEntity item = new ConcurrencyHardwareBoundary(Control.Project, Control.Project.GetDefaultName(typeof(ConcurrencyHardwareBoundary), null)).GetConcreteItem(RectangleF.Empty);
            // A null or empty stereotype field leaves Stereotypes unchanged; otherwise exactly one
            // entry is added to each new entity.
            if (!string.IsNullOrEmpty(stereotype)) {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteConcurrencyHardwareBoundary);
        }

        public override Type GetElementType() {
            return typeof(ConcurrencyHardwareBoundary);
        }
    }

    /// <summary>
    /// Tool for pools, built the same way as the hardware boundary tool.
    /// </summary>
    public class PoolTool : EntityTool {
        public PoolTool(SimDiagramControl control)
            : base(control) {
        }

        public override Core.DiagramItems.Concrete.ConcreteEntity CreateNewEntity() {
            // The default name is requested for ConcurrencyPool, so pools are numbered or named
            // separately from the other concurrency types.
            ConcreteEntity item = new ConcurrencyPool(Control.Project, Control.Project.GetDefaultName(typeof(ConcurrencyPool), null)).GetConcreteItem(RectangleF.Empty);
            if (!string.IsNullOrEmpty(stereotype)) {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }

        /// <summary>
        /// Reports the concrete pool type, paired with ConcurrencyPool from GetElementType.
        /// </summary>
        public override Type GetConcreteElementType() {
            return typeof(ConcreteConcurrencyPool);
        }

        public override Type GetElementType() {
            return typeof(ConcurrencyPool);
        }
    }

    /// <summary>
    /// Tool for event flags.
    /// </summary>
    public class EventFlagTool : EntityTool {
        public EventFlagTool(SimDiagramControl control)
            : base(control) {
        }

        public override Core.DiagramItems.Concrete.ConcreteEntity CreateNewEntity() {
            // Creates a ConcurrencyEventFlag with its default name and returns its concrete item
            // with empty bounds.
            ConcreteEntity item = new ConcurrencyEventFlag(Control.Project, Control.Project.GetDefaultName(typeof(ConcurrencyEventFlag), null)).GetConcreteItem(RectangleF.Empty);
            if (!string.IsNullOrEmpty(stereotype)) {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteConcurrencyEventFlag);
        }

        public override Type GetElementType() {
            return typeof(ConcurrencyEventFlag);
        }
    }

    /// <summary>
    /// Tool for mailboxes.
    /// </summary>
    public class MailBoxTool : EntityTool {
        public MailBoxTool(SimDiagramControl control)
            : base(control) {
        }

        public override Core.DiagramItems.Concrete.ConcreteEntity CreateNewEntity() {
            // The model element is created only to obtain its concrete item, which is the value
            // returned to EntityTool.
            ConcreteEntity item = new ConcurrencyMailBox(Control.Project, Control.Project.GetDefaultName(typeof(ConcurrencyMailBox), null)).GetConcreteItem(RectangleF.Empty);
            if (!string.IsNullOrEmpty(stereotype)) {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteConcurrencyMailBox);
        }

        public override Type GetElementType() {
            return typeof(ConcurrencyMailBox);
        }
    }

    /// <summary>
    /// Tool for mutexes.
    /// </summary>
    public class MutexTool : EntityTool {
        public MutexTool(SimDiagramControl control)
            : base(control) {
        }

        public override Core.DiagramItems.Concrete.ConcreteEntity CreateNewEntity() {
            // A mutex is created with empty bounds and gets the stereotype only if the stereotype
            // field holds text.
            ConcreteEntity item = new ConcurrencyMutex(Control.Project, Control.Project.GetDefaultName(typeof(ConcurrencyMutex), null)).GetConcreteItem(RectangleF.Empty);
            if (!string.IsNullOrEmpty(stereotype)) {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteConcurrencyMutex);
        }

        public override Type GetElementType() {
            return typeof(ConcurrencyMutex);
        }
    }

    /// <summary>
    /// Tool for queues.
    /// </summary>
    public class QueueTool : EntityTool {
        public QueueTool(SimDiagramControl control)
            : base(control) {
        }

        public override Core.DiagramItems.Concrete.ConcreteEntity CreateNewEntity() {
            // The queue's name comes from the project default for ConcurrencyQueue.
            ConcreteEntity item = new ConcurrencyQueue(Control.Project, Control.Project.GetDefaultName(typeof(ConcurrencyQueue), null)).GetConcreteItem(RectangleF.Empty);
            if (!string.IsNullOrEmpty(stereotype)) {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteConcurrencyQueue);
        }

        public override Type GetElementType() {
            return typeof(ConcurrencyQueue);
        }
    }

    /// <summary>
    /// Tool for semaphores.
    /// </summary>
    public class SemaphoreTool : EntityTool {
        public SemaphoreTool(SimDiagramControl control)
            : base(control) {
        }

        public override Core.DiagramItems.Concrete.ConcreteEntity CreateNewEntity() {
            // A ConcurrencySemaphore is created and returned as a ConcreteEntity with empty
            // bounds.
            ConcreteEntity item = new ConcurrencySemaphore(Control.Project, Control.Project.GetDefaultName(typeof(ConcurrencySemaphore), null)).GetConcreteItem(RectangleF.Empty);
            if (!string.IsNullOrEmpty(stereotype)) {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteConcurrencySemaphore);
        }

        public override Type GetElementType() {
            return typeof(ConcurrencySemaphore);
        }
    }

    /// <summary>
    /// Tool for tasks.
    /// </summary>
    public class TaskTool : EntityTool {
        public TaskTool(SimDiagramControl control)
            : base(control) {
        }

        public override Core.DiagramItems.Concrete.ConcreteEntity CreateNewEntity() {
            // The task's default name is taken for ConcurrencyTask, and the stereotype rule is the
            // same as in the other tools.
            ConcreteEntity item = new ConcurrencyTask(Control.Project, Control.Project.GetDefaultName(typeof(ConcurrencyTask), null)).GetConcreteItem(RectangleF.Empty);
            if (!string.IsNullOrEmpty(stereotype)) {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteConcurrencyTask);
        }

        public override Type GetElementType() {
            return typeof(ConcurrencyTask);
        }
    }

    /// <summary>
    /// Tool for timers, the last of the nine concurrency entity tools.
    /// </summary>
    public class TimerTool : EntityTool {
        public TimerTool(SimDiagramControl control)
            : base(control) {
        }

        public override Core.DiagramItems.Concrete.ConcreteEntity CreateNewEntity() {
            // A ConcurrencyTimer is created with its default name; its concrete item has empty
            // bounds.
            ConcreteEntity item = new ConcurrencyTimer(Control.Project, Control.Project.GetDefaultName(typeof(ConcurrencyTimer), null)).GetConcreteItem(RectangleF.Empty);
            if (!string.IsNullOrEmpty(stereotype)) {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteConcurrencyTimer);
        }

        public override Type GetElementType() {
            return typeof(ConcurrencyTimer);
        }
    }
}
