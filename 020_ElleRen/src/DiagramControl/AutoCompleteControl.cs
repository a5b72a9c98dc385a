/*
 * Shows a pop-up list of completions for the part of a field definition under the caret in a text
 * or combo editor, and writes the chosen entry back into that text. CheckAutoComplete finds the
 * part with GetTypePart, which runs the Target's regex (or a default name:type regex) over the
 * text and uses FindPart to pick the named group holding the caret. ShowList then parses the text
 * into CurrentDefinitionElement and fills the list with types, multiplicities or enumeration
 * values, depending on the part's kind. AutoComplete, called directly or on a list click, replaces
 * that part with SelectedString and hides the list. Project must be set before any list can be
 * filled; its setter also builds the scratch project used for parsing.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.ThemedControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.DiagramControl
{
    public partial class AutoCompleteControl : UserControl
    {
        /// <summary>
        /// Scratch project holding a copy of the real project's type manager; ShowList parses the
        /// edited definition against it.
        /// </summary>
        private Project tempProject;
        private Project project;
        public Project Project
        {
            get
            {
                return project;
            }
            set
            {
                project = value;
                if (project != null)
                {
                    // A fresh scratch project is built on every non-null assignment.
                    tempProject = new Project("Temp");
                    tempProject.TypeManager.CopyFrom(project.TypeManager);
                }
            }
        }
        /// <summary>
        /// Editor and text of the last check. CheckAutoComplete skips its work while both are
        /// unchanged, Close clears them so the next check runs again, and listBox_Click completes
        /// into lastCheckControl.
        /// </summary>
        string lastCheckText;
        Control lastCheckControl;

        /// <summary>
        /// The diagram whose element is being edited.
        /// </summary>
        public Diagram TargetDiagram
        {
            get;
            set;
        }

        /// <summary>
        /// Item whose definition syntax drives parsing: it supplies the regex, the sub-text kinds
        /// and GetNewItem. When null, the default name:type regex with a single Type part is used
        /// and no definition element is built.
        /// </summary>
        public ISyntacticItem Target
        {
            get;
            set;
        }

        /// <summary>
        /// Parsed form of the text being edited, or of the enclosing sub-item when the caret sits
        /// inside one; GetValues reads its type.
        /// </summary>
        public ISyntacticItem CurrentDefinitionElement
        {
            get;
            private set;
        }

        bool showTypes = true;
        public bool ShowTypes
        {
            get
            {
                return showTypes;
            }
            set
            {
                if (showTypes == value)
                    return;
                showTypes = value;
                lastTypeUpdate = DateTime.MinValue;
            }
        }
        bool showClassifiers = true;
        public bool ShowClassifiers
        {
            get
            {
                return showClassifiers;
            }
            set
            {
                if (showClassifiers == value)
                    return;
                showClassifiers = value;
                lastTypeUpdate = DateTime.MinValue;
            }
        }

        public AutoCompleteControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Recomputes only when the editor or its text differs from the last check, so moving the
        /// caret within unchanged text keeps the current list.
        /// </summary>
        public void CheckAutoComplete(Control textBox)
        {
            if (lastCheckControl == textBox && lastCheckText == textBox.Text)
                return;

            // The caret is taken as selection start plus length, that is, the end of any selected
            // text.
            var selectedTextPart = GetTypePart(textBox.Text, GetSelectionStart(textBox) + GetSelectionLength(textBox));
            if (selectedTextPart != null)
            {
                ShowList(textBox, selectedTextPart.Type);
            }
            else
                Visible = false;

            lastCheckControl = textBox;
            lastCheckText = textBox.Text;
        }

        /// <summary>
        /// Fills the list for the given part kind and positions it, preselects the best match for
        /// the text typed so far, and closes the pop-up when there is nothing to offer.
        /// </summary>
        private void ShowList(Control textBox, FieldSubText fieldSubText)
        {
            string definition = textBox.Text;
            if (Target != null && tempProject != null)
            {
                tempProject.TypeManager.Project = project;
                CurrentDefinitionElement = Target.GetNewItem(tempProject, definition);
            }
            else
                CurrentDefinitionElement = null;

            // Looked up again at the selection start, which is also where AutoComplete inserts. If
            // this lands in a sub-item group, the element parsed from the whole text is replaced
            // by one parsed from that group alone.
            var selectedText = GetTypePart(definition, GetSelectionStart(textBox));
            if (selectedText != null && selectedText.GroupType != null && selectedText.GroupText != null)
            {
                CurrentDefinitionElement = CreateNewDefinionElement(selectedText.GroupType, selectedText.GroupText);
            }

            InitializeList(definition, fieldSubText.PartType);

            if (listBox.Items.Count > 0)
            {
                // Placement happens only when the pop-up first opens, so it stays put while typing
                // continues: 30 pixels right of the editor's left edge, just below it, 150 by 200
                // pixels, and flipped above the editor if it would pass the parent's bottom edge.
                // A parent control is required here.
                if (!this.Visible)
                {
                    this.Left = textBox.Bounds.Left + 30;
                    this.Top = textBox.Bounds.Bottom;
                    this.Width = 150;
                    this.Height = 200;
                    if (this.Bottom > this.Parent.ClientSize.Height)
                    {
                        this.Top = textBox.Bounds.Top - this.Height;
                    }
                    this.Visible = true;
                }
                // Prefix matches win over substring matches, both ignoring case. Typing 'str'
                // picks the first item in list order that starts with 'str', before any item that
                // only contains it; with no match or no typed text the selection is cleared.
                if (selectedText != null && selectedText.Text.Length > 0)
                {
                    string findText = selectedText.Text.ToLower();
                    var item = listBox.Items.FirstOrDefault(x => x.Text.ToLower().StartsWith(findText));
                    if (item == null)
                    {
                        item = listBox.Items.FirstOrDefault(x => x.Text.ToLower().Contains(findText));
                    }
                    if (item != null)
                    {
                        listBox.SelectedItem = item;
                        listBox.NavigateToSelected();
                    }
                    else
                        listBox.SelectedItem = null;
                }
                else
                    listBox.SelectedItem = null;
            }
            else
            {
                // An empty list closes the pop-up and resets the last-check cache.
                Close();
            }
        }

        /// <summary>
        /// Creates an instance of the group's type without running a constructor, then calls its
        /// GetNewItem as a factory that parses the group text against the scratch project.
        /// </summary>
        private ISyntacticItem CreateNewDefinionElement(Type type, string definition)
        {
            ISyntacticItem newDefinEl = (ISyntacticItem)FormatterServices.GetUninitializedObject(type);
            return newDefinEl.GetNewItem(tempProject, definition);
        }

        /// <summary>
        /// Besides hiding, clears the cached editor and text so the next CheckAutoComplete
        /// recomputes even for identical text.
        /// </summary>
        public void Close()
        {
            lastCheckText = null;
            lastCheckControl = null;
            lastTypeUpdate = DateTime.MinValue;
            Visible = false;
        }

        /// <summary>
        /// Does nothing, keeping the old items, while no project is set.
        /// </summary>
        private void InitializeList(string definition, FieldSubTextType listType)
        {
            if (project == null)
                return;
            var items = new List<GarreTix.Controls.EnhancedList.OneLineListItem>();

            // Any other part kind leaves the list empty, and ShowList then closes the pop-up.
            switch (listType)
            {
                case FieldSubTextType.Type:
                    items.AddRange(GetTypes());
                    break;
                case FieldSubTextType.Multiplicity:
                    items.AddRange(GetMultiplicities());
                    break;
                case FieldSubTextType.Value:
                    items.AddRange(GetValues());
                    break;
            }

            listBox.Clear();
            foreach (var item in items)
            {
                listBox.AddItem(item);
            }
        }

        /// <summary>
        /// Offers enumeration items only. The type comes from the definition element through the
        /// first of the three typed interfaces it implements; a missing type or one that is not an
        /// enumeration yields an empty list.
        /// </summary>
        private IEnumerable<GarreTix.Controls.EnhancedList.OneLineListItem> GetValues()
        {
            var list = new List<GarreTix.Controls.EnhancedList.OneLineListItem>();
            UmlType type = null;
            if (CurrentDefinitionElement is ITypedField)
            {
                type = ((ITypedField)CurrentDefinitionElement).Type;
            }
            else if (CurrentDefinitionElement is IReferencedTypedField)
            {
                type = ((IReferencedTypedField)CurrentDefinitionElement).Type;
            }
            else if (CurrentDefinitionElement is IUmlTypedElement)
            {
                type = ((IUmlTypedElement)CurrentDefinitionElement).Type;
            }
            if (type != null && type.ClassForType != null && type.ClassForType is UmlEnumeration)
            {
                foreach (var item in ((UmlEnumeration)type.ClassForType).EnumerationItems)
                {
                    list.Add(new GarreTix.Controls.EnhancedList.OneLineListItem() { Text = item.Name, Tag = item });
                }
            }
            return list;
        }

        /// <summary>
        /// Fixed choices. The string itself is the tag, which SelectedString returns unchanged.
        /// </summary>
        private IEnumerable<GarreTix.Controls.EnhancedList.OneLineListItem> GetMultiplicities()
        {
            var list = new List<string>()
            {
                "0..1", "1", "1..*", "0..*", "*"
            };
            return list.Select(x => new GarreTix.Controls.EnhancedList.OneLineListItem() { Text = x, Tag = x }).ToList();
        }

        DateTime lastTypeUpdate = DateTime.MinValue;
        private IEnumerable<GarreTix.Controls.EnhancedList.OneLineListItem> GetTypes()
        {
            var types = project.TypeManager.GetAllTypes();
            HashSet<string> added = new HashSet<string>();
            List<GarreTix.Controls.EnhancedList.OneLineListItem> list = new List<GarreTix.Controls.EnhancedList.OneLineListItem>();
            listBox.Clear();
            // With more than one type set in use, types show their full names so that same-named
            // types from different sets can be told apart.
            var isMulti = (project.TypeManager.UsedTypeSets.Count > 1);
            if (ShowTypes)
            {
                foreach (var type in types)
                {
                    // Types are deduplicated by full name, so a type reported twice by the manager
                    // appears once.
                    if (!added.Contains(type.FullName))
                    {
                        added.Add(type.FullName);
                        list.Add(new GarreTix.Controls.EnhancedList.OneLineListItem()
                        {
                            Text = isMulti ? type.FullName : type.Name,
                            Tag = type
                        });
                    }
                }
            }
            if (ShowClassifiers)
            {
                var classifiers = project.GetElements(true, true, true).Where(x => x is IClassifier);
                foreach (var name in classifiers)
                {
                    // Classifier names share one set with type full names. A classifier is skipped
                    // when a type with that full name, or an earlier classifier with the same
                    // name, is already listed; each classifier kept gets a new UmlType built from
                    // its name.
                    if (!added.Contains(name.Name))
                    {
                        added.Add(name.Name);
                        list.Add(new GarreTix.Controls.EnhancedList.OneLineListItem()
                        {
                            Text = name.Name,
                            Tag = new UmlType(name.Name)
                        });
                    }
                }
            }
            // Types and classifiers end up mixed in a single list sorted by displayed text.
            list = list.OrderBy(x => x.Text).ToList();
            return list;
        }

        /// <summary>
        /// Replaces the part under the caret with the selected entry, then hides the list; with
        /// nothing selected or no part found, the text is left as it is. Example with no Target:
        /// for text 'a:Str' with the caret at 5 the part is 2..5, so choosing 'String' gives
        /// 'a:String' and moves the caret to 8.
        /// </summary>
        public void AutoComplete(Control textBox)
        {
            if (SelectedString != null)
            {
                var selectedTextPart = GetTypePart(textBox.Text, GetSelectionStart(textBox));
                if (selectedTextPart != null)
                {
                    string text = textBox.Text;
                    // An empty part, where Start equals End, becomes a pure insertion at the
                    // caret.
                    if (selectedTextPart.End > selectedTextPart.Start)
                    {
                        text = text.Remove(selectedTextPart.Start, selectedTextPart.End - selectedTextPart.Start);
                    }
                    text = text.Insert(selectedTextPart.Start, SelectedString);
                    textBox.Text = text;
                    SetCaret(textBox, selectedTextPart.Start + SelectedString.Length);
                }
            }
            Visible = false;
        }

        // The editor is a text box, a combo box or one of their themed wrappers; each keeps its caret.
        private static int GetSelectionStart(Control editor) => editor switch
        {
            TextBoxBase textBox => textBox.SelectionStart,
            ComboBox comboBox => comboBox.SelectionStart,
            ThemedTextBox themedTextBox => themedTextBox.SelectionStart,
            ThemedComboBox themedComboBox => themedComboBox.SelectionStart,
            _ => editor.Text.Length
        };

        /// <summary>
        /// Editors of other kinds report no selection.
        /// </summary>
        private static int GetSelectionLength(Control editor) => editor switch
        {
            TextBoxBase textBox => textBox.SelectionLength,
            ComboBox comboBox => comboBox.SelectionLength,
            ThemedTextBox themedTextBox => themedTextBox.SelectionLength,
            ThemedComboBox themedComboBox => themedComboBox.SelectionLength,
            _ => 0
        };

        /// <summary>
        /// Collapses the selection to the given position; plain text boxes also scroll the caret
        /// into view, and other control types are left untouched.
        /// </summary>
        private static void SetCaret(Control editor, int position)
        {
            switch (editor)
            {
                case TextBoxBase textBox:
                    textBox.Select(position, 0);
                    textBox.ScrollToCaret();
                    break;
                case ComboBox comboBox:
                    comboBox.Select(position, 0);
                    break;
                case ThemedTextBox themedTextBox:
                    themedTextBox.SelectionStart = position;
                    themedTextBox.SelectionLength = 0;
                    break;
                case ThemedComboBox themedComboBox:
                    themedComboBox.SelectionStart = position;
                    themedComboBox.SelectionLength = 0;
                    break;
            }
        }

        /// <summary>
        /// Null unless the selected item's tag is a UmlType, as it is for type and classifier
        /// entries.
        /// </summary>
        public UmlType SelectedType
        {
            get
            {
                if (listBox.SelectedItem == null)
                    return null;
                return (listBox.SelectedItem as EnhancedListItem)?.Tag as UmlType;
            }
        }

        public EnumerationItemField EnumerationItem
        {
            get
            {
                if (listBox.SelectedItem == null)
                    return null;
                return (listBox.SelectedItem as EnhancedListItem)?.Tag as EnumerationItemField;
            }
        }

        /// <summary>
        /// Text to insert for the selected item: a type's name, an enumeration item's name, or a
        /// string tag such as a multiplicity.
        /// </summary>
        public string SelectedString
        {
            get
            {
                if (listBox.SelectedItem == null)
                    return null;
                if (SelectedType != null)
                {
                    // The short name is used only when exactly one type set is in use.
                    if (project.TypeManager.UsedTypeSets.Count == 1)
                        return SelectedType.Name;
                    else
                        return SelectedType.FullName;
                }
                if (EnumerationItem != null)
                {
                    return EnumerationItem.Name;
                }
                return (listBox.SelectedItem as EnhancedListItem)?.Tag as string;
            }
        }

        private Dictionary<string, FieldSubText> GetTypedElementSubTextTypes()
        {
            return new Dictionary<string, FieldSubText>()
            {
                { "Type", FieldSubText.Type }
            };
        }

        /// <summary>
        /// Name is everything before the first colon and the optional Type is everything after it,
        /// so 'count : int' gives Name 'count ' and Type ' int'; FindPart trims the value.
        /// </summary>
        public static Regex GetTypedElementRegex()
        {
            return new Regex(@"(?<Name>[^:]*)(:(?<Type>.*))?");
        }

        /// <summary>
        /// Tries three versions of the text and returns the first that yields a part: with an
        /// unclosed bracket before the caret closed, the text as is, and the text with a
        /// placeholder 't' inserted at the caret. The placeholder gives an empty part a non-zero
        /// length, which FindPart requires, and lengthAdjustment removes the added characters
        /// again. Example: for 'a:' with the caret at 2, the Type group is empty in the first two
        /// passes, but 'a:t' gives Type 't' at 2, which is reported as the empty part 2..2.
        /// </summary>
        private SelectedTextPart GetTypePart(string text, int startIndex)
        {
            var regex = GetTargetRegex();
            var subTextTypes = GetTargetSubTextTypes();
            var original = text;
            var added = text.Insert(startIndex, "t");
            var completeParenthesis = CloseOpenParenthesis(text, startIndex);

            var matches = regex.Matches(completeParenthesis);
            var found = FindPart(matches, startIndex, subTextTypes, completeParenthesis.Length - text.Length);

            if (found != null)
                return found;

            matches = regex.Matches(original);
            found = FindPart(matches, startIndex, subTextTypes, 0);

            if (found != null)
                return found;

            matches = regex.Matches(added);
            found = FindPart(matches, startIndex, subTextTypes, 1);

            if (found != null)
                return found;

            return null;
        }

        /// <summary>
        /// Picks the first group, in match order and then sub-text order, that is non-empty,
        /// touches the caret from either side, and is not preceded by an examined group that ended
        /// exactly at the caret. The prefix limits keys to those under an enclosing sub-item: with
        /// prefix 'Args.', the key 'Args.Type' is looked up as group 'Type'.
        /// </summary>
        private SelectedTextPart FindPart(MatchCollection matches, int startIndex, Dictionary<string, FieldSubText> subTextTypes, int lengthAdjustment, string prefix = "")
        {
            int lastEndIndex = -1;
            foreach (Match match in matches)
            {
                foreach (var subTextType in subTextTypes)
                {
                    if (subTextType.Key.StartsWith(prefix))
                    {
                        var key = subTextType.Key.Substring(prefix.Length);

                        var group = match.Groups[key];
                        if (group != null)
                        {
                            if (group.Index <= startIndex && group.Index + group.Length >= startIndex && group.Length > 0 && lastEndIndex != startIndex)
                            {
                                // A sub-item group is searched again using the Target's regex for
                                // that key, with the caret made relative to the group; if nothing
                                // is found inside it, the whole search ends with null.
                                if (subTextType.Value.PartType == FieldSubTextType.SubItem && Target != null)
                                {
                                    var matches2 = Target.GetRegex(subTextType.Key).Matches(group.Value);
                                    var result = FindPart(matches2, startIndex - group.Index, subTextTypes, lengthAdjustment, subTextType.Key + ".");
                                    if (result != null)
                                    {
                                        // Only the innermost sub-item level fills GroupText and
                                        // GroupType, because outer levels find them already set;
                                        // at each level the offsets are shifted back into the
                                        // enclosing text.
                                        if (result.GroupText == null)
                                        {
                                            result.GroupText = group.Value;
                                            result.GroupType = subTextType.Value.GroupType;
                                        }
                                        result.Start += group.Index;
                                        result.End += group.Index;
                                        return result;
                                    }
                                    return null;
                                }
                                else
                                {
                                    string groupValue = group.Value.Trim();
                                    // A value exactly as long as the inserted characters is taken
                                    // to be only the placeholder and reported as empty; End also
                                    // excludes those characters.
                                    if (lengthAdjustment == groupValue.Length)
                                    {
                                        groupValue = "";
                                    }
                                    return new SelectedTextPart(group.Index, group.Index + group.Length - lengthAdjustment, groupValue, subTextType.Value);
                                }
                            }
                            lastEndIndex = group.Index + group.Length;
                        }
                    }
                }
            }
            return null;
        }

        private Dictionary<string, FieldSubText> GetTargetSubTextTypes()
        {
            if (Target == null)
                return GetTypedElementSubTextTypes();
            return Target.GetSubTextTypes();
        }

        private Regex GetTargetRegex()
        {
            if (Target == null)
                return GetTypedElementRegex();
            return Target.GetRegex();
        }

        /// <summary>
        /// Closes the last opening bracket before the caret by inserting 't' and the matching
        /// closer at the caret, so the target regex sees a closed bracket. Example: 'f(a, ' with
        /// the caret at 5 becomes 'f(a, t)'.
        /// </summary>
        private string CloseOpenParenthesis(string text, int index)
        {
            var newText = text;
            Dictionary<char, char> parantheses = new Dictionary<char, char>();
            parantheses.Add('[', ']');
            parantheses.Add('(', ')');
            parantheses.Add('{', '}');
            int parenBefore = -1;

            if (index > 0)
            {
                // The search starts one character before the caret, so a bracket right at the
                // caret is not seen; at position 0 nothing is searched.
                parenBefore = newText.LastIndexOfAny(new char[] { '[', '(', '{' }, index - 1);
            }

            if (parenBefore > -1)
            {
                int parenAfter = newText.IndexOfAny(new char[] { ']', ')', '}' }, parenBefore);
                var beforeChar = text[parenBefore];
                char afterChar = ' ';

                if (parenAfter != -1)
                {
                    // The first closer after the opener lies before the caret, so the bracket
                    // counts as closed and the text is returned unchanged.
                    if (parenAfter < index)
                        return newText;

                    afterChar = text[parenAfter];
                }

                // A missing closer, or one of a different kind at or after the caret, leads to an
                // insertion; a matching closer means no change.
                if (parenAfter == -1 || parantheses[beforeChar] != afterChar)
                {
                    switch (beforeChar)
                    {
                        case '[':
                            newText = newText.Insert(index, "t]");
                            break;
                        case '(':
                            newText = newText.Insert(index, "t)");
                            break;
                        case '{':
                            newText = newText.Insert(index, "t}");
                            break;
                    }
                }
            }
            return newText;
        }

        /// <summary>
        /// Stops at the first item; with no selection (-1) nothing gets selected.
        /// </summary>
        public void SelectPreviousItem()
        {
            if (listBox.SelectedIndex > 0)
                listBox.SelectedIndex--;
            listBox.NavigateToSelected();
            listBox.Refresh();
        }

        /// <summary>
        /// Stops at the last item; from no selection (-1) it moves to the first item.
        /// </summary>
        public void SelectNextItem()
        {
            if (listBox.SelectedIndex < listBox.Items.Count - 1)
                listBox.SelectedIndex++;
            listBox.NavigateToSelected();
            listBox.Refresh();
        }

        /// <summary>
        /// Clicking an item completes it into the editor of the last check; nothing happens before
        /// any check or after Close.
        /// </summary>
        private void listBox_Click(object sender, EventArgs e)
        {
            if (lastCheckControl != null)
            {
                AutoComplete(lastCheckControl);
            }
        }
    }
}
