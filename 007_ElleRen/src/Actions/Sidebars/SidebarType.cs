/*
 * Defines a fixed set of named sidebar identifiers as static instances of a class with a private
 * constructor, so no other code can create instances. Each instance takes its name from its field
 * through nameof and adds itself to a static list when it is constructed. An implicit conversion
 * to string lets an instance be passed wherever a sidebar name string is expected, such as the
 * constructor of ShowSidebarAction.
 */
using System.Collections.Generic;

namespace ElleRen.Actions.Sidebars
{
    public class SidebarType
    {
        /// <summary>
        /// This list must stay declared above the instance fields. Static initializers run in text
        /// order, and a constructor that ran before the list existed would throw
        /// NullReferenceException at types.Add.
        /// </summary>
        private static List<SidebarType> types = new List<SidebarType>();


        /// <summary>
        /// nameof ties each name to its field, so renaming a field also changes the string the
        /// instance converts to.
        /// </summary>
        public static SidebarType Style = new SidebarType(nameof(Style));
        public static SidebarType Styles = new SidebarType(nameof(Styles));
        public static SidebarType Layers = new SidebarType(nameof(Layers));
        public static SidebarType ToDo = new SidebarType(nameof(ToDo));
        public static SidebarType ChangeTracking = new SidebarType(nameof(ChangeTracking));
        public static SidebarType Graphics = new SidebarType(nameof(Graphics));
        public static SidebarType Project = new SidebarType(nameof(Project));
        public static SidebarType Navigation = new SidebarType(nameof(Navigation));
        public static SidebarType Cooperation = new SidebarType(nameof(Cooperation));
        public static SidebarType Database = new SidebarType(nameof(Database));
        public static SidebarType DesignPatterns = new SidebarType(nameof(DesignPatterns));
        public static SidebarType Documentation = new SidebarType(nameof(Documentation));
        public static SidebarType FastEditor = new SidebarType(nameof(FastEditor));
        public static SidebarType FieldPatterns = new SidebarType(nameof(FieldPatterns));
        public static SidebarType Generation = new SidebarType(nameof(Generation));
        public static SidebarType Preview = new SidebarType(nameof(Preview));
        public static SidebarType Properties = new SidebarType(nameof(Properties));

        public static SidebarType Parser = new SidebarType(nameof(Parser));
        public static SidebarType SmartDesigner = new SidebarType(nameof(SmartDesigner));
        public static SidebarType PresentationAnimation = new SidebarType(nameof(PresentationAnimation));
        public static SidebarType Persons = new SidebarType(nameof(Persons));
        public static SidebarType Symbols = new SidebarType(nameof(Symbols));
        public static SidebarType Git = new SidebarType(nameof(Git));
        public static SidebarType DataSources = new SidebarType(nameof(DataSources));
        public static SidebarType Simulation = new SidebarType(nameof(Simulation));
        public static SidebarType SimulationVariables = new SidebarType(nameof(SimulationVariables));
        public static SidebarType ModelHealth = new SidebarType(nameof(ModelHealth));
        public static SidebarType DiagramReadability = new SidebarType(nameof(DiagramReadability));


        public string Name
        {
            get
            {

                return name;
            }
        }

        string name;

        SidebarType(string name)
        {
            this.name = name;
            types.Add(this);
        }


        /// <summary>
        /// A null SidebarType converts to a null string rather than throwing.
        /// </summary>
        public static implicit operator string(SidebarType value)
        {
            return value?.name;
        }

    }
}
