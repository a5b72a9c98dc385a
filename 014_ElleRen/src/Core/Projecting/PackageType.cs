/*
 * Numbers three package kinds, from Model as 1 through Package as 3.
 */
using System.Windows.Forms;
using ElleRen;
using ElleRen.Visualisation;

namespace ElleRen.Core.Projecting
{
    public enum PackageType
    {
        Model = 1,
        View = 2,
        Package = 3
    }
}
