/*
 * Predicate delegate that maps an IIdentifiableProjectItem to a bool, used to filter project
 * items.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.ProjectTreeCreation;

public delegate bool ProjectItemFilter(IIdentifiableProjectItem element);
