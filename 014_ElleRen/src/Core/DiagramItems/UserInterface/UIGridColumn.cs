using System;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    /// <summary>A column of a UI mock-up grid, shown by its name.</summary>
    [Serializable]
    public class UIGridColumn
    {
        public UIGridColumn(string name)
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
