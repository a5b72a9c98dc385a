/*
 * Declares feature-model relationship kinds: mandatory, optional, alternative and or.
 */
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.FeatureModel
{
    public enum FMRelationshipType { Mandatory = 0, Optional, Alternative, Or}
}
