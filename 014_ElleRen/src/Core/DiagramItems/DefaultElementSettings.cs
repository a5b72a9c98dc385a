using ElleRen.Core.Layouts.Sizing;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems;

/// <summary>
/// The defaults that new elements and fields take: the visibility of elements, attributes,
/// operations and roles (unset, the last used one), whether ERD entities show nullability, and
/// how elements size themselves. The program loads them from its settings (AppCore).
/// </summary>
public class DefaultElementSettings
{
    public static DefaultElementSettings GlobalDefault { get; } = new DefaultElementSettings();

    public VisibilityType DefaultElementVisibility { get; set; }

    public VisibilityType DefaultAttributeVisibility { get; set; }

    public VisibilityType DefaultOperationVisibility { get; set; }

    public VisibilityType DefaultRoleVisibility { get; set; }

    public bool DefaultShowNullability { get; set; }

    public AutoSizeType AutoSizeType { get; set; }

    public bool AutoSizePreserveWidthIfPossible { get; set; }
}
