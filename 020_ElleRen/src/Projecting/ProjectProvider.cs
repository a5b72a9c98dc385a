/*
 * Declares project-wide enumerations and a common item contract: levels of the project tree,
 * tagged value kinds, shadow styles, member visibility, and a uid-and-name contract for project
 * items. ProjectItemType, TaggedValueType and IProjectItem have no access modifier, so they are
 * internal to the assembly.
 */
using System;
using ElleRen.Commands;
using ElleRen.Settings;
using ElleRen.Utils.Actions;
using ElleRen.Utils;
using ElleRen.ExportPlugins;
using ElleRen.Visualisation;
using ElleRen.Projecting.Settings;
using ElleRen.Clipboard;
using System.Windows.Forms;
using ElleRen.ProgrammingTools;
using ElleRen.Projecting.Logging;
using ElleRen.Projecting.Settings.ItemSettings;
using ElleRen.Projecting.Meta;

namespace ElleRen.Projecting {
    /// <summary>
    /// Project Item Types
    /// </summary>
    enum ProjectItemType {
        /// <summary>
        /// The explicit values 0 to 3 run down the tree from the project to the element.
        /// </summary>
        Project = 0,
        Model = 1,
        Diagram = 2,
        Element = 3
    }

    /// <summary>
    /// Tagged Value Types
    /// </summary>
    enum TaggedValueType {
        /// <summary>
        /// Tagged value kinds start at 1, so 0 names no kind.
        /// </summary>
        TextValue = 1,
        MultiLineText = 2,
        ModelElement = 3
    }

    /// <summary>
    /// Shadow Type
    /// </summary>
    public enum ShadowType {
        Flat = 0,
        Smooth
    }

    /// <summary>
    /// Visibility Modifier
    /// </summary>
    public enum VisibilityModifier {
        Private = 0,
        Protected,
        Package,
        Public
    }

    /// <summary>
    /// IProjectItem
    /// </summary>
    interface IProjectItem {
        // Properties
        string Uid {
            // Uid has only a getter, while Name can be set.
            get;
        }
        string Name {
            get;
            set;
        }
    }
}
