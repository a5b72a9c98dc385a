using System;
using System.Globalization;
using System.IO;

namespace ElleRen.Core.Activation
{
    /// <summary>
    /// The evaluation period of this machine: the first call records the day the trial began, in
    /// the machine's shared application data (the user's own when that cannot be written), and
    /// every call answers how many whole days have passed since.
    /// </summary>
    public static class ActivationUtils
    {
        private const string TrialFileName = "trial.dat";

        public static int GetTrialSpentDays()
        {
            DateTime start = ReadTrialStart(Environment.SpecialFolder.CommonApplicationData)
                ?? ReadTrialStart(Environment.SpecialFolder.LocalApplicationData)
                ?? RecordTrialStart();
            return Math.Max(0, (int)Math.Floor(DateTime.Now.Subtract(start).TotalDays));
        }

        private static string GetTrialFile(Environment.SpecialFolder folder)
        {
            return Path.Combine(Environment.GetFolderPath(folder), "ElleRen", TrialFileName);
        }

        private static DateTime? ReadTrialStart(Environment.SpecialFolder folder)
        {
            string file = GetTrialFile(folder);
            if (!File.Exists(file))
                return null;
            if (DateTime.TryParse(File.ReadAllText(file).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime start))
                return start;
            // An unreadable record counts as a trial that began long ago.
            return DateTime.MinValue;
        }

        private static DateTime RecordTrialStart()
        {
            DateTime start = DateTime.Now;
            foreach (var folder in new[] { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.LocalApplicationData })
            {
                try
                {
                    string file = GetTrialFile(folder);
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllText(file, start.ToString("o", CultureInfo.InvariantCulture));
                    return start;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                }
            }
            // Where the start cannot be recorded, the trial counts as spent.
            return DateTime.MinValue;
        }
    }
}
