/*
 * Access levels from private to public, in an enum marked Obsolete.
 */
using System;
using ElleRen.Core.Projecting.Aliases;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Types;
using ElleRen.Synchro.Localization;

namespace ElleRen.Core.Projecting;

[Obsolete]
public enum VisibilityModifier
{
    /// <summary>
    /// Private is zero, the default of an unset value.
    /// </summary>
    Private = 0,
    Protected,
    Package,
    Public
}
