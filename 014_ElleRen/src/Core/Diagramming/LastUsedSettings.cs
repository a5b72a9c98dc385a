using ElleRen.Types;

namespace ElleRen.Core.Diagramming
{
    /// <summary>
    /// The visibilities chosen last while editing, for the editors and commands that offer the
    /// last used one as the default (VisibilityType.LastUsed); null before any has been chosen.
    /// </summary>
    public static class LastUsedSettings
    {
        public static VisibilityType LastUsedAttributeVisibility { get; set; }

        public static VisibilityType LastUsedOperationVisibility { get; set; }

        public static VisibilityType LastUsedRoleVisibility { get; set; }
    }
}
