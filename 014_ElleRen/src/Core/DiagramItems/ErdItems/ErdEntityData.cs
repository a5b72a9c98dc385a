using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.Erd
{
    /// <summary>
    /// The sample data rows of an ERD entity; each row holds one value per attribute of the owner.
    /// </summary>
    [Serializable]
    public class ErdEntityData
    {
        private readonly List<ErdEntityDataRow> rows = new List<ErdEntityDataRow>();

        public ErdEntityData(IErdEntity owner)
        {
            this.Owner = owner;
        }

        public IErdEntity Owner { get; }

        public List<ErdEntityDataRow> Rows
        {
            get { return this.rows; }
        }

        public void MarkAsChanged()
        {
            this.Owner.MarkAsChanged();
        }
    }
}
