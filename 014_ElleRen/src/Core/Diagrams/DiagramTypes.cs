using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.MetaModel;
using ElleRen.Svg;

namespace ElleRen.Core.Diagrams;

/// <summary>
/// Each diagram class with its display name (from the meta model's diagram types) and its icon
/// (the DiagramIcons field of the class's name, else the generic diagram icon).
/// </summary>
public static class DiagramTypes
{
    public static Dictionary<Type, string> DiagramNames =>
        MetaModel.MetaModel.Instance.DiagramTypes.Values.ToDictionary(x => x.Type, x => x.Name);

    public static Dictionary<Type, AnyImage> Icons =>
        AllTypes.GetDiagramTypes().Keys.ToDictionary(t => t, t => typeof(DiagramIcons).GetField(t.Name)?.GetValue(null) as AnyImage ?? DiagramIcons.Diagram);
}
