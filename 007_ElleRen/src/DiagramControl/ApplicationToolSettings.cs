/*
 * Exposes the application's stored user settings to diagram tools through the ICommonToolSettings
 * interface. Each property reads and writes Settings.Default directly and holds no state of its
 * own. As a result, a value set here is visible at once through Settings.Default, and changes made
 * there show up here too.
 */
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramRendering;
using ElleRen.Properties;

namespace ElleRen.DiagramControl;

public class ApplicationToolSettings : ICommonToolSettings
{
    /// <summary>
    /// Created once when the type is first used; since every property forwards to Settings.Default,
    /// any other instance would read and write the same values.
    /// </summary>
    private static readonly ApplicationToolSettings _default = new();
    public static ApplicationToolSettings Default
    {
        get { return _default; }
    }

    public AddingToContainerType AddingToContainerType
    {
        get { return Settings.Default.AddingToContainer; }
        set { Settings.Default.AddingToContainer = value; }
    }

    public bool PutStrokesToSeparateLayer
    {
        get { return Settings.Default.PutStrokesToSeparateLayer; }
        set { Settings.Default.PutStrokesToSeparateLayer = value; }
    }

    public ElementProjectVisibility DefaultElementProjectVisibility
    {
        get { return Settings.Default.DefaultElementProjectVisibility; }
        set { Settings.Default.DefaultElementProjectVisibility = value; }
    }

    public LineStyle DefaultLineStyle
    {
        get { return Settings.Default.DefaultLineStyle; }
        set { Settings.Default.DefaultLineStyle = value; }
    }

    public AutoPathType ConnectorsAutoPath
    {
        get { return Settings.Default.ConnectorsAutoPath; }
        set { Settings.Default.ConnectorsAutoPath = value; }
    }

    /// <summary>
    /// The string is passed through as is, with no check of its content.
    /// </summary>
    public string DefaultRoleVisibility
    {
        get { return Settings.Default.DefaultRoleVisibility; }
        set { Settings.Default.DefaultRoleVisibility = value; }
    }

    public string DefaultUseCaseNumbering
    {
        get { return Settings.Default.DefaultUseCaseNumbering; }
        set { Settings.Default.DefaultUseCaseNumbering = value; }
    }

    /// <summary>
    /// Forwards to a setting with a different name, ElementWholeAreaMovingThreshold; any int is
    /// stored unchanged, because no range is enforced here.
    /// </summary>
    public int MoveThreshold
    {
        get { return Settings.Default.ElementWholeAreaMovingThreshold; }
        set { Settings.Default.ElementWholeAreaMovingThreshold = value; }
    }

    /// <summary>
    /// Maps to ElementWholeAreaMovingEnabled, so both names must stay paired when either is
    /// renamed.
    /// </summary>
    public bool MovingFromInsideAreaEnabled
    {
        get { return Settings.Default.ElementWholeAreaMovingEnabled; }
        set { Settings.Default.ElementWholeAreaMovingEnabled = value; }
    }

    public bool PreferSelectionOverMoveInsideContainers
    {
        get { return Settings.Default.PreferSelectionOverMoveInsideContainers; }
        set { Settings.Default.PreferSelectionOverMoveInsideContainers = value; }
    }

    /// <summary>
    /// Despite the name, this holds a RelationshipRenderingOrder enum value, not a bool.
    /// </summary>
    public RelationshipRenderingOrder RelationsAlwaysOnTop
    {
        get { return Settings.Default.RelationshipRenderingOrder; }
        set { Settings.Default.RelationshipRenderingOrder = value; }
    }

    /// <summary>
    /// The qualified Properties.Settings resolves to the same ElleRen.Properties settings object
    /// that the other properties use.
    /// </summary>
    public bool SkipConnectorsInNavigation
    {
        get => Properties.Settings.Default.SkipConnectorsInNavigation;
        set => Properties.Settings.Default.SkipConnectorsInNavigation = value;
    }
}
