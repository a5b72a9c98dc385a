/*
 * Reads PlantUML-style diagram text and turns it into a list of boxes and a list of relationships
 * between them. Parsing happens in two stages, and Parse must run before BuildBlocks. First, Parse
 * applies regular expressions loaded from resources and builds a tree of ParsedGroup objects, one
 * group per match. The bodies of class-like elements are parsed again with their own pattern.
 * Second, BuildBlocks walks that tree in order and dispatches each group to an Add method by the
 * names of its captured groups. In activity diagrams, activeItem, previousActiveItem, pending
 * label and a stack of open blocks carry state from one statement to the next, so statement order
 * decides which boxes get connected.
 */
using GarreTix.Common.Utils;
using ElleRen.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
  using Resources = ElleRen.Properties.Resources;

  /// <summary>
  /// Nothing in this class clears the box and relationship lists, so one instance keeps
  /// accumulating results across calls.
  /// </summary>
  public class PlantUmlParser
  {
    /// <summary>
    /// Every box created via AddBox, in creation order. GetBoxByName scans it front to back. Its
    /// Count also builds generated aliases such as "Decision5" when four boxes already exist.
    /// </summary>
    private List<ParsedBox> parsedBoxes = new List<ParsedBox>();
    private List<ParsedRelationship> parsedRelationships = new List<ParsedRelationship>();
    /// <summary>
    /// Main grammar for top-level and nested non-class text; regexNames holds its group names,
    /// which drive the loop in Parse.
    /// </summary>
    private Regex regex;
    private string regexPattern;
    private String[] regexNames;
    /// <summary>
    /// Grammar used only for the body of class, enum, interface or object elements.
    /// </summary>
    private Regex classContentRegex;
    private string classContentRegexPattern;
    private String[] classContentRegexNames;
    /// <summary>
    /// Used by the two-argument AddField only to tell an attribute line from an operation line.
    /// </summary>
    private Regex fieldRegex;
    private string fieldRegexPattern;
    private String[] fieldRegexNames;
    /// <summary>
    /// Root of the tree built by the last Parse call; null until Parse runs, and BuildBlocks walks
    /// it.
    /// </summary>
    private ParsedGroup result;

    public ParsedGroup Result
    {
      get { return result; }
    }


    public List<ParsedBox> ParsedBoxes
    {
      get { return parsedBoxes; }
    }

    public List<ParsedRelationship> ParsedRelationships
    {
      get { return parsedRelationships; }
    }


    /// <summary>
    /// Box that was active before activeItem. ConnectWithPrevious draws its flow from here to
    /// activeItem.
    /// </summary>
    private ParsedBox previousActiveItem;
    /// <summary>
    /// Box that later statements attach to: unnamed attributes and operations, notes with a
    /// direction, and flows. Notes never become active; it is null after a detach.
    /// </summary>
    private ParsedBox activeItem;

    /// <summary>
    /// Can be changed by a "set namespaceSeparator" statement; only boxes built after that
    /// statement use the new value.
    /// </summary>
    private String namespaceSeparator = ".";

    /// <summary>
    /// Open if/while/repeat/fork/split blocks. Each FlowBlock keeps its branching box in
    /// ForkElement and collects branch ends in FlowEnds until the closing keyword pops it.
    /// </summary>
    private Stack<FlowBlock> nestedFlowStack = new Stack<FlowBlock>();
    /// <summary>
    /// Text for the next flow created by ConnectWithPrevious. It stays pending until a flow is
    /// actually drawn, then is cleared.
    /// </summary>
    private String nextLabel;

    private string nextColor;

    /// <summary>
    /// Split block closed by AddSplitEnd. The next SetActiveItem call links all its branch ends to
    /// whatever box becomes active.
    /// </summary>
    private FlowBlock connectToNextActive;
    
    /// <summary>
    /// Loads the three patterns from resources. ExplicitCapture makes only named groups capture, so
    /// each GetGroupNames result holds "0" plus the named groups.
    /// </summary>
    public PlantUmlParser()
    {
      // The resource text spans several lines. Removing the line breaks joins them into one
      // pattern string before compiling.
      regexPattern = Resources.PlantUmlRegex.Replace(Environment.NewLine, "");
      regex = new Regex(regexPattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace);
      // Parse walks these names in this order. A "block" group can therefore only see parts from
      // groups listed before it.
      regexNames = regex.GetGroupNames();

      classContentRegexPattern = Resources.ClassRegex.Replace(Environment.NewLine, "");
      classContentRegex = new Regex(classContentRegexPattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace);
      classContentRegexNames = classContentRegex.GetGroupNames();

      fieldRegexPattern = Resources.FieldRegex.Replace(Environment.NewLine, "");
      fieldRegex = new Regex(fieldRegexPattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace);
      fieldRegexNames = fieldRegex.GetGroupNames();
    }

    /// <summary>
    /// Stores the tree in result so BuildBlocks can walk it; each top-level match becomes one
    /// subgroup of the returned root.
    /// </summary>
    public ParsedGroup Parse(string text)
    {
      result = Parse(text, result, null);
      return result;
    }

    /// <summary>
    /// Each match becomes one group holding a part per non-empty named group. "block" captures are
    /// parsed recursively and added as subgroups, which is how bodies of elements and nested
    /// packages end up below their owner.
    /// </summary>
    private ParsedGroup Parse(string text, ParsedGroup parent, string parentType)
    {
      var ret = new ParsedGroup();
      
      // Removing carriage returns lets CRLF input behave like LF input: in Multiline mode "$"
      // matches only before "\n", and a stray "\r" would otherwise end up in captured text.
      text = text.Replace("\r", "");
      
      MatchCollection matches;
      string[] groupNames;

      // Only element bodies recurse with "class"; everything else, including nested packages and
      // namespaces, is read with the full grammar again.
      if (parentType == "class")
      {
        matches = classContentRegex.Matches(text);
        groupNames = classContentRegexNames;
      }
      else
      {
        matches = regex.Matches(text);
        groupNames = regexNames;
      }

      foreach (Match match in matches)
      {
        ParsedGroup inside = new ParsedGroup();
        foreach (String s in groupNames)
        {
          // Group "0" is the whole match, not a named construct.
          if (s != "0")
          {
            string test = match.Groups[s].Value;
            // Only groups with text become parts, so a part's presence later means that construct
            // matched real text.
            if (!string.IsNullOrEmpty(test))
            {
              if (s == "block")
              {
                // Reads the already-added "element_type" part. For "class Foo { ... }" the type is
                // "class", so the body is parsed with classContentRegex; a "package" body uses the
                // main regex. The comparison is case-sensitive.
                string type = inside.Get("element_type").Trim();
                if (type == "class" ||  type == "enum" || type == "interface" || type == "object")
                  inside.AddGroup(Parse(test, inside, "class"));
                else
                  inside.AddGroup(Parse(test, inside, ""));
              }
              else
              {
                var part = new ParsedPart(s, test);
                inside.AddPart(part);
              }
            }
          }
        }
        // Matches whose named groups are all empty leave no trace in the tree.
        if (inside.Parts.Count > 0 || inside.SubGroups.Count > 0)
          ret.AddGroup(inside);
      }

      return ret;
    }

    /// <summary>
    /// Must follow Parse, because it walks result; starts with an empty namespace.
    /// </summary>
    public void BuildBlocks()
    {
      BuildBlocks(result, "");
    }

    /// <summary>
    /// Each subgroup goes to the first branch whose key it contains, so the order of the checks
    /// decides ties: a group with "element_type" is always an element. After dispatch, the group's
    /// own subgroups are visited, which is how a class body is handled right after its class box.
    /// </summary>
    private void BuildBlocks(ParsedGroup group, string currentNamespace)
    {
      foreach (var item in group.SubGroups)
      {
        if (item.Contains("element_type"))
          AddElement(item, currentNamespace);
        else if (item.Contains("element_in_quotes"))
          AddElementInQuotes(item, currentNamespace);
        else if (item.Contains("element_in_parentheses"))
          AddElementInParentheses(item, currentNamespace);
        else if (item.Contains("element_in_brackets"))
          AddElementInBrackets(item, currentNamespace);
        else if (item.Contains("element_in_colons"))
          AddElementInColons(item, currentNamespace);
        else if (item.Contains("element_with_stereotype"))
          AddElementWithStereotype(item, currentNamespace);
        else if (item.Contains("note") || item.Contains("note_multiline"))
          AddNote(item, currentNamespace);
        else if (item.Contains("field_definition"))
          AddField(item, currentNamespace);
        else if (item.Contains("attribute"))
        {
          // Attributes and operations inside a body belong to activeItem, which AddElement has
          // just set to the owning box. Compartment 0 holds attributes and compartment 1 holds
          // operations.
          var fieldAlias = activeItem.Alias;
          var fieldName = activeItem.Name;
          var text = item.Get("attribute");
          AddField(item, text, fieldAlias, fieldName, 0, currentNamespace);
        }
        else if (item.Contains("operation"))
        {
          var fieldAlias = activeItem.Alias;
          var fieldName = activeItem.Name;
          var text = item.Get("operation");
          AddField(item, text, fieldAlias, fieldName, 1, currentNamespace);
        }
        else if (item.Contains("connector"))
          AddConnector(item, currentNamespace);
        else if (item.Contains("activity_start"))
        {
           // The fixed name means a second start in the same namespace finds and reuses the same
           // box. No flow is drawn into it.
           var newBox = GetOrCreateBox("InitialNode", "InitialNode", "", currentNamespace);
           newBox.Type = ParsedType.InitialActivityNode;
        }
        else if (item.Contains("activity_stop"))
          AddFinalNode(currentNamespace);
        else if (item.Contains("activity_fork"))
          AddFork(item, currentNamespace);
        else if (item.Contains("activity_fork_again"))
          AddForkAgain(item, currentNamespace);
        else if (item.Contains("activity_end_fork"))
          AddForkEnd(item, currentNamespace);
        else if (item.Contains("activity_split"))
          AddSplit(item, currentNamespace);
        else if (item.Contains("activity_split_again"))
          AddSplitAgain(item, currentNamespace);
        else if (item.Contains("activity_end_split"))
          AddSplitEnd(item, currentNamespace);
        else if (item.Contains("action_flow"))
          AddActionFlow(item, currentNamespace);
        else if (item.Contains("multiline_action"))
          AddActionWithFlow(item, currentNamespace);
        else if (item.Contains("activity_flow"))
          AddFlowToAction(item, currentNamespace);
        else if (item.Contains("activity_while"))
          AddActivityWhile(item, currentNamespace);
        else if (item.Contains("activity_endwhile"))
          AddActivityEndWhile(item, currentNamespace);
        else if (item.Contains("activity_repeat"))
          AddActivityRepeat(item, currentNamespace);
        else if (item.Contains("activity_repeat_while"))
          AddActivityRepeatWhile(item, currentNamespace);
        else if (item.Contains("activity_if"))
          AddActivityIf(item, currentNamespace);
        else if (item.Contains("activity_else"))
          AddActivityElse(item, currentNamespace);
        else if (item.Contains("endif"))
          AddActivityEndIf(item, currentNamespace);
        else if (item.Contains("activity_detach"))
          Detach();
        else if (item.Contains("set"))
        {
          var name = item.Get("set_name");
          var value = item.Get("set_value");
          SetParameter(name, value);
        }
        // Only "namespace" elements extend the namespace passed to children; packages and classes
        // do not. With currentNamespace "a" and element name "b", children get "a.b"; from an
        // empty namespace they get just "b".
        var type = item.Get("element_type").Trim();
        var separator = namespaceSeparator;
        var inNamespace = currentNamespace;
        if (type == "namespace")
          inNamespace = inNamespace + (string.IsNullOrEmpty(inNamespace) ? "" : separator) + item.Get("element_name").Trim();

        // Children are built after their owner, so a body's fields and nested elements see the
        // owner as the active item.
        foreach (var group2 in item.SubGroups)
          BuildBlocks(group2, inNamespace);
      }
    }

    /// <summary>
    /// Moves the current box into previousActiveItem and leaves activeItem null. The next AddBox
    /// then sees a null previous box, so no flow is drawn from the detached branch.
    /// </summary>
    private void Detach()
    {
      SetActiveItem(null);
    }

    /// <summary>
    /// "if" opens a block on the decision box. "elseif" closes the current branch, then chains a
    /// new decision from the previous one and makes it the block's ForkElement, so later else and
    /// endif branches hang off the newest decision.
    /// </summary>
    private void AddActivityIf(ParsedGroup item, String currentNamespace)
    {
      var condition = item.Get("condition");
      var conditionType = item.Get("condition_type");
      var label = item.Get("label");
      if (conditionType == "if")
      {
        ParsedBox box = GetOrCreateBox(condition, "Decision" + (parsedBoxes.Count + 1), "", currentNamespace);
        box.Type = ParsedType.Decision;
        nestedFlowStack.Push(new FlowBlock(box));
        ConnectWithPrevious();
      }
      else if (conditionType == "elseif")
      {
        var flowBlock = nestedFlowStack.Peek();
        flowBlock.FlowEnds.Add(activeItem);
        ParsedBox forkElement = flowBlock.ForkElement;
        ParsedBox box = GetOrCreateBox(condition, "Decision" + (parsedBoxes.Count + 1), "", currentNamespace);
        box.Type = ParsedType.Decision;
        // Overrides what AddBox just stored, so the flow is drawn from the earlier decision rather
        // than from the end of the previous branch.
        previousActiveItem = forkElement;
        ConnectWithPrevious();
        flowBlock.ForkElement = box;
      }
      // Set after ConnectWithPrevious has already consumed any pending label, so it labels the
      // first flow out of the decision.
      nextLabel = label;
    }

    /// <summary>
    /// The else condition becomes the label of the branch's first flow. The current box is stored
    /// as a branch end, and the decision becomes active again, so the next action is connected from
    /// the decision. With no open block, only the label is set.
    /// </summary>
    private void AddActivityElse(ParsedGroup item, String currentNamespace)
    {
      var condition = item.Get("condition");
      nextLabel = condition;
      if (nestedFlowStack.Count > 0)
      {
        var quset = nestedFlowStack.Peek();
        if (activeItem != null)
        {
          quset.FlowEnds.Add(activeItem);
        }
        SetActiveItem(quset.ForkElement);
      }
    }

    /// <summary>
    /// Closes an if block. If at least one branch end is not a final node, a new Merge box receives
    /// a flow from each such end and becomes active. For branches ending at actions A and B, that
    /// gives A→Merge and B→Merge. If every branch ends in a stop, the decision itself becomes
    /// active.
    /// </summary>
    private void AddActivityEndIf(ParsedGroup item, String currentNamespace)
    {
      if (nestedFlowStack.Count > 0)
      {
        var flowBlock = nestedFlowStack.Pop();
        if (activeItem != null)
          flowBlock.FlowEnds.Add(activeItem);
        if (flowBlock.FlowEnds.Where(x => x.Type != ParsedType.FinalActivityNode).Any())
        {
          var mergeElement = GetOrCreateBox("", "Merge" + (parsedBoxes.Count + 1), "", currentNamespace);
          mergeElement.Type = ParsedType.Merge;
          foreach (var flowEnd in flowBlock.FlowEnds)
          {
            if (flowEnd.Type != ParsedType.FinalActivityNode)
              AddRelationship(flowEnd, mergeElement, RelationshipType.ControlFlow);
          }
          SetActiveItem(mergeElement);
        }
        else
          SetActiveItem(flowBlock.ForkElement);
      }
    }

    /// <summary>
    /// Marks the loop head with a decision box connected from the previous box. The block stays
    /// open until repeat while; the ok label goes on the next flow.
    /// </summary>
    private void AddActivityRepeat(ParsedGroup item, String currentNamespace)
    {
      var condition = item.Get("condition");
      var okLabel = item.Get("ok_label");
      var box = GetOrCreateBox(condition, "Decision" + (parsedBoxes.Count + 1), "", currentNamespace);
      box.Type = ParsedType.Decision;
      ConnectWithPrevious();
      nextLabel = okLabel;
      nestedFlowStack.Push(new FlowBlock(box));
    }

    /// <summary>
    /// The ok label is set before ConnectWithPrevious, so it labels the flow from the loop's last
    /// box into the new merge. The merge then gets a back flow to the loop head and becomes active.
    /// It needs a matching repeat on the stack, or Stack.Pop throws InvalidOperationException.
    /// </summary>
    private void AddActivityRepeatWhile(ParsedGroup item, String currentNamespace)
    {
      var condition = item.Get("condition");
      nextLabel = item.Get("ok_label");
      var mergeElement = GetOrCreateBox(condition, "Merge" + (parsedBoxes.Count + 1), "", currentNamespace);
      mergeElement.Type = ParsedType.Merge;
      ConnectWithPrevious();
      var flowBlock = nestedFlowStack.Pop();
      AddRelationship(mergeElement, flowBlock.ForkElement, RelationshipType.ControlFlow);
      SetActiveItem(mergeElement);
    }

    /// <summary>
    /// Draws the loop's back flow from the last box in the body to the while decision, then makes
    /// the decision active, so the statement after endwhile connects from it using the endwhile
    /// label.
    /// </summary>
    private void AddActivityEndWhile(ParsedGroup item, String currentNamespace)
    {
      FlowBlock flowBlock = nestedFlowStack.Pop();


      AddRelationship(activeItem, flowBlock.ForkElement, RelationshipType.ControlFlow);
      nextLabel = item.Get("label");

      SetActiveItem(flowBlock.ForkElement);
    }

    /// <summary>
    /// Builds a control flow with empty text and, unlike ConnectWithPrevious, leaves the pending
    /// label alone.
    /// </summary>
    private ParsedRelationship AddRelationship(ParsedBox from, ParsedBox to, RelationshipType type)
    {
      var newRelationship = new ParsedRelationship();
      newRelationship.From = from;
      newRelationship.To = to;
      newRelationship.Type = type;
      newRelationship.Text = "";
      parsedRelationships.Add(newRelationship);
      return newRelationship;
    }

    /// <summary>
    /// Opens a loop block on the decision and connects it from the previous box; the ok label goes
    /// on the first flow of the body. The final SetActiveItem makes the decision active even when
    /// GetOrCreateBox returned an existing box.
    /// </summary>
    private void AddActivityWhile(ParsedGroup item, String currentNamespace)
    {
      var condition = item.Get("condition");
      var okLabel = item.Get("ok_label");
      ParsedBox elementWhile = GetOrCreateBox(condition, "Decision" + (parsedBoxes.Count + 1), "", currentNamespace);
      elementWhile.Type = ParsedType.Decision;
      nestedFlowStack.Push(new FlowBlock(elementWhile));
      ConnectWithPrevious();
      nextLabel = okLabel;

      SetActiveItem(elementWhile);
    }

    /// <summary>
    /// Notes are skipped, so flows always pass from one non-note box to the next; null is accepted
    /// and clears the active box. Any pending split ends are linked to the new active box
    /// afterwards, even when the call changed nothing.
    /// </summary>
    private void SetActiveItem(ParsedBox box)
    {
      if (box == null || box.Type != ParsedType.Note)
      {
        previousActiveItem = activeItem;
        activeItem = box;
      }

      if (connectToNextActive != null)
        ConnectSplitted();
    }

    /// <summary>
    /// Same as AddActivityEndIf, but the collecting box is a Join. All non-final branch ends flow
    /// into it, and it becomes active.
    /// </summary>
    private void AddForkEnd(ParsedGroup item, String currentNamespace)
    {
      var flowBlock = nestedFlowStack.Pop();
      if (activeItem != null)
        flowBlock.FlowEnds.Add(activeItem);
      if (flowBlock.FlowEnds.Where(x => x.Type != ParsedType.FinalActivityNode).Any())
      {
        var mergeElement = GetOrCreateBox("", "Join" + (parsedBoxes.Count + 1), "", currentNamespace);
        mergeElement.Type = ParsedType.Join;
        foreach (var flowEnd in flowBlock.FlowEnds)
        {
          if (flowEnd.Type != ParsedType.FinalActivityNode)
            AddRelationship(flowEnd, mergeElement, RelationshipType.ControlFlow);
        }
        SetActiveItem(mergeElement);
      }
      else
        SetActiveItem(flowBlock.ForkElement);
    }

    /// <summary>
    /// Closes the current fork branch and makes the fork box active again, so the next branch's
    /// first box is connected from the fork.
    /// </summary>
    private void AddForkAgain(ParsedGroup item, String currentNamespace)
    {
      var flowBlock = nestedFlowStack.Peek();
      if (activeItem != null)
        flowBlock.FlowEnds.Add(activeItem);

      SetActiveItem(flowBlock.ForkElement);
    }

    /// <summary>
    /// Creates a new fork node, connects it from the previous box and opens a block on it.
    /// </summary>
    private void AddFork(ParsedGroup item, String currentNamespace)
    {
      var newBox = GetOrCreateBox("", "Fork" + (parsedBoxes.Count + 1), "", currentNamespace);
      newBox.Type = ParsedType.Fork;
      nestedFlowStack.Push(new FlowBlock(newBox));
      ConnectWithPrevious();
      SetActiveItem(newBox);
    }

    /// <summary>
    /// No join box is created. The block's ends, including the current box, wait in
    /// connectToNextActive until the next box becomes active. The list is shared by reference, so
    /// adding the last end after the assignment still counts.
    /// </summary>
    private void AddSplitEnd(ParsedGroup item, String currentNamespace)
    {
      var flowBlock = nestedFlowStack.Pop();
      connectToNextActive = flowBlock;

      if (activeItem != null)
        flowBlock.FlowEnds.Add(activeItem);
    }

    /// <summary>
    /// Each non-final branch end gets a flow to activeItem, and the pending block is then dropped
    /// so it links only once.
    /// </summary>
    private void ConnectSplitted()
    {

      if (connectToNextActive != null)
      {
        foreach (var end in connectToNextActive.FlowEnds)
        {
          if (end.Type != ParsedType.FinalActivityNode)
            AddRelationship(end, activeItem, RelationshipType.ControlFlow);
        }
        connectToNextActive = null;
      }
    }

    /// <summary>
    /// Ends the current split branch and returns to the box that was active when the split opened.
    /// </summary>
    private void AddSplitAgain(ParsedGroup item, String currentNamespace)
    {
      var flowBlock = nestedFlowStack.Peek();
      if (activeItem != null)
        flowBlock.FlowEnds.Add(activeItem);

      SetActiveItem(flowBlock.ForkElement);
    }

    /// <summary>
    /// No node is created: the block branches from whatever is active. If that is null, as at the
    /// start or after detach, each branch starts without an incoming flow.
    /// </summary>
    private void AddSplit(ParsedGroup item, String currentNamespace)
    {

      nestedFlowStack.Push(new FlowBlock(activeItem));
    }

    /// <summary>
    /// The empty name is never looked up, so each stop creates its own final node, with an alias
    /// taken from the box count. Since ConnectWithPrevious skips final nodes as a source, nothing
    /// flows out of it.
    /// </summary>
    private void AddFinalNode(String currentNamespace)
    {
      var newBox = GetOrCreateBox("", "FinalNode" + (parsedBoxes.Count + 1), "", currentNamespace);
      newBox.Type = ParsedType.FinalActivityNode;
      ConnectWithPrevious();
    }

    /// <summary>
    /// An arrow line draws nothing itself; its label and color wait for the next
    /// ConnectWithPrevious.
    /// </summary>
    private void AddFlowToAction(ParsedGroup item, String currentNamespace)
    {
      nextLabel = item.Get("label");
      nextColor = item.Get("color");
    }

    /// <summary>
    /// The action text is the box name, so repeating the same text in the same namespace finds the
    /// existing box instead of making a new one. The trailing character picks the type: "&gt;"
    /// gives SendSignal, "&lt;" ReceiptSignal, "]" Object, and anything else Action.
    /// </summary>
    private void AddActionWithFlow(ParsedGroup item, String currentNamespace)
    {
      var text = item.Get("multiline_action");
      var finalSeparator = item.Get("final_separator");
      ParsedBox box = GetOrCreateBox(text, "Action" + (parsedBoxes.Count + 1), "", currentNamespace);

      switch (finalSeparator)
      {
        case ">":
          box.Type = ParsedType.SendSignal;
          break;
        case "<":
          box.Type = ParsedType.ReceiptSignal;
          break;
        case "]":
          box.Type = ParsedType.Object;
          break;
        default:
          box.Type = ParsedType.Action;
          break;
      }

      ConnectWithPrevious();
    }

    /// <summary>
    /// Draws nothing when there is no previous box or it is a final node. In that case the pending
    /// label survives until a flow is drawn.
    /// </summary>
    private void ConnectWithPrevious()
    {
      if (previousActiveItem != null && previousActiveItem.Type != ParsedType.FinalActivityNode)
      {
        ParsedRelationship newRelationship = new ParsedRelationship();
        newRelationship.From = previousActiveItem;
        newRelationship.To = activeItem;
        newRelationship.Type = RelationshipType.ControlFlow;
        newRelationship.Text = (nextLabel != null ? nextLabel : "");
        nextLabel = null;
        nextColor = null;
        parsedRelationships.Add(newRelationship);
      }
    }

    /// <summary>
    /// Handles "A --&gt; B" activity lines. When the left side has neither text nor alias, the flow
    /// starts at the current active box. The right side is built with isLeftSide false, so "(*)"
    /// there becomes a final node. AdjustRelationship then overwrites Type with Default or
    /// NoteConnector.
    /// </summary>
    private void AddActionFlow(ParsedGroup item, String currentNamespace)
    {
      var firstAction = AdjustText(item.Get("first_action"));
      var firstAlias = AdjustText(item.Get("first_alias"));
      var secondAction = AdjustText(item.Get("second_action"));
      var secondAlias = AdjustText(item.Get("second_alias"));
      item.Get("final_separator");
      var flow = item.Get("flow");
      var flowLabel = item.Get("flow_label");

      ParsedBox firstBox = null;

      if (string.IsNullOrWhiteSpace(firstAction) && string.IsNullOrWhiteSpace(firstAlias))
      {
        firstBox = activeItem;
      }
      else
      {
        firstBox = GetOrCreateBox(firstAction, firstAlias, "", currentNamespace);
      }

      ParsedBox secondBox = GetOrCreateBox(secondAction, secondAlias, "", currentNamespace, false);

      ParsedRelationship newRelationship = new ParsedRelationship();
      newRelationship.From = firstBox;
      newRelationship.To = secondBox;
      newRelationship.ConnectorTypeString = flow;
      newRelationship.ConnectorKind = ConnectorLineKind.Default;
      newRelationship.Type = RelationshipType.ControlFlow;
      newRelationship.Text = AdjustText(flowLabel);
      newRelationship.StartKind = RelationshipKind.Default;
      newRelationship.EndKind = RelationshipKind.Navigation;
      AdjustRelationship(newRelationship);

      parsedRelationships.Add(newRelationship);
    }

    /// <summary>
    /// Only "namespaceSeparator" is recognised; any other name is ignored.
    /// </summary>
    private void SetParameter(string name, string value)
    {
      if (name == "namespaceSeparator")
        namespaceSeparator = value;
    }


    /// <summary>
    /// The note box itself never becomes active. With a direction, a dotted connector runs from the
    /// note to the named element, which is created if needed and may become active, or else to the
    /// active box. For a note on a link, To stays null.
    /// </summary>
    private void AddNote(ParsedGroup item, string inNamespace)
    {
      ParsedBox elementNote = new ParsedBox();
      elementNote.Name = AdjustText(item.Get("note_text"));
      elementNote.Type = ParsedType.Note;

      if (item.Contains("note_direction"))
      {
        ParsedBox to = null;
        if (item.Contains("element_with_note"))
        {
          var elementText = item.Get("element_with_note").Trim();
          to = GetOrCreateBox(elementText, "", "", inNamespace);
        }
        else if (!item.Contains("note_on_link"))
        {
          to = activeItem;
        }
        var connector = new ParsedRelationship();
        connector.ConnectorKind = ConnectorLineKind.Dotted;
        connector.Type = RelationshipType.NoteConnector;
        connector.From = elementNote;
        connector.To = to;
        parsedRelationships.Add(connector);
      }
      AddBox(elementNote);
    }

    /// <summary>
    /// Always a Class box carrying the captured stereotype, with no alias.
    /// </summary>
    private void AddElementWithStereotype(ParsedGroup item, string inNamespace)
    {
      ParsedBox elementInQuotes = new ParsedBox();
      elementInQuotes.Name = AdjustText(item.Get("element_with_stereotype"));
      elementInQuotes.Type = ParsedType.Class;
      elementInQuotes.Stereotype = item.Get("stereotype");

      elementInQuotes.ProcessNamespace(inNamespace, namespaceSeparator);

      AddBox(elementInQuotes);
    }

    /// <summary>
    /// Colon-delimited elements become Actor boxes; the alias loses one enclosing pair of
    /// delimiters through AdjustName.
    /// </summary>
    private void AddElementInColons(ParsedGroup item, string inNamespace)
    {
      ParsedBox elementInQuotes = new ParsedBox();
      elementInQuotes.Name = AdjustText(item.Get("element_in_colons"));
      elementInQuotes.Alias = AdjustName(item.Get("element_in_colons_alias"));
      elementInQuotes.Type = ParsedType.Actor;
      elementInQuotes.Stereotype = item.Get("stereotype");

      elementInQuotes.ProcessNamespace(inNamespace, namespaceSeparator);

      AddBox(elementInQuotes);
    }

    /// <summary>
    /// Class-diagram relationship: both ends are found or created, and the right one with
    /// isLeftSide false so "[*]" there becomes a final state. For connector "*--o", StartCap is "*"
    /// (Composition) and EndCap is "o" (Aggregation). For "&lt;|--", StartCap is "&lt;|"
    /// (Generalization) and EndCap is empty (Default).
    /// </summary>
    private void AddConnector(ParsedGroup item, string inNamespace)
    {
      var first = AdjustText(item.Get("first"));
      var firstStereotype = item.Get("stereotype").Trim();
      var firstAlias = AdjustText(item.Get("first_alias_name"));

      item.Get("connector_color");
      item.Get("connector_direction");

      var connector = item.Get("connector");
      var connectionLabel = item.Get("connector_label");

      var firstCardinality = item.Get("first_cardinality");
      var secondCardinality = item.Get("second_cardinality");

      var second = AdjustText(item.Get("second"));
      var secondStereotype = item.Get("second_stereotype").Trim();
      var secondAlias = AdjustText(item.Get("second_alias_name"));

      var fromBox = GetOrCreateBox(first, firstAlias, firstStereotype, inNamespace);
      var toBox = GetOrCreateBox(second, secondAlias, secondStereotype, inNamespace, false);

      var newConnection = new ParsedRelationship();

      newConnection.From = fromBox;
      newConnection.To = toBox;
      newConnection.ConnectorTypeString = connector;
      newConnection.ConnectorKind = GetConnectorKind(connector);

      newConnection.Text = AdjustText(connectionLabel);
      newConnection.StartMultiplicity = firstCardinality;
      newConnection.EndMultiplicity = secondCardinality;
      newConnection.StartCap = GetStartCap(connector);
      newConnection.EndCap = GetEndCap(connector);
      newConnection.StartKind = GetStartKind(newConnection.StartCap);
      newConnection.EndKind = GetEndKind(newConnection.EndCap);

      AdjustRelationship(newConnection);

      parsedRelationships.Add(newConnection);
    }

    /// <summary>
    /// Any note end turns the link into a NoteConnector. An interface cap changes the type of the
    /// connected box itself, so every other relationship to that box sees it as a lollipop
    /// interface.
    /// </summary>
    private void AdjustRelationship(ParsedRelationship relationship)
    {
      if (relationship.From.Type == ParsedType.Note || relationship.To.Type == ParsedType.Note)
        relationship.Type = RelationshipType.NoteConnector;
      else
        relationship.Type = RelationshipType.Default;

      if (relationship.StartKind == RelationshipKind.Interface)
      {
        relationship.From.Type = ParsedType.LolipopInterface;
      }
      if (relationship.EndKind == RelationshipKind.Interface)
      {
        relationship.To.Type = ParsedType.LolipopInterface;
      }

    }

    /// <summary>
    /// Literal backslash-n sequences in labels become real line breaks, so "a\\nb" becomes two
    /// lines.
    /// </summary>
    private string AdjustText(string text)
    {
      return text.Replace("\\n", Environment.NewLine).Trim();
    }

    /// <summary>
    /// Everything after the last '.' or '-' in the connector; "--&gt;" gives "&gt;".
    /// </summary>
    private string GetEndCap(string connector)
    {
      int index = connector.LastIndexOfAny(new[] { '.', '-' });
      return connector.Substring(index + 1);
    }

    /// <summary>
    /// Everything before the first '.' or '-'; "&lt;|.." gives "&lt;|". Expects at least one of
    /// those characters in the connector.
    /// </summary>
    private string GetStartCap(string connector)
    {
      int index = connector.IndexOfAny(new[] { '.', '-' });
      return connector.Substring(0, index);
    }

    /// <summary>
    /// Longer prefixes are tested before shorter ones, so "&lt;|" is read as generalization rather
    /// than navigation.
    /// </summary>
    private RelationshipKind GetStartKind(string connector)
    {
      if (connector.StartsWith("<|"))
        return RelationshipKind.Generalization;
      if (connector.StartsWith("*"))
        return RelationshipKind.Composition;
      if (connector.StartsWith("o"))
        return RelationshipKind.Aggregation;
      if (connector.StartsWith("<"))
        return RelationshipKind.Navigation;
      if (connector.StartsWith("+"))
        return RelationshipKind.Containment;
      if (connector.StartsWith("()"))
        return RelationshipKind.Interface;
      return RelationshipKind.Default;
    }

    /// <summary>
    /// "|&gt;" is tested before "&gt;", so a generalization end is not read as navigation.
    /// </summary>
    private RelationshipKind GetEndKind(string connector)
    {
      if (connector.EndsWith("|>"))
        return RelationshipKind.Generalization;
      if (connector.EndsWith("*"))
        return RelationshipKind.Composition;
      if (connector.EndsWith("o"))
        return RelationshipKind.Aggregation;
      if (connector.EndsWith(">"))
        return RelationshipKind.Navigation;
      if (connector.StartsWith("+"))
        return RelationshipKind.Containment;
      if (connector.StartsWith("()"))
        return RelationshipKind.Interface;
      return RelationshipKind.Default;
    }

    /// <summary>
    /// Any '-' means a solid line, so mixed connectors such as "-.-&gt;" stay Default; dots alone,
    /// as in "..&gt;", give Dashed.
    /// </summary>
    private ConnectorLineKind GetConnectorKind(string connector)
    {
      if (connector.Contains("-"))
        return ConnectorLineKind.Default;
      if (connector.Contains("."))
        return ConnectorLineKind.Dashed;

      return ConnectorLineKind.Default;
    }

    /// <summary>
    /// When StringUtils reports the alias as quoted, name and alias swap so the quoted text becomes
    /// the name. Delimiters then set the type: colons give Actor, parentheses give UseCase,
    /// brackets give Component, and braces are only removed. "(*)" and "[*]" become initial nodes
    /// on the left side and final nodes on the right. A box that is found is returned without being
    /// added or made active.
    /// </summary>
    private ParsedBox GetOrCreateBox(string name, string alias, string stereotype, string inNamespace, bool isLeftSide = true)
    {
      name = AdjustText(name);
      alias = AdjustText(alias);

      if (StringUtils.IsQuoted(alias))
        ObjectUtils.Swap(ref name, ref alias);

      name = StringUtils.RemoveStarEndQuotes(name);
      alias = StringUtils.RemoveStarEndQuotes(alias);
      ParsedBox newBox = new ParsedBox();
      newBox.Name = name;
      newBox.Alias = alias;
      newBox.Stereotype = stereotype;

      if (StringUtils.IsBetweenColons(newBox.Name))
      {
        newBox.Name = StringUtils.RemoveFirstAndLastChar(newBox.Name);
        newBox.Type = ParsedType.Actor;
      }
      else if (StringUtils.IsInBraces(newBox.Name))
      {
        newBox.Name = StringUtils.RemoveFirstAndLastChar(newBox.Name);
      }
      else if (StringUtils.IsInParentheses(newBox.Name))
      {
        if (newBox.Name == "(*)")
        {
          if (isLeftSide)
          {
            newBox.Name = "InitialActivityNode";
            newBox.Type = ParsedType.InitialActivityNode;
          }
          else
          {
            newBox.Name = "FinalActivityNode";
            newBox.Type = ParsedType.FinalActivityNode;
          }
        }
        else
        {
          newBox.Name = StringUtils.RemoveFirstAndLastChar(newBox.Name);
          newBox.Type = ParsedType.UseCase;
        }
      }
      else if (StringUtils.IsInBrackets(newBox.Name))
      {
        if (newBox.Name == "[*]")
        {
          if (isLeftSide)
          {
            newBox.Name = "InitialState";
            newBox.Type = ParsedType.InitialState;
          }
          else
          {
            newBox.Name = "FinalState";
            newBox.Type = ParsedType.FinalState;
          }
        }
        else
        {
          newBox.Name = StringUtils.RemoveFirstAndLastChar(newBox.Name);
          newBox.Type = ParsedType.Component;
        }       
      }
      newBox.ProcessNamespace(inNamespace, namespaceSeparator);

      ParsedBox searchedBox = GetBoxByName(newBox.Alias, newBox.Name, inNamespace);
      if (searchedBox == null)
      {
        AddBox(newBox);
        return newBox;
      }
      else
        return searchedBox;
    }

    /// <summary>
    /// Every newly created box passes through here, so it becomes active unless it is a note.
    /// </summary>
    private void AddBox(ParsedBox box)
    {
      parsedBoxes.Add(box);
      SetActiveItem(box);
    }

    /// <summary>
    /// Handles fields written outside a body. The field regex only decides the compartment: a
    /// non-empty attribute group means 0, otherwise 1. The field's details come from item's own
    /// parts, and lines that don't match are dropped.
    /// </summary>
    private void AddField(ParsedGroup item, string inNamespace)
    {
      var elementName = item.Get("element_name");
      var fieldText = item.Get("field_text");
      var match = fieldRegex.Match(fieldText);
      if (match.Success)
      {
        if (match.Groups["attribute"].Value != "")
        {
          AddField(item, fieldText, null, elementName, 0, inNamespace);
        }
        else
        {
          AddField(item, fieldText, null, elementName, 1, inNamespace);
        }
      }
    }

    /// <summary>
    /// If no owner is found, the field is dropped. Compartments are padded up to the index: an
    /// operation on a box with no compartments adds two, so the first stays free for attributes.
    /// </summary>
    private void AddField(ParsedGroup item, string fieldText, string elementAlias, string elementName, int compartment, string inNamespace)
    {
      ParsedBox elementToAddField = GetBoxByName(elementAlias, elementName, inNamespace);

      if (elementToAddField != null)
      {
        while (elementToAddField.Compartments.Count <= compartment)
          elementToAddField.Compartments.Add(new ParsedCompartment());
        var field = new ParsedField(fieldText);
        field.Name = item.Get("name");
        field.Type = item.Get("type");
        field.Visibility = item.Get("visibility");
        field.Modifiers.Add(item.Get("modifier"));
        elementToAddField.Compartments[compartment].Fields.Add(field);
      }
    }

    /// <summary>
    /// An empty name returns null, which is why unnamed boxes are always created fresh. The alias
    /// is preferred as the key. A name containing the separator counts as already qualified;
    /// otherwise the namespace is prefixed, so "B" in "a" is searched as "a.B".
    /// </summary>
    private ParsedBox GetBoxByName(string elementAlias, string elementName, string inNamespace)
    {
      if (elementName == "")
        return null;
      string searchedName;
      if (!string.IsNullOrWhiteSpace(elementAlias))
      {
        if (elementName.Contains(namespaceSeparator))
          searchedName = elementAlias;
        else
          searchedName = inNamespace + namespaceSeparator + elementAlias;
      }
      else
      {
        if (elementName.Contains(namespaceSeparator))
          searchedName = elementName;
        else
          searchedName = inNamespace + namespaceSeparator + elementName;
      }

      var ret = parsedBoxes.FirstOrDefault(x => x.GetFullName(namespaceSeparator) == searchedName);

      // search without alias if there was no match before
      if (ret == null && elementName != "")
        ret = parsedBoxes.FirstOrDefault(x => x.Namespace + namespaceSeparator + x.Name == searchedName && string.IsNullOrWhiteSpace(x.Alias));
      return ret;
    }

    /// <summary>
    /// The type is taken from the raw alias before AdjustName strips its delimiters, so a "(x)"
    /// alias still marks a UseCase. Keep this order.
    /// </summary>
    private void AddElementInQuotes(ParsedGroup item, string inNamespace)
    {
      ParsedBox elementInQuotes = new ParsedBox();
      elementInQuotes.Name = AdjustText(item.Get("element_in_quotes"));
      elementInQuotes.Alias = item.Get("element_in_quotes_alias").Trim();
      elementInQuotes.Stereotype = item.Get("stereotype").Trim();

      elementInQuotes.Type = GetTypeByName(elementInQuotes.Name, elementInQuotes.Alias);

      elementInQuotes.Alias = AdjustName(elementInQuotes.Alias);

      elementInQuotes.ProcessNamespace(inNamespace, namespaceSeparator);

      AddBox(elementInQuotes);
    }

    /// <summary>
    /// The first matching rule wins, checking the name and then the alias: colons, then
    /// parentheses, then brackets.
    /// </summary>
    private ParsedType GetTypeByName(string name, string alias)
    {
      if (StringUtils.IsBetweenColons(name) || StringUtils.IsBetweenColons(alias))
        return ParsedType.Actor;
      if (StringUtils.IsInParentheses(name) || StringUtils.IsInParentheses(alias))
        return ParsedType.UseCase;
      if (StringUtils.IsInBrackets(name) || StringUtils.IsInBrackets(alias))
        return ParsedType.Component;

      return ParsedType.Default;
    }

    private void AddElementInParentheses(ParsedGroup item, string inNamespace)
    {
      ParsedBox elementInParentheses = new ParsedBox();
      elementInParentheses.Name = AdjustText(item.Get("element_in_parentheses"));
      elementInParentheses.Alias = AdjustName(item.Get("element_in_parentheses_alias"));
      elementInParentheses.Type = ParsedType.UseCase;
      elementInParentheses.Stereotype = item.Get("stereotype").Trim();

      elementInParentheses.ProcessNamespace(inNamespace, namespaceSeparator);

      AddBox(elementInParentheses);
    }

    /// <summary>
    /// Removes one enclosing pair only: "(Login)" gives "Login" and ":User:" gives "User", but
    /// "((x))" keeps its inner pair.
    /// </summary>
    private string AdjustName(string name)
    {
      name = name.Trim();

      if (StringUtils.IsBetweenColons(name) ||
          StringUtils.IsInBraces(name) ||
          StringUtils.IsInBrackets(name) ||
          StringUtils.IsInParentheses(name) ||
          StringUtils.IsQuoted(name))
      {
        return StringUtils.RemoveFirstAndLastChar(name);
      }
      return name;
    }

    /// <summary>
    /// Bracket-delimited elements become Component boxes with a cleaned alias.
    /// </summary>
    private void AddElementInBrackets(ParsedGroup item, string inNamespace)
    {
      ParsedBox elementInBrackets = new ParsedBox();
      elementInBrackets.Name = AdjustText(item.Get("element_in_brackets"));
      elementInBrackets.Alias = AdjustName(item.Get("element_in_brackets_alias"));

      elementInBrackets.Type = ParsedType.Component;
      elementInBrackets.Stereotype = item.Get("stereotype").Trim();

      elementInBrackets.ProcessNamespace(inNamespace, namespaceSeparator);

      AddBox(elementInBrackets);
    }
    
    /// <summary>
    /// Handles keyword elements such as "class Foo as F". TypeString keeps the raw keyword, and
    /// Style stores the captured color unchanged.
    /// </summary>
    private void AddElement(ParsedGroup item, String inNamespace)
    {
      ParsedBox newElement = new ParsedBox();

      var elementName = AdjustText(item.Get("element_name"));
      var elementAlias = AdjustText(item.Get("alias_name"));

      if (StringUtils.IsQuoted(elementAlias))
        ObjectUtils.Swap(ref elementName, ref elementAlias);

      elementName = StringUtils.RemoveStarEndQuotes(elementName);
      elementAlias = StringUtils.RemoveStarEndQuotes(elementAlias);

      newElement.Name = AdjustName(elementName);
      newElement.TypeString = item.Get("element_type").Trim();
      newElement.Type = GetElementType(newElement.TypeString);
      newElement.Stereotype = item.Get("stereotype").Trim();
      newElement.Template = item.Get("template").Trim();
      newElement.Alias = AdjustName(elementAlias);
      newElement.Style = item.Get("element_color");
      newElement.ProcessNamespace(inNamespace, namespaceSeparator);

      AddBox(newElement);
    }

    /// <summary>
    /// The match is exact and case-sensitive on the trimmed keyword. "abstract" and "abstract
    /// class" share one type, as do "()" and "interface"; unknown keywords give Default.
    /// </summary>
    private ParsedType GetElementType(string typeName)
    {
      switch (typeName)
      {
        case "abstract":
        case "abstract class":
          return ParsedType.AbstractClass;
        case "actor":
          return ParsedType.Actor;
        case "annotation":
          return ParsedType.Annotation;
        case "boundary":
          return ParsedType.Boundary;
        case "class":
          return ParsedType.Class;
        case "cloud":
          return ParsedType.Cloud;
        case "component":
          return ParsedType.Component;
        case "control":
          return ParsedType.Control;
        case "database":
          return ParsedType.Database;
        case "entity":
          return ParsedType.Entity;
        case "enum":
          return ParsedType.Enum;
        case "folder":
          return ParsedType.Folder;
        case "frame":
          return ParsedType.Frame;
        case "()":
        case "interface":
          return ParsedType.Interface;
        case "namespace":
          return ParsedType.Namespace;
        case "node":
          return ParsedType.Node;
        case "note":
          return ParsedType.Note;
        case "object":
          return ParsedType.Object;
        case "package":
          return ParsedType.Package;
        case "participant":
          return ParsedType.Participant;
        case "rectangle":
          return ParsedType.Rectangle;
        case "state":
          return ParsedType.State;
        case "usecase":
          return ParsedType.UseCase;
        default:
          return ParsedType.Default;
      }
    }
  }
}
