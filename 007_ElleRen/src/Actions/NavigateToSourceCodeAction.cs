/*
 * Serves as the base for actions that show an element's source code in an MDI child window of the
 * main form. OpenSourceCode reads the SourceCodePath, SourceCodeLanguage, SourceCodePosition and
 * SourceCodeLength tagged values. It then either reactivates an open window for the same file
 * through ActiveExistingForm or creates a new one, and in both cases selects the stored code
 * range.
 */
using SDC = GarreTix.Common.Commands;
using GarreTix.Common;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Forms.SourceCodes;
using System.Linq;
using GarreTix.Common.Utils;
using System.IO.Compression;

namespace ElleRen.Actions
{
    public abstract class NavigateToSourceCodeAction : ApplicationAction
    {
        public NavigateToSourceCodeAction(CommandContext context)
            : base(context)
        {

        }

        /// <summary>
        /// Returns true after activating, and selecting the code in, the first open source window
        /// whose FileName equals the given name; returns false when none matches, leaving the
        /// caller to open a window.
        /// </summary>
        protected bool ActiveExistingForm(string fileName, int codePosition, int codeLength)
        {
            MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;

            foreach (var mdiChild in mainForm.GetMdiChildren())
            {
                SourceCodeForm sourceCodeForm = mdiChild as SourceCodeForm;

                if (sourceCodeForm != null)
                {
                    if (sourceCodeForm.FileName == fileName)
                    {
                        mainForm.ActivateMdiChildWithoutBlink(sourceCodeForm);
                        sourceCodeForm.SelectCode(codePosition, codeLength);

                        return true;
                    }
                }
            }

            return false;
        }

        protected void OpenSourceCode(ITaggedValuable taggedValuable)
        {
            if (taggedValuable == null) return;

            TaggedValue taggedValue = taggedValuable.TaggedValues.FirstOrDefault(x => x.Name == "SourceCodePath");
            string fileName = null;
            ModelElement element = null;

            // The path value may be a plain file name or a model element, so only the matching one
            // of fileName and element gets set.
            if (taggedValue.Value is string str) fileName = str;
            else
                if (taggedValue.Value is ModelElement mel) element = mel;

            string language = taggedValuable.GetTaggedValueText("SourceCodeLanguage");
            // The value 0 is passed as the parser's default for both position and length.
            int sourceCodePosition = Parsers.ParseIntInvariant(taggedValuable.GetTaggedValueText("SourceCodePosition"), 0);
            int sourceCodeLength = Parsers.ParseIntInvariant(taggedValuable.GetTaggedValueText("SourceCodeLength"), 0);

            if (!ActiveExistingForm(fileName, sourceCodePosition, sourceCodeLength))
            {
                SourceCodeForm childForm;
                // A non-empty file name opens that file; otherwise the window is built from the
                // model element held in the tagged value.
                if (!string.IsNullOrEmpty(fileName)) childForm = new SourceCodeForm(Context.Processor.MainApplicationForm, Context.Project, taggedValuable, fileName, language);
                else childForm = new SourceCodeForm(Context.Processor.MainApplicationForm, Context.Project, taggedValuable, element, language);

                childForm.MdiParent = (MainForm)Context.Processor.MainApplicationForm;
                childForm.SelectCode(sourceCodePosition, sourceCodeLength);
                childForm.Show();
            }
        }
    }
}
