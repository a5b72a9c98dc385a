/*
 * Enumerates z-order changes: all the way to front or back, or one step forward or back.
 */
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands.Mementos;
using ElleRen.Projecting;
using System;

namespace ElleRen.Commands {
    /// <summary>
    /// Order Type
    /// </summary>
    public enum OrderType {
        BringToFront = 0,
        BringToBack,
        ForwardOne,
        BackOne,
    }
}
