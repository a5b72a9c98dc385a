/*
 * Declares undo memento contracts: an originator hands out a Memento for a given Command and
 * restores from a single memento or from a group whose mementos are keyed by originator.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Commands.Mementos {
    /// <summary>
    /// Multi Memento Originator Interface
    /// </summary>
    public interface IMultiMementoOriginator {
        // Methods
        Memento GetMementoFor( Command command );
        void SetMemento( Memento memento );
        void SetMemento( IGroupMemento memento );
    }

    public interface IGroupMemento {
        // Properties
        Dictionary<IMultiMementoOriginator, Memento> UntypedMementos { get; }
    }

    public enum SpecialPosition {
        /// <summary>
        /// Numbering starts at 1, so a default value of 0 names no member.
        /// </summary>
        StartMultiplicity = 1,
        EndMultiplicity,
        StartRole,
        EndRole,
        Name
    }

    public enum ValueType {
        Documentation = 1
    }
}
