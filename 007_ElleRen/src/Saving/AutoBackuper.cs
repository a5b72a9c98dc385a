namespace ElleRen.Saving
{
    using ElleRen.Core;
    using ElleRen.Core.Projecting;
    using ElleRen.Properties;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Timers;

    /// <summary>
    /// Provides automatic backups of open project.
    /// </summary>
    public class AutoBackuper : IDisposable
    {
        /// <summary>
        /// Project to backup.
        /// </summary>
        private readonly Project project;

        /// <summary>
        /// Timer used for the automatic backups.
        /// </summary>
        private readonly System.Timers.Timer timer;

        /// <summary>
        /// Change version of the project at the last backup.
        /// </summary>
        private long lastBackupChangeVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoBackuper"/> class.
        /// </summary>
        /// <param name="project">Project to backup.</param>
        public AutoBackuper(Project project)
        {
            // Store a reference to the project so it can be saved later.
            this.project = project;


            // Create a timer so the code can run every so often to do the backup.
            // 1 minute * AutoBackupInterval gives me the ms.
            timer = new System.Timers.Timer(Settings.Default.AutoBackupInterval * 60000);

            // Add the event handler.
            timer.Elapsed += Timer_Elapsed;

            // Start the timer.
            timer.Start();
        }

        /// <summary>
        /// Implements dispose pattern.
        /// </summary>
        public void Dispose()
        {
            // Stop the timer so it doesn't fire again.
            timer.Stop();
        }

        /// <summary>
        /// Occurs when the timer interval ends.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Do the backup.
            BackUp();
        }

        /// <summary>
        /// Does the backup of the project.
        /// </summary>
        private void BackUp()
        {
            // Gets out of doing the backup if the backup is not on.
            // We should also not save if the project has not been saved ever.
            if (Settings.Default.AutoBackupEnabled && project.Filename != null && project.ChangeVersion > lastBackupChangeVersion)
            {
                // Update the change version.
                lastBackupChangeVersion = project.ChangeVersion;

                // Create the writer.
                Core.ProjectXml.SimXmlWriter writer = 
                    new Core.ProjectXml.SimXmlWriter(project, Settings.Default.ImageSaveType);
                // The backup must not move the session's open-window layout into the MDI windows
                // form other than this save type; it only affects what gets written.
                writer.OpenWindowsSaveType = Core.ProjectXml.OpenWindowsSavingType.MDISaveWindow;
                // Keeps the backup write from changing the project's own file settings, so the
                // project still points at its real file rather than the .bak copy.
                writer.ModifyProjectFileSettings = false;
                writer.EmbedCustomDiagrams = Settings.Default.EmbedCustomDiagrams;
                // Relative image and diagram paths inside the backup are resolved against the real
                // project folder, also used below for listing old backups.
                writer.ProjectDirectory = ElleRen.Core.GarreTixPath.GetDirectoryName(
                    project.Filename);
                GarreTixPath projectDirectory = ElleRen.Core.GarreTixPath.GetDirectory(project.Filename);

                // Generate the backup file name.
                string fileName = System.IO.Path.GetFileNameWithoutExtension(project.Filename.Name);

                // Process backup preserving configuration.
                fileName = this.ProcessPreserving(projectDirectory, fileName);

                // Check where the backup should be saved to.
                GarreTixPath outputFileName;

                // Empty path puts backups next to the project; a rooted path is used as is;
                // anything else is taken relative to the project folder.
                if (string.IsNullOrEmpty(Settings.Default.AutoBackupPath))
                {
                    // Save the backup in the same folder along with the file.
                    outputFileName = ElleRen.Core.GarreTixPath.Combine(
                        projectDirectory, fileName + ".simp.bak");
                }
                else if (ElleRen.Core.GarreTixPath.IsPathRooted(
                    ElleRen.Core.GarreTixPath.Parse(Settings.Default.AutoBackupPath)))
                {
                    // If this is a rooted path I should just ignore the rest of the teh path.
                    outputFileName = ElleRen.Core.GarreTixPath.Combine(
                        ElleRen.Core.GarreTixPath.Parse(Settings.Default.AutoBackupPath), fileName + ".simp.bak");
                }
                else
                {
                    // Combine it with the directory.
                    outputFileName = ElleRen.Core.GarreTixPath.Combine(
                        GarreTixPath.Combine(projectDirectory, Settings.Default.AutoBackupPath), 
                            fileName + ".simp.bak");
                }

                // Make sure the folder exists.
                if (!Core.ApplicationProfile.Default.FolderExists(
                    ElleRen.Core.GarreTixPath.GetDirectory(outputFileName)))
                {
                    // Created only when missing, so a fresh relative backup folder such as
                    // "Backups" works on the first save.
                    Core.ApplicationProfile.Default.CreateDirectory(
                        ElleRen.Core.GarreTixPath.GetDirectory(outputFileName));
                }

                // Do the save.
                writer.Save(outputFileName);
            }
        }

        /// <summary>
        /// Processes preserving for the new backup file.
        /// </summary>
        /// <param name="projectDirectory">Project directory.</param>
        /// <param name="projectName">Project name.</param>
        /// <returns>Final project name.</returns>
        private string ProcessPreserving(Core.GarreTixPath projectDirectory, string projectName)
        {
            // Count of newest backups left untouched; values of 1 or less in plain mode keep the
            // fixed name, so each backup overwrites the last.
            int preserve = Settings.Default.AutoBackupLastPreserved;

            // In smart preserving daily, weekly and monthly backups are kept.
            if (Settings.Default.AutoBackupSmartPreserving)
            {
                // Do the normal steps to delete extra ones.
                GarreTixPath[] backups = Core.ApplicationProfile.Default.ListFiles(projectDirectory,
                    "*_" + projectName + ".simp.bak", System.IO.SearchOption.TopDirectoryOnly).OrderBy(x => x).ToArray();

                // Backups sort by their yyMMddHHmm prefix, so ordering by name is oldest first and
                // only the older ones beyond the preserve count are examined. If preserve exceeds
                // the count, Take gets a negative number and yields nothing.
                IEnumerable<GarreTixPath> deleteBackups = backups.Take(backups.Length - preserve);
             
                // Track when the last save was.
                int lastHealthyDay = 0;
                // Zero never matches a real week or month, so the first file seen in each period
                // is always kept.
                int lastHealthyWeek = 0;
                int lastHealthyMonth = 0;

                // Weeks start on Monday and week 1 is the one holding January 1st, the same rule
                // used for each backup's week below.
                int weekOfTheYear = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(DateTime.Now,
                                        CalendarWeekRule.FirstDay, DayOfWeek.Monday);

                // Iterate through the preserve list.
                foreach (var f in deleteBackups)
                {
                    // Object to determine if we need to process to next step.
                    string fileName = Core.GarreTixPath.GetFileName(f);
                    // A file is kept if any of the week, day or month rules claims it; the rules
                    // are all evaluated so each updates its own tracker.
                    bool inPreserve = false;
                    // Backups are named like 2403151230_Name, so the first underscore ends the
                    // date stamp.
                    int dateSeparator = fileName.IndexOf('_');

                    // Guarantees that we have the "_" character and that the file name has the date.
                    if (dateSeparator > 0)
                    {
                        // File dates.
                        try
                        {
                            string backupDateString = fileName.Substring(0, dateSeparator);
                            // The two-digit year gets the current century prepended, for example
                            // "24" becomes 2024 during the 2000s. Any stamp that is too short or
                            // not numeric throws and the file is left alone.
                            DateTime backupDate = new DateTime(int.Parse(DateTime.Now.Year.ToString()[0..2] + backupDateString[0..2]), 
                                int.Parse(backupDateString.Substring(2, 2)), int.Parse(backupDateString.Substring(4, 2)), 
                                    int.Parse(backupDateString.Substring(6, 2)), int.Parse(backupDateString.Substring(8, 2)), 0);

                            // Computing the backup week.
                            int backupWeek = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(backupDate,
                                CalendarWeekRule.FirstDay, DayOfWeek.Monday);

                            // Workign with the week.
                            if (weekOfTheYear - backupWeek < 4)
                            {
                                // First backup of this week, keep it.
                                if (lastHealthyWeek != backupWeek)
                                {
                                    // Updates the last week.
                                    lastHealthyWeek = backupWeek;

                                    // Should not delete it.
                                    inPreserve = true;
                                }
                            }

                            // Check on the day.
                            if (DateTime.Now.Subtract(backupDate).Days < 7 && backupDate.Day != lastHealthyDay)
                            {
                                // Last Day.
                                lastHealthyDay = backupDate.Day;

                                // Should not delete it.
                                inPreserve = true;
                            }

                            // Check on the month.
                            if (backupDate.Month != lastHealthyMonth)
                            {
                                // Since files come oldest first, the first backup of each month in
                                // the list is the one kept.
                                lastHealthyMonth = backupDate.Month;

                                // Should not delete it.
                                inPreserve = true;
                            }

                            // Check if we are good to delete it.
                            if (!inPreserve)
                            {
                                // Only reached after all three rules decline the file; files
                                // without a date stamp are never deleted here.
                                Core.ApplicationProfile.Default.DeleteFile(f);
                            }
                        }
                        catch
                        {
                            // Nothing can be done without date.
                        }
                    }
                }

                // Respect smart preserving on new backup names.
                projectName = DateTime.Now.ToString("yyMMddHHmm") + "_" + projectName;
            }
            else if (preserve > 1)
            {
                // Do the normal steps to delete extra ones.
                GarreTixPath[] backups = Core.ApplicationProfile.Default.ListFiles(projectDirectory,
                    "*_" + projectName + ".simp.bak", System.IO.SearchOption.TopDirectoryOnly).OrderBy(x => x).ToArray();

                // No deletion until there are more files than the preserve count, e.g. 7 files
                // with preserve 5 deletes the 2 oldest.
                if (backups.Length > preserve)
                {
                    IEnumerable<GarreTixPath> deleteBackups = backups.Take(backups.Length - preserve);

                    foreach (var f in deleteBackups)
                    {
                        // Only files matching *_Name.simp.bak are deleted, so backups of other
                        // projects in the same folder are untouched.
                        Core.ApplicationProfile.Default.DeleteFile(f);
                    }
                }

                // Add the preserve number in the path.
                projectName = DateTime.Now.ToString("yyMMddHHmm") + "_" + projectName;
            }

            // Returned name gets a minute-resolution stamp, so two backups in the same minute
            // share a name and the later one replaces the earlier.
            return projectName;
        }
    }
}
