namespace ElleRen.Core.CommandProcessing.Actions.Format
{
  /// <summary>
  /// Puts the selected text of a documentation template into a loop: a marked "ForEach:" start
  /// element naming the collection (such as "Project.Elements") before it and a marked "EndFor"
  /// after it, so that generation writes the text once for each item.
  /// </summary>
  public class InsertTemplateLoopAction : ApplicationAction
  {
    public string Collection { get; set; }

    public InsertTemplateLoopAction(CommandContext context, string collection)
      : base(context)
    {
      Collection = collection;
    }

    protected override void PerformAction()
    {
      InsertCommand(Context, Collection);
    }

    /// <summary>
    /// The collection is given without the "ForEach:" prefix, which the start element adds.
    /// </summary>
    public static void InsertCommand(CommandContext context, string collection)
    {
      if (!string.IsNullOrWhiteSpace(collection))
        InsertTemplateConditionalAction.InsertBlock(context, "ForEach:" + collection.Trim(), "EndFor");
    }
  }
}
