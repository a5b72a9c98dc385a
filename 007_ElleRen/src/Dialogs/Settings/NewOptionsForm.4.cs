/*
 * Builds the field layouts for two pages of the options dialog, one for saving and one for the
 * user profile. Each method creates FieldGroup objects, sets fieldsControl as their owner, gives
 * each a caption and adds fields keyed by the form's setting-name constants. Calling AddFields on
 * the object that AddField returns attaches child fields beneath that field, which gives the tree
 * shape seen in the image, backup and export sections. The lists are returned in build order, and
 * the auto-export group is added only when the AutoExport feature is available, so the saving list
 * holds five or six groups.
 */
using System.Collections.Generic;
using BatchExporter = ElleRen.Core.Exporting.BatchExporter;

namespace ElleRen.Dialogs.Settings;

public partial class NewOptionsForm : GarreTix.Controls.Base.DialogForm
{
    /// <summary>
    /// Returns a new list on each call; groups are appended as they are created, so the order is
    /// project saving, codes, open windows, backup, auto-export when enabled, and connection
    /// strings.
    /// </summary>
    private List<GarreTix.Controls.FieldList.FieldGroup> InitializeSavingFields()
    {
        var savingGroups = new List<GarreTix.Controls.FieldList.FieldGroup>();
        var projectSavingGroup = new GarreTix.Controls.FieldList.FieldGroup();
        savingGroups.Add(projectSavingGroup);
        projectSavingGroup.Owner = this.fieldsControl;
        projectSavingGroup.Caption = "ProjectSavingGroup";
        // The image-saving choice is a nested FieldGroup holding three radio buttons, one for each
        // way of storing images with the project.
        projectSavingGroup.AddField(new GarreTix.Controls.FieldList.FieldGroup("ImageSaving", "ImageSaving"))
            .AddFields(
            [
                new GarreTix.Controls.FieldList.RadioButtonField(NewOptionsForm.EmbedImagesSetting, NewOptionsForm.EmbedImagesSetting),
                new GarreTix.Controls.FieldList.RadioButtonField(NewOptionsForm.CopyImagesToProjectDirectorySetting, NewOptionsForm.CopyImagesToProjectDirectorySetting),
                new GarreTix.Controls.FieldList.RadioButtonField(NewOptionsForm.RelativeLinkToImagesSetting, NewOptionsForm.RelativeLinkToImagesSetting),
            ]);
        projectSavingGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.EmbedCustomDiagramsSetting, NewOptionsForm.EmbedCustomDiagramsSetting));
        // Here the second argument is a literal string, while most fields pass the same constant
        // twice.
        projectSavingGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.AutoSaveOnCloseSetting, "AutoSaveOnClose"));

        var codesGroup = new GarreTix.Controls.FieldList.FieldGroup();
        savingGroups.Add(codesGroup);
        codesGroup.Owner = this.fieldsControl;
        codesGroup.Caption = "CodesGroup";
        codesGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.IncludeParsedCodeSetting, NewOptionsForm.IncludeParsedCodeSetting));

        var openWindowsGroup = new GarreTix.Controls.FieldList.FieldGroup();
        savingGroups.Add(openWindowsGroup);
        openWindowsGroup.Owner = this.fieldsControl;
        openWindowsGroup.Caption = "OpenWindowsSaving";
        // Three separate check boxes, one for each place where open windows can be saved.
        openWindowsGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.SaveToSeparateUserFileSetting, NewOptionsForm.SaveToSeparateUserFileSetting));
        openWindowsGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.SaveToProjectSetting, NewOptionsForm.SaveToProjectSetting));
        openWindowsGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.DoNotSaveSetting, NewOptionsForm.DoNotSaveSetting));

        var backupGroup = new GarreTix.Controls.FieldList.FieldGroup();
        savingGroups.Add(backupGroup);
        backupGroup.Owner = this.fieldsControl;
        // The caption reuses the AutoBackupSetting constant, so the group and its first check box
        // share that text.
        backupGroup.Caption = NewOptionsForm.AutoBackupSetting;
        // Interval, preserved-backups count and backup folder are attached under the auto-backup
        // check box, and smart preserving sits one level deeper under the count. Both numeric
        // fields take null as their third argument and have a range of 0 to 100 inclusive, so the
        // count 0 is allowed, as is the interval 0.
        backupGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.AutoBackupSetting, NewOptionsForm.AutoBackupSetting)).AddFields(
        [
            new GarreTix.Controls.FieldList.NumericField(NewOptionsForm.BackupIntervalSetting, NewOptionsForm.BackupIntervalSetting, null, 0m, 100m),
            new GarreTix.Controls.FieldList.NumericField(NewOptionsForm.LastPreservedBackupsNumberSetting, NewOptionsForm.LastPreservedBackupsNumberSetting, null, 0m, 100m).AddFields(
            [
                new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.SmartBackupPreservingSetting, NewOptionsForm.SmartBackupPreservingSetting),
            ]),
            new GarreTix.Controls.FieldList.FolderField(NewOptionsForm.BackupPathSetting, NewOptionsForm.BackupPathSetting),
        ]);
        // The on-open and on-close backup check boxes are added to the group itself, not under the
        // auto-backup check box.
        backupGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.AutoBackupOnOpenSetting, "AutoBackupOnOpen"));
        backupGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.AutoBackupOnCloseSetting, "AutoBackupOnClose"));

        // When the feature is unavailable, the whole auto-export group is skipped, and the
        // connection-strings group follows the backup group directly.
        if (ElleRen.Core.ApplicationInfo.IsAvailableFeature(ElleRen.Core.ApplicationFeature.AutoExport))
        {
            var autoExportGroup = new GarreTix.Controls.FieldList.FieldGroup();
            savingGroups.Add(autoExportGroup);
            autoExportGroup.Owner = this.fieldsControl;
            autoExportGroup.Caption = NewOptionsForm.AutoExportSetting;
            autoExportGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.AutoExportSetting, NewOptionsForm.AutoExportSetting)).AddFields(
            [
                new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.ExportImagesSetting, NewOptionsForm.ExportImagesSetting).AddFields(
                [
                    new GarreTix.Controls.FieldList.DialogButtonField<AutoExportSettingsForm, ElleRen.Core.Exporting.BatchExporter.BatchExportSettings>(
                        NewOptionsForm.ExportImagesOptionsSetting,
                        "ExportImagesSettings",
                        settings => new AutoExportSettingsForm(settings),
                        dialog => dialog.Settings
                    ),
                    new GarreTix.Controls.FieldList.TextField(NewOptionsForm.ImageSubFolderSetting, "ImagesSubFolder"),
                ]),
                new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.ExportXmiSetting, NewOptionsForm.ExportXmiSetting).AddFields(
                [
                    new GarreTix.Controls.FieldList.TextField(NewOptionsForm.XmiSubFolderSetting, NewOptionsForm.XmiSubFolderSetting),
                ]),
                new GarreTix.Controls.FieldList.FolderField(NewOptionsForm.ExportPathSetting, NewOptionsForm.ExportPathSetting),
            ]);
        }

        // This group is always added, and it is the last one in the returned list.
        var connectionStringGroup = new GarreTix.Controls.FieldList.FieldGroup();
        savingGroups.Add(connectionStringGroup);
        connectionStringGroup.Owner = this.fieldsControl;
        connectionStringGroup.Caption = "ConnectionStrings";
        connectionStringGroup.AddField(new GarreTix.Controls.FieldList.CheckBoxField(NewOptionsForm.AutoSaveConnectionStringsSetting, NewOptionsForm.AutoSaveConnectionStringsSetting));

        return savingGroups;
    }

    /// <summary>
    /// Builds a list with a single group holding four text fields for the user's name, initials and
    /// email.
    /// </summary>
    private List<GarreTix.Controls.FieldList.FieldGroup> InitializeUserProfileFields()
    {
        var userProfileGroups = new List<GarreTix.Controls.FieldList.FieldGroup>();
        var personalDataGroup = new GarreTix.Controls.FieldList.FieldGroup();
        userProfileGroups.Add(personalDataGroup);
        personalDataGroup.Owner = this.fieldsControl;
        personalDataGroup.Caption = "PersonalDataGroup";
        personalDataGroup.AddField(new GarreTix.Controls.FieldList.TextField(NewOptionsForm.FirstNameSetting, NewOptionsForm.FirstNameSetting));
        personalDataGroup.AddField(new GarreTix.Controls.FieldList.TextField(NewOptionsForm.LastNameSetting, NewOptionsForm.LastNameSetting));
        personalDataGroup.AddField(new GarreTix.Controls.FieldList.TextField(NewOptionsForm.InitialsSetting, NewOptionsForm.InitialsSetting));
        personalDataGroup.AddField(new GarreTix.Controls.FieldList.TextField(NewOptionsForm.EmailSetting, NewOptionsForm.EmailSetting));

        return userProfileGroups;
    }
}
