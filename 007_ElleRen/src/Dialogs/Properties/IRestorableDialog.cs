/*
 * Looks up a ModelPart.ValueExtractor for a named field of the dialog.
 */
namespace ElleRen.Dialogs.Properties;

public interface IRestorableDialog
{
    ModelPart.ValueExtractor GetValueExtractor(string fieldName);
}
