using System;
using ElleRen.Utils;
using ElleRen.Visualisation;
using ElleRen.Projecting;
using ElleRen.Projecting.Logging;

namespace ElleRen.DiagramItems.UserInterface {
    /// <summary>
    /// Container UI Object Type
    /// </summary>
    public enum ContainerUIObjectType {
        /// <summary>
        /// Starts at 1, so zero is not a container type.
        /// </summary>
        Window = 1,
        Panel,
        GroupBox
    }

    /// <summary>
    /// Simple UI Object Type
    /// </summary>
    public enum SimpleUIObjectType {
        /// <summary>
        /// Starts at 1, so zero is not a simple control type; radio button is 4.
        /// </summary>
        Button = 1,
        TextBox,
        ComboBox,
        RadioButton,
        CheckBox,
        Label
    }
}
