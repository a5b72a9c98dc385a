/*
 * Lists which dimensions a make-same-size operation equalizes.
 */
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands.Mementos;
using ElleRen.Projecting;

namespace ElleRen.Commands {
    public enum MakeSameType {
        Width = 0,
        Height,
        Both
    }
}
