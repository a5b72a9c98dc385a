/*
 * Models a state usage that can name an entry, a do and an exit action besides what the action
 * usage base holds. The three actions share one guarded setter and a fixed entry, do, exit order
 * that both the compartment fields and the textual definition follow. They are saved as uids in a
 * "state" child element, but a load keeps only those uids. BindToEntities must run after the whole
 * project is read to turn the uids into actions.
 */
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 state usage, with the actions it performs on entry, while in the
/// state and on exit; each is shown in a compartment of its own.
/// </summary>
public class SysMLStateUsage : SysMLActionUsage<ConcreteSysMLStateUsage>, ISysMLElementWithActions
{
    /// <summary>
    /// Each may be null, meaning the state has no such action; null actions are skipped in the
    /// fields, the text and the file.
    /// </summary>
    private ISysMLUsage entryAction, doAction, exitAction;
    // uids read from the file, resolved in BindToEntities once the whole project is read
    private string entryRef, doRef, exitRef;

    public override string TypeName => "sysml2-state";

    public SysMLStateUsage()
    {
    }

    public SysMLStateUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLStateUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public ISysMLUsage EntryAction { get => entryAction; set => SetAction(ref entryAction, value); }

    public ISysMLUsage DoAction { get => doAction; set => SetAction(ref doAction, value); }

    public ISysMLUsage ExitAction { get => exitAction; set => SetAction(ref exitAction, value); }

    private void SetAction(ref ISysMLUsage action, ISysMLUsage value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
    {
        // A locked element or an unchanged value leaves the action, the changed mark and property
        // events untouched.
        if (action != value && !IsLocked())
        {
            MarkAsChanged();
            action = value;
            // CallerMemberName makes propertyName the calling property's name, e.g. "DoAction"
            // when DoAction is set.
            OnPropertyChanged(value, propertyName);
        }
    }

    public override ConcreteSysMLStateUsage CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLStateUsage(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "state";
    }

    /// <summary>
    /// A field for each action the state has, in its compartment: entry, do, exit.
    /// </summary>
    public override IList<SysMLField> GetFixedSysMLFields()
    {
        var fields = base.GetFixedSysMLFields().ToList();
        foreach (var (action, kind) in Actions())
        {
            if (action != null)
                fields.Add(new SysMLStateActionField(action) { Kind = kind });
        }
        return fields;
    }

    private (ISysMLUsage, SysMLCompartmentKind)[] Actions() =>
        [(entryAction, SysMLCompartmentKind.EntryAction), (doAction, SysMLCompartmentKind.DoAction), (exitAction, SysMLCompartmentKind.ExitAction)];

    /// <summary>
    /// "state S { entry A; do B; exit C; ... }", the actions before the elements it owns.
    /// </summary>
    public override string GetSysMLDefinitionText(int level = 0)
    {
        var indent = new string(' ', level * 4);
        var inner = new List<string>();
        foreach (var (action, kind) in Actions())
        {
            // The keyword comes from the kind's name: "EntryAction" loses "Action" and is
            // lower-cased to "entry", so at level 0 an action named A gives four spaces then
            // "entry A;".
            if (action != null)
                inner.Add(new string(' ', (level + 1) * 4) + kind.ToString().Replace("Action", "").ToLowerInvariant() + " " + action.Name + ";" + Environment.NewLine);
        }
        inner.AddRange(OwnedItems.OfType<ISysMLElement>().Select(x => x.GetSysMLDefinitionText(level + 1)));
        var text = indent + GetSysMLElementTextDefinitionName() + " " + Name;
        // With no actions and no owned SysML elements the result is e.g. "state S;"; otherwise the
        // inner lines sit in braces, the closing one at the state's own indent.
        return inner.Count == 0 ? text + ";" + Environment.NewLine : text + " {" + Environment.NewLine + string.Concat(inner) + indent + "}" + Environment.NewLine;
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        // The element is written even when all three actions are null, then with no attributes.
        xw.WriteStartElement("state");
        if (entryAction != null)
            xw.WriteAttributeString("entry", entryAction.Uid);
        if (doAction != null)
            xw.WriteAttributeString("do", doAction.Uid);
        if (exitAction != null)
            xw.WriteAttributeString("exit", exitAction.Uid);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        var state = elem?.Element("state");
        entryRef = XmlUtils.GetValue(state?.Attribute("entry"));
        doRef = XmlUtils.GetValue(state?.Attribute("do"));
        exitRef = XmlUtils.GetValue(state?.Attribute("exit"));
    }

    public override bool BindToEntities(Project project)
    {
        var bound = base.BindToEntities(project);
        // Find updates the outer bound and, on success, clears the stored uid through ref, so a
        // later call does not look it up again.
        ISysMLUsage Find(ref string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            var found = project.FindModelElementInAllRepositories(id) as ISysMLUsage;
            if (found is null)
                bound = false;
            else
                id = null;
            return found;
        }
        // ??= looks up only an action that is still null, so one set before binding, or found by
        // an earlier call, is kept.
        entryAction ??= Find(ref entryRef);
        doAction ??= Find(ref doRef);
        exitAction ??= Find(ref exitRef);
        // False while the base binding failed or any stored uid found no usage; a uid naming an
        // element that is not a usage counts as not found.
        return bound;
    }
}
