/*
 * Ribbon item types numbered from one: action, separator and wrap.
 */
using System;

namespace ElleRen.RibbonDefinition
{
    public enum RibbonItemType {Action=1, Separator=2, Wrap=3}
}
