namespace ElleRen.Core.Diagramming.Tools.Settings;

/// <summary>
/// The setting of a handwriting tool button: the width of the pen it draws with.
/// </summary>
public class HandwritingToolSetting : ToolSetting
{
    private int penWidth;

    public int PenWidth
    {
        get { return penWidth; }
        set
        {
            penWidth = value;
            OnSettingChanged(new SettingEventArgs(typeof(HandwritingToolSetting), "PenWidth", value));
        }
    }
}
