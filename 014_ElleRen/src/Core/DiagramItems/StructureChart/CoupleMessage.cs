using System;

namespace ElleRen.Core.DiagramItems.StructureChart
{
    /// <summary>
    /// A message (a data item or control flag) that a couple carries between two modules.
    /// </summary>
    [Serializable]
    public class CoupleMessage
    {
        public CoupleMessage(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
