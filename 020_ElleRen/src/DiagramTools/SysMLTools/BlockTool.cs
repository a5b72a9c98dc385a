/*
 * Places SysML blocks. CreateNewEntity builds a SysMLBlock whose default name is requested with
 * the tool's stereotype, copies the composite-structure flag onto it, and adds the stereotype to
 * the concrete item when one is set. The constructors choose the stereotype and the flag.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.SysMLTools
{
    public class BlockTool : EntityTool
    {
        /// <summary>
        /// Defaults to true; only the three-argument constructor or the property can turn it off.
        /// </summary>
        private bool allowCompositeStructure = true;

        public bool AllowCompositeStructure
        {
            get { return allowCompositeStructure; }
            set { allowCompositeStructure = value; }
        }

        public BlockTool(SimDiagramControl control)
            : base(control)
        {
        }

        /// <summary>
        /// The stereotype is stored without changing the composite-structure default.
        /// </summary>
        public BlockTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }

        public BlockTool(SimDiagramControl control, string stereotype, bool allowCompositeStructure)
            : base(control)
        {
            this.stereotype = stereotype;
            this.allowCompositeStructure = allowCompositeStructure;
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The stereotype is passed to GetDefaultName together with the type, and
            // AllowCompositeStructure is set before GetConcreteItem is called.
            ConcreteEntity entity = (ConcreteEntity)new SysMLBlock(this.Control.Project, this.Control.Project.GetDefaultName(typeof(SysMLBlock), stereotype)) {AllowCompositeStructure = allowCompositeStructure}.GetConcreteItem();
            // A null or empty stereotype is skipped, so no blank stereotype entry is added.
            if (!string.IsNullOrEmpty(this.stereotype))
            {
                entity.Stereotypes.Add(Stereotype);
            }
            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLBlock);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLBlock);
        }
    }
}
