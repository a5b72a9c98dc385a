/*
 * Flags cycles formed by SysMLVerify relationships, taking each relationship's FromItem as the
 * edge source and its ToItem as the target. Cycle detection and issue building are inherited; this
 * rule supplies its identifier, texts, Warning severity and base score.
 */
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

public class CircularRequirementVerificationHealthRule : CircularTypedRelationshipHealthRuleBase<SysMLVerify>
{
    public override string Id => "SIM.MODEL.CIRCULAR_REQUIREMENT_VERIFICATION";

    public override string Name => "Circular requirement verifications";

    protected override string IssueTitle => "Circular requirement verification";

    protected override string IssueDescriptionPrefix =>
        "A circular requirement verification chain was detected.";

    protected override string Recommendation =>
        "Review verify relationships. Verification relationships should not create cycles between requirements and verification elements.";

    protected override ModelHealthSeverity Severity => ModelHealthSeverity.Warning;

    /// <summary>
    /// A verify relationship that points back to its own element scores 3 instead of 5.
    /// </summary>
    protected override int ScoreImpact => 5;

    protected override IModelElement GetFrom(SysMLVerify relationship)
    {
        return relationship.FromItem;
    }

    protected override IModelElement GetTo(SysMLVerify relationship)
    {
        return relationship.ToItem;
    }
}
