namespace ElleRen.AppTutorial
{
	/// <summary>
	/// Works with the <see cref="TutorialTargetContextCatalog"/> to provide context-sensitive targets.
	/// Usually the target is a tree navigator but can be anything really.
	/// </summary>
	public interface ITutorialTargetContext
	{
		/// <summary>
		/// Returns a nested context for the given name, so targets can be resolved level by level.
		/// </summary>
		ITutorialTargetContext GetTutorialTargetContext(string name);

		ITutorialTarget GetTutorialTarget(string name);
	}
}
