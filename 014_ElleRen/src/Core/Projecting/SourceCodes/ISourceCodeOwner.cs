/*
 * Project item that owns source code sets keyed by string. It reads and writes code by language
 * and section, and lists its sections.
 */
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting.SourceCodes;

public interface ISourceCodeOwner : IIdentifiableProjectItem, ISynchronizable, IChangeNotifiable, IChangeTrackable
{
    NotifyingDictionary<string, SourceCodeSet> SourceCodeSets { get; }

    IList<SourceCodeSection> GetSourceCodeSections();
    string GetSourceCode(string language, string section);
    /// <summary>
    /// Writes the code for the same language and section pair that GetSourceCode reads.
    /// </summary>
    void SetSourceCode(string language, string section, string newSourceCode);
}
