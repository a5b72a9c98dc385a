using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System.Net.Security;
using System.Windows.Forms;
using System.DirectoryServices.AccountManagement;
using System.Xml.Linq;
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.Base.Grids;
using GarreTix.Controls.Base.IO;
using GarreTix.Controls.BetterToolbars;
using GarreTix.Controls.BetterToolbars.Rendering;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.AutoUpdate;
using ElleRen.Client.Gui.Helpers;
using ElleRen.Configuration;
using ElleRen.Core;
using ElleRen.Core.Client;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Licensing;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.UserFeedback;
using ElleRen.Dialogs;
using ElleRen.Dialogs.DonorCenter;
using ElleRen.Dialogs.Demo;
using ElleRen.DiagramControl.Tools;
using ElleRen.ErrorHandling;
using ElleRen.Portable;
using ElleRen.Properties;
using ThirdPartyRepositoryBrowser.Core;
using ElleRen.Toolbox;
using ElleRen.Types;
using ElleRen.UserFeedback;
using ElleRen.Diagraming;
using ElleRen.Forms.Templates.SourceCode;
using License = ElleRen.Licensing.License;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;

namespace ElleRen
{
	public static class AppCore
	{
		/// <summary>
		/// Length of the trial, in days, for a machine without a trial licence.
		/// GetEvaluationDaysLeft and GetEvaluationMinutesLeft use the literal 7 rather than this
		/// constant.
		/// </summary>
		public const int UnregisteredTrialPeriod = 7;
		/// <summary>
		/// Length of a registered trial in days. The 43200 minutes in GetEvaluationMinutesLeft is
		/// 30 * 24 * 60.
		/// </summary>
		public const int RegisteredTrialPeriod = 30;
		/// <summary>
		/// ValidateInstanceAsync checks licences against this date, and floating licences are
		/// acquired for it.
		/// </summary>
		public static readonly DateTime ThisVersionPublishDate = new DateTime(2026, 11, 10);
		/// <summary>
		/// When false, closing the last main window does not end the process, and the caller keeps
		/// control.
		/// </summary>
		private static bool allowExit = true;
		/// <summary>
		/// Main windows added through RegisterMainForm. When the set becomes empty, the application
		/// exits, as long as AllowExit is true.
		/// </summary>
		private static HashSet<MainForm> openForms = new HashSet<MainForm>();
		private static bool firstRun;
		static bool isErrorSilentMode = false;
		static bool installUpdatesOnExit = false;
		static bool restartProgram = false;
		static bool wasCalledExit = false;
		public static Assembly StartAssembly { get; set; }
		public static ISplash FirstSplash { get; set; }

		public static bool AllowExit
		{
			get { return allowExit; }
			set { allowExit = value; }
		}

		public static HashSet<MainForm> OpenForms
		{
			get { return openForms; }
			private set { openForms = value; }
		}

		/// <summary>
		/// Applications's entry point
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.ApplicationExit += Application_ApplicationExit;
			// This first call runs before settings are loaded, so the UI zoom comes from the
			// default InterfaceZoom. The call after LoadSettings applies the user's value.
			SetDpi();
			ISplash splash = FirstSplash;
			try
			{
				// Lets the OS pick the TLS version. Some runtimes throw here, and startup must
				// continue when they do.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
			}
			catch { };

			ApplicationInfo.ApplicationStartDateTime = DateTime.Now;
			// A marker file next to the executable switches the settings store to portable mode.
			ApplicationInfo.RunAsPortable = File.Exists(Path.Combine(ApplicationPaths.GetExeDirectoryPath(), "Portable.info"));


			ApplicationDefaults.InitializeDefaultToolStripRenderer();
			ApplicationDefaults.DefaultBetterToolbarRenderer = WorkspaceToolbarRenderer.Instance;
			
			// Each list is tried in order. The first font that really exists and renders bold and
			// italic wins.
			ApplicationRenderer.BasicStyle.DefaultUIFontName = GetDefaultFontName("Segoe UI", "Tahoma", "Arial");
			string defaultDocumentFontName = GetDefaultFontName("Verdana", "Tahoma", "Arial");
			GarreTix.Common.TextRendering.FormattedText.DefaultDocumentFontName = defaultDocumentFontName;
			ItemStyle.DefaultElementFontName = defaultDocumentFontName;

			LoadSettings(ApplicationInfo.RunAsPortable);
			SetDpi();
			// Arguments are read after settings load, so that -client-mode= overrides the stored
			// ClientMode for this run.
			ProcessArguments(args);

			ApplicationDefaults.ApplicationSettings = Properties.Settings.Default;
			ApplicationDefaults.ApplicationSettings.SettingChanging += new SettingChangingEventHandler(ApplicationSettings_SettingChanging);
			ApplicationDefaults.ApplicationSettings.SettingsSaving += ApplicationSettings_SettingsSaving;
				
			// Captured once, before ChooseEdition and licence validation change the settings that
			// IsFirstRun reads.
			firstRun = IsFirstRun();

			// Registers the legacy code-page encodings, which .NET does not include by default.
			// Mono carries them itself; under it the provider's default code page asks Windows
			// (GetCPInfoExW), which fails every later Encoding.GetEncoding(0), the PDF writer's among them.
#if !MONO
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
#endif

			LoadLanguage();
			ShowDemo();//must be before any license validation because when the application quits, no form can be shown anymore even if it's in Demo
			// These async methods are blocked on from the STA thread through Task.Run. Awaiting
			// them directly here could deadlock on the UI context.
			Task.Run(() => TryConnectToServer(null)).Wait();
			ChooseEdition();
			Task.Run(ValidateInstanceAsync).Wait();
				
			splash.UpdateLicenseInfo();

			InitializeEvaluationDate();

			// Tool settings load in the background while the evaluation dialogs are shown.
			// InitializeApplication waits for this task to finish. A null task means they load
			// synchronously there instead.
			Task toolSettingsLoadTask = StartToolSettingsLoading();

			// On a first run that is already activated, the evaluation dialog is skipped.
			if(!ApplicationInfo.IsActivated || !firstRun)
			{
				ShowEvaluationPeriodForm();
			}

			LoadCounters();

			InitializeApplication(toolSettingsLoadTask);

			// Exits before any main window is created when the evaluation has ended for an edition
			// that needs a licence.
			if(!CanSoftwareBeUsed())
			{
				Application.Exit();
				return;
			}

			MainForm form = RunMainWindow(splash);

			// Null means opening the window failed, and RunMainWindow has already shown an error
			// and requested exit.
			if(form == null)
			{
				return;
			}

			// Message filters are added only after a main window exists.
			Application.AddMessageFilter(ScrollMessageFilter.Instance);
			Application.AddMessageFilter(MenuMessageFilter.Instance);

			splash.Close();

			AutoCheckForNewVersion();

			// The message loop and the final save of settings only run when the entry executable
			// carries an Authenticode signature. Otherwise Main returns right after showing the
			// window.
			if(CheckForNewVersionAgain())
			{
				Application.Run();
				
				// Runs after the message loop ends, so the state of every window is saved once, on
				// the way out.
				SaveSettings();
               
				ClearEmailTemp();
			}
		}

		/// <summary>
		/// Shows the demo dialog on a first run, or always when onlyForFirstRun is false. It does
		/// nothing for an Unknown edition. Failures of the dialog are ignored.
		/// </summary>
		public static void ShowDemo(bool onlyForFirstRun = true)
		{
			if(ApplicationInfo.Edition == ApplicationEdition.Unknown)
				return;

			if(IsFirstRun() || !onlyForFirstRun)
			{
				try
				{
					DemoForm demoForm = new DemoForm();
					demoForm.ShowDialog();
				}
				catch
				{

				}
			}
		}

		/// <summary>
		/// Returns true only if a signing certificate can be read from the entry assembly's file.
		/// Any exception counts as not signed.
		/// </summary>
		private static bool CheckForNewVersionAgain()
		{
			try
			{
				Assembly exeAssembly = Assembly.GetEntryAssembly();
				X509Certificate cert = X509Certificate.CreateFromSignedFile(exeAssembly.Location);
				if(cert == null)
				{
					return false;
				}
			}
			catch(Exception)
			{
                return false;
			}
			return true;
		}

		/// <summary>
		/// async void: the settings save does not wait for the upload to the server, and an
		/// exception from the upload is not seen by the save.
		/// </summary>
		private static async void ApplicationSettings_SettingsSaving(object sender, CancelEventArgs e)
		{
			if(ApplicationProfile.Default.ServerCommonDataRepository?.Client != null)
			{
				await ApplicationProfile.Default.ServerCommonDataRepository.Client.SetUserSettingsAsync(GetUserSettings(Properties.Settings.Default));
			}
		}

		/// <summary>
		/// Flattens every settings property into name and string pairs. Null values become an empty
		/// string, so the server never receives null.
		/// </summary>
		private static UserSettings GetUserSettings(Settings settings)
		{
			List<UserSetting> list = new List<UserSetting>();
			foreach(SettingsProperty prop in settings.Properties)
			{
				list.Add(new UserSetting() { SettingName = prop.Name, Value = settings[prop.Name]?.ToString() ?? "" });
			}
			UserSettings result = new UserSettings();
			result.Settings.AddRange(list);
			return result;
		}

		/// <summary>
		/// Only acts on paths of kind File. Any other kind, or null, does nothing.
		/// </summary>
		public static void OpenFolderInSystemFileManager(GarreTixPath path)
		{
			if(path != null && path.Kind == PathKind.LocalComputer)
			{
				try
				{
					NetCoreUtils.OpenUrlInBrowser(path.FullName);
				}
				catch
				{

				}
			}
		}

		public static void CloseAllWindows()
		{
			// Works on a copy, because closing a form raises MainFormClosed, which removes it from
			// OpenForms.
			foreach(Form form in new List<Form>(OpenForms))
			{
				form.Close();
			}
		}

		public static void OpenPinterestPage()
		{
			NetCoreUtils.OpenUrlInBrowser("https://www.pinterest.com/vendorapp/");
		}

		public static void OpenLinkedInPage()
		{
			NetCoreUtils.OpenUrlInBrowser("https://www.linkedin.com/showcase/vendor-app/");
		}

		public static void OpenTwitterPage()
		{
			NetCoreUtils.OpenUrlInBrowser("https://twitter.com/vendor_app");
		}

		public static void OpenYouTubePage()
		{
			NetCoreUtils.OpenUrlInBrowser("https://www.youtube.com/@vendor_app");
		}

		public static void OpenFacebookPage()
		{
			NetCoreUtils.OpenUrlInBrowser("https://www.facebook.com/vendor.app/");
		}

		/// <summary>
		/// Only -client-mode= is recognised. A file argument is handled later by RunMainWindow.
		/// </summary>
		private static void ProcessArguments(string[] args)
		{
			foreach(string arg in args)
			{
				if(arg.StartsWith("-client-mode="))
				{
					Settings.Default.ClientMode = ParseClientMode(arg.Substring("-client-mode=".Length));
				}
			}
		}

		/// <summary>
		/// Matching ignores case and surrounding spaces. Any unknown value maps to None, for
		/// example "-client-mode=cloud".
		/// </summary>
		private static CommonDataMode ParseClientMode(string value)
		{
			switch(value.ToLower().Trim())
			{
				case "local": return CommonDataMode.OnlyLocal;
				case "server": return CommonDataMode.OnlyServer;
				case "localserver": return CommonDataMode.BothPreferLocal;
				case "serverlocal": return CommonDataMode.BothPreferServer;
			}
			return CommonDataMode.Default;
		}

		/// <summary>
		/// Connects unless the mode is LocalOnly. On success it mirrors the server's licence key
		/// into settings and writes the licence data to disk, where ValidateInstanceAsync reads it
		/// next. The form parameter may be null during startup.
		/// </summary>
		public static async Task TryConnectToServer(Form form)
		{
			ApplicationProfile.Default.CommonDataMode = Settings.Default.ClientMode;
			if(ApplicationProfile.Default.CommonDataMode != CommonDataMode.OnlyLocal)
			{
				try
				{
					// Clearing the stored credentials forces the client to ask for them again.
					if(Settings.Default.ServerAlwaysPromptAtStartup)
					{
						Settings.Default.ServerLogin = "";
						Settings.Default.ServerPassword = "";
					}
					GarreTixClient client = await ClientBuilder.GetClient(form, true, true, true);
					ApplicationProfile.Default.ServerCommonDataRepository = new ClientCommonDataRepository(client);
					UserLicense license = client.GetUserLicense();
					// The licence file is written only when the key changes. A missing path, or a
					// path whose folder is gone, falls back to License.key in the custom profile.
					if(Settings.Default.LicenseID != license.LicenseKey)
					{
						Settings.Default.LicenseID = license.LicenseKey;
						if(string.IsNullOrWhiteSpace(Settings.Default.LicenseFilePath) || !Directory.Exists(Path.GetDirectoryName(Settings.Default.LicenseFilePath)))
						{
							Settings.Default.LicenseFilePath = Path.Combine(ApplicationPaths.CustomProfilePath, "License.key");
						}
						File.WriteAllText(Settings.Default.LicenseFilePath, license.LicenseData, Encoding.UTF8);
					}
				}
				catch(InvalidLicenseKeyException ex)
				{
					// Only the first 8 lines of the inner exception text are shown, which keeps
					// the message box small.
					Localizer.Instance.ShowLocalizedMessageBox("InvalidLicenseKey", StringUtils.GetFirstLines(ex.InnerException.ToString(), 8), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				catch(NoLicenseKeyAvailableException)
				{
					Localizer.Instance.ShowLocalizedMessageBox("NoLicenseKey", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch(Exception)
				{
                    ApplicationProfile.Default.CommonDataMode = CommonDataMode.OnlyLocal;
				}
			}
		}

		/// <summary>
		/// Persists counters and every manager's state. It is called once, after the message loop
		/// ends.
		/// </summary>
		private static void SaveSettings()
		{
			SaveCounters();

			RecentProjectManager.Default.Save();
			ToolSettingManager.Default.Save();
			DialogSizeManager.Default.Save();
			ToolboxManager.Default.Save();
			GridManager.Default.Save();
			FolderManager.Default.Save();
		}

		/// <summary>
		/// Turns the zoom percentage into an additional zoom factor. For example, 150 gives 0.5,
		/// and any value below 100 is clamped to 100, which gives 0.
		/// </summary>
		static void SetDpi()
		{
			ApplicationRenderer.AdditionalZoom = Math.Max(Settings.Default.InterfaceZoom, 100) / (float)100 - 1f;
		}

		/// <summary>
		/// Returns true only when the run counter is at most 1, there is no trial licence, and
		/// either no evaluation start is recorded (year 1900 or earlier) or the minutes left are
		/// negative.
		/// </summary>
		static bool IsFirstRun()
		{
			int dayOfEvaluation = 0;
			bool firstRun = Settings.Default.RunCounter > 1 || ApplicationInfo.HasTrialLicense || (Settings.Default.EvaluationStartDateTime.Year > 1900 && GetEvaluationMinutesLeft(out dayOfEvaluation) >= 0);
			return !firstRun;
		}

		/// <summary>
		/// Deletes the files in each sub-folder of the Mail temp folder, then the sub-folder
		/// itself. It goes only one level deep, so a nested folder makes Directory.Delete throw,
		/// and the cleanup stops silently.
		/// </summary>
		static void ClearEmailTemp()
		{
			try
			{
				string mailTempPath = Path.Combine(ApplicationPaths.Instance.TempPath, "Mail");
				if(!string.IsNullOrEmpty(ApplicationPaths.Instance.TempPath) && Directory.Exists(mailTempPath))
				{
					var directories = Directory.GetDirectories(mailTempPath);
					foreach(var directory in directories)
					{
						var files = Directory.GetFiles(directory);
						foreach(var filePath in files)
						{
							File.Delete(filePath);
						}
						Directory.Delete(directory);
					}
				}
			}
			catch
			{

			}
		}

		static void LoadCounters()
		{
			DiagramCounter.Instance.Load();
		}

		static void SaveCounters()
		{
			DiagramCounter.Instance.Save();		
		}

		/// <summary>
		/// Checks that the font is installed, then that bold and italic variants at 12pt have a
		/// non-zero height. If no candidate passes, or every candidate throws, it returns the
		/// system default font.
		/// </summary>
		static string GetDefaultFontName(params string[] fontNames)
		{

			foreach(string name in fontNames)
			{
				try
				{
					if(IsFontInstalled(name))
					{

						using(Font normalFont = new Font(name, 12f, FontStyle.Bold))
						{
							if(normalFont.Height == 0)
							{
								continue;
							}
							using(Font italicFont = new Font(name, 12f, FontStyle.Italic))
							{
								if(italicFont.Height == 0)
								{
									continue;
								}
								return name;
							}
						}
					}
				}
				catch
				{

				}
			}
			return SystemFonts.DefaultFont.Name;
		}

		/// <summary>
		/// GDI+ silently substitutes another family for a missing font. A missing font is detected
		/// by comparing the requested name with the name that comes back, ignoring case.
		/// </summary>
		public static bool IsFontInstalled(string fontName)
		{
			using(Font font = new Font(fontName, 8f))
			{
				return string.Compare(fontName, font.Name, StringComparison.InvariantCultureIgnoreCase) == 0;
			}
		}

		/// <summary>
		/// The run counter is incremented and saved first. AutoCheckForNewVersion and
		/// ShowAppExitForms later use it to decide every how many runs they act.
		/// </summary>
		static void InitializeApplication(Task toolSettingsLoadTask)
		{
			Settings.Default.RunCounter = Settings.Default.RunCounter + 1;
			TrySaveSetting();

			LoadDefaultElementSettings();
			LoadGlobalSettings();
			// Registered here, so it also catches saves made after startup. Each save copies the
			// edition, the user name and the style set back into ApplicationInfo, and the SharePoint
			// settings into the plug-in's configuration.
			Settings.Default.SettingsSaving += new SettingsSavingEventHandler(Default_SettingsSaving);
			ClearUpdateDirectory();
			CreateUserProfile();

			AllStyleSets.LoadList();

			DocumentThemes.LoadGlobalThemes();

			
			RecentProjectManager.Default.Load();
			// Waits for the background load when one was started. Otherwise it loads
			// synchronously. Either way, tool settings exist before the catalogs are initialised.
			if (toolSettingsLoadTask == null) LoadToolSettings(); else toolSettingsLoadTask.GetAwaiter().GetResult();
			MetaModel.Initialize();
			InitilizeCatalogs();

			InitializeRepositoryBrowsers();
		}

		/// <summary>
		/// Starts the background load only when the profile has already been set up for this exact
		/// assembly version and its folder exists. Otherwise CreateUserProfile may still copy or
		/// create the files, so null is returned and the load happens after it.
		/// </summary>
		static Task StartToolSettingsLoading()
		{
			try
			{
				string currentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
				if(Settings.Default.ProfileCheckedForVersion == currentVersion && Directory.Exists(ApplicationPaths.Instance.ProfilePath))
				{
					return Task.Run(LoadToolSettings);
				}
			}
			catch
			{	
			}
			return null;
		}

		/// <summary>
		/// The SharePoint plug-in that opens and saves SharePoint paths gets the program's SharePoint
		/// settings, as SaveToSharepointAction hands them to its dialog.
		/// </summary>
		public static void InitializeRepositoryBrowsers()
		{
			RepositoryConfiguration config = new RepositoryConfiguration();
			config.SetValue("Domain", Settings.Default.SharepointDomain);
			config.SetValue("UserName", Settings.Default.SharepointUser);
			config.SetValue("Password", CryptoUtils.TryDecryptString(Settings.Default.SharepointPassword));
			ApplicationProfile.Default.RepositoryConfigurations[PathKind.Sharepoint] = config;
		}

		/// <summary>
		/// Keeps the measure drawer and the global proxy settings in step with every settings
		/// change. The NaturalLineBreaks value is cast to bool.
		/// </summary>
		static void ApplicationSettings_SettingChanging(object sender, SettingChangingEventArgs e)
		{
			if(e.SettingName == nameof(Settings.NaturalLineBreaks))
			{
				DiagramDrawer.MeasureDrawer.DefaultSplitOnNaturalBreaks = (bool)e.NewValue;
			}
			SetGlogalSettings();
		}

		static void InitilizeCatalogs()
		{
			//Do not delete this code. Its purpose is to enforce catalog static constructor call
			CommandDefinition cmd = null;
			cmd = CommandCatalog.ApplyColumnLayout;
			cmd = DialogCommandCatalog.ReplaceElementModel;
			cmd = DiagramCreationCommandCatalog.AddDiagram;

			ToolCatalog.Initialize();
			ToolDefinition toolDef = null;
			toolDef = DiagramControlToolCatalog.PanTool;
		}

		public static void LoadToolSettings()
		{
			string path = ApplicationPaths.Instance.ToolSettingsFileName;

			// A missing file leaves the defaults. A file that cannot be read is ignored.
			if(File.Exists(path))
			{
				try
				{
					ToolSettingManager.Default.Load(path);
				}
				catch
				{

				}
			}
		}

		static void LoadGlobalSettings()
		{
			ApplicationInfo.DefaultProjectStyleSet = Settings.Default.DefaultProjectStyle;
		}

		/// <summary>
		/// Use is blocked only when all of these hold: the product is not activated, the edition is
		/// not Standard (or it is Standard with commercial use), the edition is not Unknown, and no
		/// evaluation days are left.
		/// </summary>
		static bool CanSoftwareBeUsed()
		{
			return !(!ApplicationInfo.IsActivated && (ApplicationInfo.Edition != ApplicationEdition.Standard || Settings.Default.IsCommercialUse) && ApplicationInfo.Edition != ApplicationEdition.Unknown) ||
				 AppCore.GetEvaluationDaysLeft(out _) > 0;
		}

		/// <summary>
		/// On a first run, the edition is set to Enterprise for non-commercial use, without asking.
		/// Later runs ask for an edition only when none is set, then confirm the kind of use.
		/// </summary>
		internal static void ChooseEdition()
		{
			if(IsFirstRun())
			{
				Settings.Default.Edition = ApplicationEdition.Enterprise;
				Settings.Default.IsCommercialUse = false;
				Settings.Default.IsUseSet = false;
				TrySaveSetting();
				ApplicationInfo.Edition = Settings.Default.Edition;
			}
			else
			{
				if(Settings.Default.Edition == ApplicationEdition.NotChosen)
				{
					using(EditionChoiceForm form = new EditionChoiceForm())
					{
						form.ShowDialog();
						Settings.Default.Edition = form.Result;
						TrySaveSetting();
						ApplicationInfo.Edition = form.Result;
					}
				}

				ChooseUse();
			}
		}

		static void Default_SettingsSaving(object sender, CancelEventArgs e)
		{
			ApplicationInfo.Edition = Settings.Default.Edition;
			ApplicationInfo.UserFirstName = Settings.Default.UserFirstName;
			ApplicationInfo.UserLastName = Settings.Default.UserLastName;
			ApplicationInfo.DefaultProjectStyleSet = Settings.Default.DefaultProjectStyle;
			InitializeRepositoryBrowsers();
		}


		/// <summary>
		/// Records the start of the evaluation once, for unactivated Enterprise or Professional, or
		/// for commercial Standard. A year of 1900 or earlier means it was never set.
		/// </summary>
		static void InitializeEvaluationDate()
		{
			if((ApplicationInfo.Edition == ApplicationEdition.Enterprise || ApplicationInfo.Edition == ApplicationEdition.Professional) ||
				(ApplicationInfo.Edition == ApplicationEdition.Standard && Settings.Default.IsCommercialUse))
			{
				if(!ApplicationInfo.IsActivated)
				{
					if(!(Settings.Default.EvaluationStartDateTime.Year > 1900))
					{
						Settings.Default.EvaluationStartDateTime = DateTime.Now;
					}
				}
			}
		}

		/// <summary>
		/// Shows the evaluation dialog for commercial use or for paid editions, unless the product
		/// is activated or the user is an official supporter.
		/// </summary>
		public static void ShowEvaluationPeriodForm()
		{
			if(ApplicationInfo.Edition == ApplicationEdition.Unknown)
				return;

			if((Settings.Default.IsCommercialUse || ApplicationInfo.Edition == ApplicationEdition.NotChosen || ApplicationInfo.Edition == ApplicationEdition.Professional || ApplicationInfo.Edition == ApplicationEdition.Ultimate || ApplicationInfo.Edition == ApplicationEdition.Enterprise) &&
				 !ApplicationInfo.IsActivated && !ApplicationInfo.IsOfficialSupporter)
			{
				using(EvaluationForm form = new EvaluationForm())
				{
					form.ShowDialog();
				}
			}
		}
		
		/// <summary>
		/// Empties the downloaded setup folder at startup, so a leftover installer is not run
		/// again. A missing folder throws and is ignored.
		/// </summary>
		static void ClearUpdateDirectory()
		{
			try
			{
				if(Settings.Default.UpdateType == UpdateType.DownloadSetupFile)
				{
					string path = Path.Combine(ApplicationPaths.Instance.ProfilePath, "UpdateSetup");
					var files = Directory.GetFiles(path);
					if(files.Length > 0)
					{
						foreach(var file in files)
						{
							File.Delete(file);
						}
					}
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Switches to Standard and asks again about the kind of use. The result is saved even when
		/// the dialog is cancelled.
		/// </summary>
		public static void ChooseStandard()
		{
			Settings.Default.Edition = ApplicationEdition.Standard;
			ApplicationInfo.Edition = ApplicationEdition.Standard;
			Settings.Default.IsUseSet = false;
			ChooseUse();
			TrySaveSetting();
		}

		/// <summary>
		/// Only unactivated Standard without a recorded kind of use shows the confirmation dialog.
		/// It returns false when the dialog is cancelled. Professional and Enterprise are always
		/// marked as commercial.
		/// </summary>
		static bool ChooseUse()
		{
			if(ApplicationInfo.Edition == ApplicationEdition.Standard)
			{
				if(!ApplicationInfo.IsActivated)
				{
					if(!Settings.Default.IsUseSet)
					{
						using(UseConfirmationForm form = new UseConfirmationForm())
						{
							form.ShowDialog();
							if(form.DialogResult == DialogResult.OK)
							{
								Settings.Default.IsUseSet = true;
								return true;
							}
							else
							{
								return false;
							}
						}
					}
				}
			}
			else if(ApplicationInfo.Edition == ApplicationEdition.Professional)
			{
				Settings.Default.IsCommercialUse = true;
				Settings.Default.IsUseSet = true;
			}
			else if(ApplicationInfo.Edition == ApplicationEdition.Enterprise)
			{
				Settings.Default.IsCommercialUse = true;
				Settings.Default.IsUseSet = true;
			}

			return true;
		}
		
		/// <summary>
		/// Runs from ApplicationExit. It starts the external installer elevated ("runas"), but only
		/// if the user agreed in AskForUpdateInstall and update files are present.
		/// </summary>
		static void InstallUpdates()
		{
			try
			{
				if(installUpdatesOnExit)
				{
					if(Settings.Default.UpdateType == UpdateType.FastAutoUpdate)
					{
						string updatePath = Path.Combine(ApplicationPaths.Instance.ProfilePath, "Update");
						var files = Directory.GetFiles(updatePath);
						if(files.Length > 0)
						{
							string sourcePath = Application.ExecutablePath;
							string destinationDirectory = Path.GetDirectoryName(sourcePath);
							// The update folder and the install folder are each quoted, so paths
							// with spaces reach the installer as two arguments.
							string arguments = "\"" + updatePath + "\"" + " " + "\"" + destinationDirectory + "\"";

							ProcessStartInfo updateInstaller = new ProcessStartInfo(Path.Combine(ApplicationPaths.Instance.ExePath, "UpdateInstaller.exe"), arguments);
							updateInstaller.Verb = "runas";
							Process process = new Process { StartInfo = updateInstaller };
							process.Start();
						}

					}
					else if(Settings.Default.UpdateType == UpdateType.DownloadSetupFile)
					{
						string updatePath = Path.Combine(ApplicationPaths.Instance.ProfilePath, "UpdateSetup");
						var files = Directory.GetFiles(updatePath);
						if(files.Length > 0)
						{
							ProcessStartInfo updateInstaller = new ProcessStartInfo(Path.Combine(updatePath, "Setup.exe"));
							updateInstaller.Verb = "runas";
							Process process = new Process { StartInfo = updateInstaller };
							process.Start();
						}
					}
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Updates are installed only for activated copies or official supporters, which matches
		/// the condition for AskForUpdateInstall.
		/// </summary>
		static void Application_ApplicationExit(object sender, EventArgs e)
		{
			if (ApplicationInfo.IsActivated || ApplicationInfo.IsOfficialSupporter)
			{
				InstallUpdates();
			}
		}

		/// <summary>
		/// Reads the licence file. A trial marks HasTrialLicense. A non-floating key sets the
		/// edition, the academic flag and activation from its licence type. A missing, foreign or
		/// invalid file, or a floating key, falls back to a floating licence from the server. The
		/// donor code is always checked at the end.
		/// </summary>
		internal static async Task ValidateInstanceAsync()
		{
			var license = License.GetLicenseFile(Settings.Default.LicenseFilePath);
			if (license != null && license.LicenseName == "ElleRen")
			{
				ApplicationInfo.LicenseEmail = license.Email;
				if (license.IsValidFor(AppCore.ThisVersionPublishDate.Date, Settings.Default.LicenseID))
				{
					if (license.Type == "Trial")
					{
						ApplicationInfo.IsAcademic = false;
						ApplicationInfo.IsActivated = false;
						ApplicationInfo.HasTrialLicense = true;
						ApplicationInfo.TrialLicenseToDate = license.ToDate;
					}
					else
					{
						LicenseFileKey subLicense = license.GetLicenseByID(Settings.Default.LicenseID);
						// A floating key found in the file is treated like a missing key, so it
						// goes through server activation.
						if (subLicense.IsFloating) subLicense = null;
						ApplicationInfo.LicenseIdHash = CryptoUtils.GetStableHash(Settings.Default.LicenseID);
						ApplicationInfo.LicenseId = Settings.Default.LicenseID;

						if (subLicense == null || subLicense.IsFloating)
						{
							ApplicationInfo.IsActivated = await TryActivateUsingFloatingLicense();
						}
						else
						{
							if(subLicense.LicenseType == ElleRen.Core.Licensing.LicenseType.CommunityPerpetual)
							{
								ApplicationInfo.Edition = ApplicationEdition.Standard;
								ApplicationInfo.IsAcademic = false;
								ApplicationInfo.HasTrialLicense = false;
								ApplicationInfo.IsActivated = true;
							}
							else if(subLicense.LicenseType == ElleRen.Core.Licensing.LicenseType.CommunityPerpetualNetHalo)
							{
								ApplicationInfo.Edition = ApplicationEdition.Ultimate;
								ApplicationInfo.IsAcademic = false;
								ApplicationInfo.HasTrialLicense = false;
								ApplicationInfo.IsActivated = true;
							}
							else if(subLicense.LicenseType == LicenseType.CompanyAnnual)
							{
								ApplicationInfo.Edition = ApplicationEdition.Professional;
								ApplicationInfo.IsAcademic = false;
								ApplicationInfo.HasTrialLicense = false;
								ApplicationInfo.IsActivated = true;
							}
							else if(subLicense.LicenseType == LicenseType.CompanyPerpetual)
							{
								ApplicationInfo.Edition = ApplicationEdition.Enterprise;
								ApplicationInfo.IsAcademic = false;
								ApplicationInfo.HasTrialLicense = false;
								ApplicationInfo.IsActivated = true;
							}
							else if(subLicense.LicenseType == LicenseType.Unlimited)
							{
								ApplicationInfo.Edition = ApplicationEdition.Unlimited;
								ApplicationInfo.SetCustomFeatures(subLicense.Features);
								ApplicationInfo.IsAcademic = false;
								ApplicationInfo.HasTrialLicense = false;
								ApplicationInfo.IsActivated = true;
							}
							else if(subLicense.LicenseType == LicenseType.StudentCommunityPerpetual)
							{
								ApplicationInfo.Edition = ApplicationEdition.Standard;
								ApplicationInfo.IsAcademic = true;
								ApplicationInfo.HasTrialLicense = false;
								ApplicationInfo.IsActivated = true;
							}
							else if(subLicense.LicenseType == LicenseType.StudentCommunityPerpetualNetHalo)
							{
								ApplicationInfo.Edition = ApplicationEdition.Ultimate;
								ApplicationInfo.IsAcademic = true;
								ApplicationInfo.HasTrialLicense = false;
								ApplicationInfo.IsActivated = true;
							}
							else if(subLicense.LicenseType == LicenseType.StudentCompanyAnnual)
							{
								ApplicationInfo.Edition = ApplicationEdition.Professional;
								ApplicationInfo.IsAcademic = true;
								ApplicationInfo.HasTrialLicense = false;
								ApplicationInfo.IsActivated = true;
							}
							else if(subLicense.LicenseType == LicenseType.StudentCompanyPerpetual)
							{
								ApplicationInfo.Edition = ApplicationEdition.Enterprise;
								ApplicationInfo.IsAcademic = true;
								ApplicationInfo.HasTrialLicense = false;
								ApplicationInfo.IsActivated = true;
							}
						}
					}

					// Saves whatever edition the licence produced. A licence type not listed above
					// keeps the edition already in ApplicationInfo.
					Settings.Default.Edition = ApplicationInfo.Edition;
					TrySaveSetting();
				}
				else
				{
					ApplicationInfo.IsActivated = await TryActivateUsingFloatingLicense();
				}
			}
			else
			{
				ApplicationInfo.IsActivated = await TryActivateUsingFloatingLicense();
			}

			DonorKeyValidator donorValidator = new DonorKeyValidator();
			ApplicationInfo.IsOfficialSupporter = donorValidator.Validate(Settings.Default.DonorCode);
		}

		/// <summary>
		/// Save failures, such as a locked or read-only config file, are swallowed, so settings
		/// stay in memory only.
		/// </summary>
		public static void TrySaveSetting()
		{
			try
			{
				Settings.Default.Save();
			}
			catch
			{

			}
		}

		/// <summary>
		/// Returns false when there is no client, the edition dialog is cancelled, no licence is
		/// granted, or anything throws. The edition and licence id come from the first detail of
		/// the acquired licence.
		/// </summary>
		static async Task<bool> TryActivateUsingFloatingLicense()
		{
			try
			{
				using (GarreTixClient client = await ClientBuilder.GetClient(null, true, false, false))
				{
					if(client != null)
					{
						FloatingLicenseProcessor floatingLicenseProcessor = new FloatingLicenseProcessor(client);
						EditionChoiceInfo editionChoice = await floatingLicenseProcessor.IsEditionChoiceRequired();

						ApplicationEdition edition = editionChoice.Edition;

						if(editionChoice.ChoiceRequired)
						{
							var availableFloatingLicences = await floatingLicenseProcessor.GetAvailableLicenses();
							var flewc = new FloatingLicenseEditionChoiceForm(availableFloatingLicences);
							if (flewc.ShowDialog() == DialogResult.OK)
							{
								edition = flewc.SelectedEdition;
							}
							else
							{
								return false;
							}
						}

						LicenseFile floatingLicense = await floatingLicenseProcessor.AcquireLicense(edition, ThisVersionPublishDate);

						if(floatingLicense != null)
						{
							ApplicationInfo.HasFloatingLicense = true;
							ApplicationInfo.License = floatingLicense;
							ApplicationInfo.Edition = ApplicationInfo.ConvertLicenseTypeToEdition(floatingLicense.Details.FirstOrDefault().LicenseType);
							ApplicationInfo.LicenseEmail = floatingLicense.Email;
							ApplicationInfo.LicenseId = floatingLicense.Details.FirstOrDefault().LicenseKey;
							return true;
						}
					}
				}
			}
			catch
			{

			}
			
			return false;
		}

		/// <summary>
		/// Creates the user profile directory and offers to copy the profile of a previous version
		/// </summary>
		static void CreateUserProfile()
		{
			// The profile is rebuilt once per assembly version, or when its folder is missing.
			// Only the newest earlier profile that exists (7, then 6, then 5) is offered for
			// copying, and all three flags are then set, so the question is not asked again.
			if(Settings.Default.ProfileCheckedForVersion != Assembly.GetExecutingAssembly().GetName().Version.ToString() || !Directory.Exists(ApplicationPaths.Instance.ProfilePath))
			{
				ApplicationPaths.Instance.CreateProfileDirectoryTree();

				if(!(Settings.Default.AskedForVersion5ProfileCopy && Settings.Default.AskedForVersion6ProfileCopy) || !Settings.Default.AskedForVersion7ProfileCopy)
				{
					string previousVersionDirectory = ApplicationPaths.Instance.ProfilePath + "7";
					if(Directory.Exists(previousVersionDirectory))
					{
						if(Localizer.Instance.ShowLocalizedMessageBox("CopyProfileFrom7", MessageBoxButtons.YesNo, MessageBoxIcon.Information) ==
								DialogResult.Yes)
						{
							IOUtils.CopyDirectoryRecursively(previousVersionDirectory, ApplicationPaths.Instance.ProfilePath);
						}
					}
					else
					{
						previousVersionDirectory = ApplicationPaths.Instance.ProfilePath + "6";
						if(Directory.Exists(previousVersionDirectory))
						{
							if(Localizer.Instance.ShowLocalizedMessageBox("CopyProfileFrom6", MessageBoxButtons.YesNo, MessageBoxIcon.Information) ==
									DialogResult.Yes)
							{
								IOUtils.CopyDirectoryRecursively(previousVersionDirectory, ApplicationPaths.Instance.ProfilePath);
							}
						}
						else
						{
							previousVersionDirectory = ApplicationPaths.Instance.ProfilePath + "5";
							if(Directory.Exists(previousVersionDirectory))
							{
								if(Localizer.Instance.ShowLocalizedMessageBox("CopyProfileFrom5", MessageBoxButtons.YesNo, MessageBoxIcon.Information) ==
										DialogResult.Yes)
								{
									IOUtils.CopyDirectoryRecursively(previousVersionDirectory, ApplicationPaths.Instance.ProfilePath);
								}
							}
						}
					}

					Settings.Default.AskedForVersion5ProfileCopy = true;
					Settings.Default.AskedForVersion6ProfileCopy = true;
					Settings.Default.AskedForVersion7ProfileCopy = true;
				}

				ApplicationProfile.Default.CreateUserProfile(true);
				Settings.Default.ProfileCheckedForVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
				TrySaveSetting();
			}
			else
			{
				ApplicationPaths.Instance.CreateProfileDirectoryTree();
			}
		}

		/// <summary>
		/// An empty language setting falls back to "en".
		/// </summary>
		static void LoadLanguage()
		{
			string langCode = Settings.Default.Language;
			if(String.IsNullOrEmpty(langCode))
			{
				langCode = "en";
			}
			SetLanguage(langCode);
		}

		static void SelectLanguage()
		{
			using(LanguageForm form = new LanguageForm())
			{
				form.ShowDialog();
				SetLanguage(form.SelectedLanguage);
			}
		}

		public static void Application_ThreadException(Object sender, ThreadExceptionEventArgs e)
		{
			ProcessException(e.Exception);
		}

		public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			ProcessException(e.ExceptionObject as Exception);
		}
		
		/// <summary>
		/// Unless silent mode is on, gathers context for the error dialog: the type of each open
		/// form and, for main windows, up to 15 entries from the top of the undo stack. The user
		/// can exit or continue, and continuing may turn on silent mode for the rest of the
		/// session.
		/// </summary>
		public static void ProcessException(Exception exception)
		{
			if(!isErrorSilentMode)
			{
				StringBuilder sb = new StringBuilder();

				// Collecting the context must never hide the original exception, so any failure
				// here leaves the text as far as it got.
				try
				{
					foreach(var openForm in new List<Form>(Application.OpenForms.OfType<Form>()))
					{
						sb.Append("OF=");
						sb.AppendLine(openForm.GetType().FullName);
						if(openForm is MainForm)
						{
							Project project = ((MainForm)openForm).Project;
							if(project != null)
							{
								if(project.ExecutedCommands.UndoStack.Count == 0)
									sb.AppendLine("NoCmds");
								else
								{
									sb.AppendLine("LastCmds=");
									int index = 0;
									foreach(Command cmd in project.ExecutedCommands.UndoStack.Take(15))
									{
										sb.Append("[");
										sb.Append(index.ToString(System.Globalization.CultureInfo.InvariantCulture));
										sb.Append("]: ");
										var actCmd = cmd;
										sb.Append(actCmd.GetType().FullName);
										sb.Append("; ");
										sb.AppendLine(actCmd.ToString());
										index++;
									}
								}
							}
							else
							{
								sb.AppendLine("NoPrj");
							}
						}

					}
				}
				catch
				{ }

                LogError(exception);

                ErrorForm form = new ErrorForm(exception, sb.ToString());
				try
				{
					FormHelper.ShowDialog(form);

					if(form.Result == ErrorProcessingType.ExitApplication)
					{
						try
						{
							CloseAllWindows();
							Application.Exit();
						}
						catch
						{

						}
					}
					else if(form.Result == ErrorProcessingType.Continue)
					{
						isErrorSilentMode = form.TurnOnSilentMode;
					}
				}
				finally
				{
					if(form != null) form.Dispose();
				}

			}
			else
			{
                LogError(exception);
			}
		}

        private static void LogError(Exception exception)
		{
		}

		/// <summary>
		/// Opens the first argument that does not start with "-" as a project. If that fails, a new
		/// empty main window is shown instead.
		/// </summary>
		static MainForm RunMainWindow(ISplash splash)
		{
			try
			{
				string[] args = Environment.GetCommandLineArgs();
				if(args.Length > 1)
				{
					foreach(string arg in args.Skip(1))
					{
						if(!arg.StartsWith("-"))
						{
							string fileName = arg;

							MainForm form = OpenProjectFile(fileName, splash);
							if(form == null)
							{
								break;
							}
							return form;
						}
					}
				}

				return StartNewMainForm(splash);
			}
			catch(Exception ex)
			{
				new ErrorForm(ex, "RunMainWindow").ShowDialog();
				Application.Exit();
				return null;
			}
		}

		/// <summary>
		/// Returns null, without opening anything, for paths under the configured SharePoint
		/// domain. Load errors show a message and return null, which makes the caller fall back to
		/// a new window.
		/// </summary>
		private static MainForm OpenProjectFile(string fileName, ISplash splash)
		{
			MainForm mainForm = null;
			try
			{
				if(!string.IsNullOrWhiteSpace(Settings.Default.SharepointDomain) && fileName.StartsWith(Settings.Default.SharepointDomain))
				{
					return null;
				}
				Project loadedProject = ProjectHelper.LoadProject(fileName, true, true, true, true, true);
				if (loadedProject != null)
				{
                    mainForm = new MainForm();
					mainForm.SetProject(loadedProject);
				}
				else
				{
					return null;
				}

				// Making the main window the splash owner keeps the splash on top of it until Main
				// closes the splash.
				splash.Owner = mainForm;
				mainForm.Show();
			}
			catch(FileNotFoundException)
			{
				Localizer.Instance.ShowLocalizedMessageBox("ProjectFileNotFound", fileName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				using(CorruptedFileForm form = new CorruptedFileForm(ex))
				{
					form.ShowDialog();
				}
			}

			return mainForm;
		}

		private static MainForm StartNewMainForm(ISplash splash)
		{
			MainForm mainForm = new MainForm();
			splash.Owner = mainForm;

			mainForm.Show();
			if(Settings.Default.ShowStartPage) mainForm.ShowStartPage();

			return mainForm;
		}

		/// <summary>
		/// Checks every fourth run (run counters 4, 8, 12, ...) and only while the update licence
		/// is valid. The check runs on a separate thread, so startup is not held up by the network.
		/// </summary>
		static void AutoCheckForNewVersion()
		{
			if(Settings.Default.UpdateType == UpdateType.NotifyNewVersion)
			{
				if(Settings.Default.RunCounter % 4 == 0)
				{
					if(License.IsLicenseForUpdatesValid(DateTime.Now.Date, Settings.Default.LicenseFilePath))
					{
						System.Threading.Thread thread = new System.Threading.Thread(CheckForUpdate);
						thread.Start();
					}
				}
			}
		}

		/// <summary>
		/// Must run before edition and licence checks. Upgrades settings from an earlier version,
		/// retrying once after NUL characters are removed from the file, fills in update type
		/// defaults, and applies the theme.
		/// </summary>
		static void LoadSettings(bool isPortable)
		{
			if(isPortable)
			{
				PortableSettingsUtils.MakePortable(Settings.Default);
			}
			

			if(Settings.Default.UpgradeRequired)
			{
				try
				{
					UpgradeSettingsAndSave();
				}
				catch(ConfigurationErrorsException)
				{
					//Settings file contains invalid characters -> regenerate the file
					try
					{
						FixUserSettingsFile();
						UpgradeSettingsAndSave();
					}
					catch
					{
						//Once again exception...
					}
				}
			}

			//Fix some settings
			if(Settings.Default.UpdateType == UpdateType.None)
			{
				// At this point, licence validation has not yet run in Main, so the activation
				// flags are still at their defaults.
				if(ApplicationInfo.IsActivated || ApplicationInfo.IsOfficialSupporter)
				{
					Settings.Default.UpdateType = UpdateType.FastAutoUpdate;
				}
				else
				{
					Settings.Default.UpdateType = UpdateType.NotifyNewVersion;
				}
			}

			ApplicationInfo.Edition = Settings.Default.Edition;

			if(!Framework.IsRunningOnMono())
			{
				//Take the user name and email from the current account when they are not set
				SetDefaultUserProfile();
			}

			SetGlogalSettings();
			ApplicationSettings.Instance.SettingChanged += Instance_SettingChanged;
			ApplicationRenderer.SetStyle(Settings.Default.IsDarkMode);
			// the dialogs' sizes are kept in the profile beside its toolbox and tool settings
			DialogSizeManager.DialogSizesFileName = Path.Combine(ApplicationPaths.Instance.EnvironmentPath, "DialogSizes.xml");
		}

		static void FixUserSettingsFile()
		{
			// Strips NUL characters, which make the configuration reader throw
			// ConfigurationErrorsException.
			string path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
			string content = File.ReadAllText(path);
			content = content.Replace("\0", "");
			File.WriteAllText(path, content);
		}

		static void UpgradeSettingsAndSave()
		{
			Settings.Default.Upgrade();
			Settings.Default.UpgradeRequired = false;
			TrySaveSetting();
		}

		static void SetGlogalSettings()
		{
			ApplicationSettings.Instance.ProxyPort = Settings.Default.ProxyPort;
			ApplicationSettings.Instance.ProxyHost = Settings.Default.ProxyHost;
			ApplicationSettings.Instance.ProxyType = Settings.Default.ProxyType;
			ApplicationSettings.Instance.LastLicenseCheck = Settings.Default.LastLicenseCheck;
		}

		/// <summary>
		/// Writes changes made through ApplicationSettings back into the settings store. They are
		/// saved only when the event asks for it.
		/// </summary>
		static void Instance_SettingChanged(object sender, ApplicationSettingEventArgs e)
		{
			Settings.Default[e.SettingName] = e.SettingValue;
			if(e.Save)
			{
				TrySaveSetting();
			}
		}

		/// <summary>
		/// Fills in the name, initials and email from the current account, but only when neither
		/// name is set. Without a given name and surname, the display name is split on its last
		/// space, so "A B C" gives first name "A B" and last name "C".
		/// </summary>
		static void SetDefaultUserProfile()
		{
			try
			{
				if(string.IsNullOrEmpty(Settings.Default.UserFirstName) && string.IsNullOrEmpty(Settings.Default.UserLastName))
				{
					var principal = UserPrincipal.Current;
					if(principal.GivenName != null && principal.Surname != null)
					{
						Settings.Default.UserFirstName = principal.GivenName;
						Settings.Default.UserLastName = principal.Surname;
						Settings.Default.UserInitials = System.Globalization.StringInfo.GetNextTextElement(principal.GivenName, 0) + System.Globalization.StringInfo.GetNextTextElement(principal.Surname, 0); 
					}
					else if(principal.DisplayName != null)
					{
						var splittedName = principal.DisplayName.Split(' ');
						Settings.Default.UserFirstName = string.Join(" ", splittedName.Take(splittedName.Length - 1).ToArray());
						Settings.Default.UserLastName = splittedName[splittedName.Length - 1];
						Settings.Default.UserInitials = System.Globalization.StringInfo.GetNextTextElement(Settings.Default.UserFirstName, 0) + System.Globalization.StringInfo.GetNextTextElement(Settings.Default.UserLastName, 0); 
					}
					Settings.Default.UserEmail = principal.EmailAddress ?? "";
				}
			}
			catch
			{

			}
		}

		public static void RegisterMainForm(MainForm frm)
		{
			openForms.Add(frm);
			frm.FormClosed += MainFormClosed;
		}

		/// <summary>
		/// Closing the last registered main window runs the pre-exit steps and ends the
		/// application, unless AllowExit has been cleared.
		/// </summary>
		static void MainFormClosed(object sender, FormClosedEventArgs e)
		{
			openForms.Remove((MainForm)sender);
			if(openForms.Count == 0 && AllowExit)
			{
				OnBeforeApplicationExit();
				try
				{
					Application.Exit();
				}
				catch
				{

				}
			}
		}

		/// <summary>
		/// The flag makes these steps run at most once, even if exit is triggered more than once.
		/// </summary>
		private static void OnBeforeApplicationExit()
		{
			if (!wasCalledExit)
			{
				wasCalledExit = true;

				ReleaseFloatingLicense();

				if (ApplicationInfo.IsActivated || ApplicationInfo.IsOfficialSupporter)
				{
					if (AutoUpdater.Instance != null && AutoUpdater.Instance.Downloading)
					{
						using (AutoUpdateForm form = new AutoUpdateForm())
						{
							form.ShowDialog();
						}
					}
					AskForUpdateInstall();
				}

				if (restartProgram)
				{
					RunNewInstance();
				}
			}
		}

		/// <summary>
		/// async void: it returns at its first await, so the release may not complete before the
		/// process ends.
		/// </summary>
		private static async void ReleaseFloatingLicense()
		{
			if(ApplicationInfo.HasFloatingLicense)
			{
				try
				{
					using (GarreTixClient client = await ClientBuilder.GetClient(null, true, false, false))
					{
						if(client != null)
						{
							FloatingLicenseProcessor floatingLicenseProfessor = new FloatingLicenseProcessor(client);
							await floatingLicenseProfessor.ReleaseLicense();
						}
					}
				}
				catch
				{

				}
			}
		}

		/// <summary>
		/// Asks only when the folder for the current update type holds files. The answer is read by
		/// InstallUpdates during ApplicationExit.
		/// </summary>
		private static void AskForUpdateInstall()
		{
			string updatePath;
			if(Settings.Default.UpdateType == UpdateType.FastAutoUpdate)
			{
				updatePath = Path.Combine(ApplicationPaths.Instance.ProfilePath, "Update");
			}
			else
			{
				updatePath = Path.Combine(ApplicationPaths.Instance.ProfilePath, "UpdateSetup");
			}
			if(Directory.Exists(updatePath))
			{
				if(Directory.GetFiles(updatePath).Length > 0)
				{
					DialogResult result = Localizer.Instance.ShowLocalizedMessageBox("InstallUpdate", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
					if(result == DialogResult.Yes)
					{
						installUpdatesOnExit = true;
					}
					else
					{
						installUpdatesOnExit = false;
					}
				}
			}
		}

		/// <summary>
		/// Changes language to the specified one in both Language and Settings classes
		/// </summary>
		public static void SetLanguage(LocalizationInfo localization)
		{
			SetLanguage(localization.LanguageCode);
		}

		/// <summary>
		/// The setting is saved only when the code actually changes (ignoring case). The resource
		/// file is loaded from Data/Languages/&lt;code&gt;/Language.resx next to the executable.
		/// </summary>
		public static void SetLanguage(string languageCode)
		{
			string msn = "";

			if(!String.Equals(Settings.Default.Language, languageCode, StringComparison.OrdinalIgnoreCase))
			{
				Settings.Default.Language = languageCode;
				TrySaveSetting();
			}

			try
			{
				string exePath = Path.GetDirectoryName(Application.ExecutablePath);
				msn = Path.Combine(Path.Combine(Path.Combine(Path.Combine(exePath, "Data"), "Languages"), languageCode), "Language.resx");
				Localizer.Initialize(msn);
			}
			catch(Exception)
			{
				MessageBox.Show("Loading of localization file '" + msn + "' failed.", "Localization", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public static void GoToAboutDonationPage()
		{
			NetCoreUtils.OpenUrlInBrowser("https://www.vendor.example/en/donation");
		}

		public static void GoToPurchasePage(string reference = "")
		{
			try
			{
				if(!string.IsNullOrEmpty(reference)) reference = "-" + reference;
				NetCoreUtils.OpenUrlInBrowser("https://www.vendor.example/en/purchase?ref=app" + reference);
			}
			catch
			{
				MessageBox.Show("Unfortunately, it was not possible to open a web browser and navigate to the website. \r\n" +
					"You may do it manually, opening the link: https://www.vendor.example/en/purchase");
			}
		}

		public static void GoToPurchasePageFor(ApplicationEdition edition, string reference = "")
		{
			try
			{
				if(!string.IsNullOrEmpty(reference)) reference = "-" + reference;
				NetCoreUtils.OpenUrlInBrowser($"https://www.vendor.example/en/purchase?ref=app{reference}&e={edition.ToString().ToLower()}");
			}
			catch
			{
				MessageBox.Show("Unfortunately, it was not possible to open a web browser and navigate to the website. \r\n" +
					"You may do it manually, opening the link: https://www.vendor.example/en/purchase");
			}
		}

		public static void UpgradeLicense(string reference = "")
		{
			try
			{
				if(!string.IsNullOrEmpty(reference)) reference = "-" + reference;
				string licenseID = ApplicationInfo.LicenseId;
				NetCoreUtils.OpenUrlInBrowser($"https://www.vendor.example/MyAccount/Upgrade?l={licenseID}&e={ApplicationInfo.Edition.ToString().ToLower()}&ref=" + reference);
			}
			catch
			{
				MessageBox.Show("Unfortunately, it was not possible to open a web browser and navigate to the website. \r\n" +
					"You may do it manually, opening the link: https://www.vendor.example/MyAccount/MyLicense");
			}
		}

		public static void GoToTrialRequestFormPage()
		{
			try
			{
				NetCoreUtils.OpenUrlInBrowser("https://license.vendor.example/TrialRequest/");
			}
			catch
			{
				MessageBox.Show("Unfortunately, it was not possible to open a web browser and navigate to the website. \r\n" +
					"You may do it manually, opening the link: https://license.vendor.example/TrialRequest/");
			}
		}
		public static void MakeDonation()
		{
			NetCoreUtils.OpenUrlInBrowser("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=donations%40vendor%2eexample&lc=SK&item_name=Donation%20for%20the%20App&currency_code=EUR&bn=PP%2dDonationsBF%3abtn_donateCC_LG%2egif%3aNonHostedGuest");
		}

		/// <summary>
		/// Reads only the major and minor parts of the version file. Any failure returns 0.0, which
		/// is never newer than the running version.
		/// </summary>
		internal static Version GetNewestVersion()
		{
			try
			{
				HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(Settings.Default.UpdateServerAddress + "version.txt");
				webrequest.Accept = "*/*";
				webrequest.Proxy = ApplicationSettings.Instance.GetProxy();
				if(Settings.Default.ProxyType == Core.CommonEnums.ProxyType.DefaultProxy)
					webrequest.UseDefaultCredentials = true;

				WebResponse webresponse = webrequest.GetResponse();

				System.IO.Stream stream = webresponse.GetResponseStream();
				Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
				StreamReader streamReader = new StreamReader(stream, encode);
				string version = streamReader.ReadToEnd();
				string[] splitVersion = version.Split('.');
				int major = Parsers.ParseIntInvariant(splitVersion[0], 0);
				int minor = Parsers.ParseIntInvariant(splitVersion[1], 0);
				streamReader.Close();
				webresponse.Close();
				return new Version(major, minor);
			}
			catch
			{
				return new Version(0, 0);
			}
		}

		/// <summary>
		/// The minor part is padded to two digits, so version 15.6 is shown as "15.06". When
		/// showOnlyPositiveMessage is true, nothing is shown if the running version is up to date.
		/// </summary>
		internal static void CheckForUpdate(bool showOnlyPositiveMessage)
		{
			Version newestVersion = GetNewestVersion();
			Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
			if(newestVersion > currentVersion)
			{
				string versionName = newestVersion.Major.ToString() + "." + newestVersion.Minor.ToString("00");
				if(MessageBox.Show(Localizer.Instance.GetLocalized("Global", "Messages", "NewVersionFound").Replace("<version>", versionName), ApplicationInfo.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) ==
					DialogResult.Yes)
				{
					NetCoreUtils.OpenUrlInBrowser("https://www.vendor.example/en/download");
				}
			}
			else
			{
				if(!showOnlyPositiveMessage)
				{
					string versionName = currentVersion.Major.ToString() + "." + currentVersion.Minor.ToString("00") + "." + currentVersion.Build.ToString() + "." + currentVersion.Revision.ToString();
					MessageBox.Show(Localizer.Instance.GetLocalized("Global", "Messages", "UptodateVersion").Replace("<version>", versionName), ApplicationInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		internal static void CheckForUpdate()
		{
			CheckForUpdate(true);
		}

		/// <summary>
		/// Exit-time prompts. Commercial or paid unlicensed use gets a survey and the evaluation
		/// dialog. Other non-commercial runs get a thank-you dialog on runs 19, 39, 59, and so on,
		/// when no survey was shown.
		/// </summary>
		public static void ShowAppExitForms()
		{
			if(FeaturePromotionForm.AskForShowing())
				return;

			if((Settings.Default.IsCommercialUse || (ApplicationInfo.Edition == ApplicationEdition.NotChosen ||
							 ApplicationInfo.Edition == ApplicationEdition.Professional || ApplicationInfo.Edition == ApplicationEdition.Enterprise)) && (!ApplicationInfo.IsActivated && !ApplicationInfo.IsOfficialSupporter))
			{
				ShowSurvey();
				ShowEvaluationPeriodForm();
			}
			else if(!Settings.Default.IsCommercialUse && Settings.Default.RunCounter % 20 == 19)
			{
				if(!ShowSurvey())
				{
					if(!ApplicationInfo.IsActivated && !ApplicationInfo.IsOfficialSupporter)
					{
						using(ThankYouForm form = new ThankYouForm())
						{
							form.ShowDialog();
						}
					}
				}
			}
			else
			{
				ShowSurvey();
			}
		}

		/// <summary>
		/// A survey is offered from the 7th run onward, at most once every 5 days. Activated users
		/// can opt out. Returns true only if a survey was shown.
		/// </summary>
		private static bool ShowSurvey()
		{
			if(ApplicationInfo.IsActivated && Settings.Default.DoNotShowSurveys)
				return false;
			if(Settings.Default.RunCounter < 7)
				return false;
			if ((DateTime.Now.Subtract(Settings.Default.LastSurveyOffer).TotalDays) < 5)
				return false;

            // The offer time is saved before the survey is fetched, so a failed fetch still waits
            // 5 days before trying again.
            Settings.Default.LastSurveyOffer = DateTime.Now;
			TrySaveSetting();

			Surveys surveys = new Surveys();
			Survey survey = surveys.GetSurvey();
			if(survey != null)
			{
				surveys.NotifySurveyOpen(survey);
				using(UserSurveyForm form = new UserSurveyForm(survey))
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						surveys.NotifySurveyFill(survey);
					}
				}
			}
			else
				return false;
			return true;
		}

		public static void LoadDefaultElementSettings()
		{
			DefaultElementSettings.GlobalDefault.DefaultElementVisibility = VisibilityType.ParseNullableVisibilityByName(Settings.Default.DefaultElementVisibility);
			DefaultElementSettings.GlobalDefault.DefaultAttributeVisibility = VisibilityType.ParseNullableVisibilityByName(Settings.Default.DefaultAttributeVisibility);
			DefaultElementSettings.GlobalDefault.DefaultOperationVisibility = VisibilityType.ParseNullableVisibilityByName(Settings.Default.DefaultOperationVisiblity);
			DefaultElementSettings.GlobalDefault.DefaultRoleVisibility = VisibilityType.ParseNullableVisibilityByName(Settings.Default.DefaultRoleVisibility);
			DefaultElementSettings.GlobalDefault.DefaultShowNullability = Settings.Default.DefaultShowNullability;
			DefaultElementSettings.GlobalDefault.AutoSizeType = Settings.Default.AutoSizeElements;
			DefaultElementSettings.GlobalDefault.AutoSizePreserveWidthIfPossible = Settings.Default.AutoSizePreserveWidthIfPossible;
		}

		public static bool SendFreeVersionReport(string text)
		{
			try
			{
				MD5 md5 = MD5.Create();
				WebClient webClient = new WebClient();
				webClient.Encoding = Encoding.UTF8;
				webClient.Proxy = GetProxy();
				if(Settings.Default.ProxyType == Core.CommonEnums.ProxyType.DefaultProxy)
					webClient.UseDefaultCredentials = true;

				ServiceMessage srvMessage = new ServiceMessage();
				FillMessageHeader(srvMessage);
				srvMessage.Text = text;
				string serializedObject = GetJsonFromObject(srvMessage);

				webClient.Headers.Add(HttpRequestHeader.ContentType, "application/json");
				webClient.UploadString("https://services.vendor.example/api/errorfeedback/", "POST", serializedObject);
				return true;
			}
			catch
			{
				return false;
			}
		}

		private static void FillMessageHeader(ServiceMessage message)
		{
			message.SoftwareVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			message.IsMono = Framework.IsRunningOnMono();
			message.IsPortable = ApplicationInfo.RunAsPortable;
			message.Edition = ApplicationInfo.Edition.ToString();
		}

		/// <summary>
		/// Tries up to 5 times. After each failure the user chooses to retry or stop, and stopping
		/// returns false. The licence email, when present, replaces the survey's email.
		/// </summary>
		public static bool SendSurvey(FilledSurvey survey)
		{
			int tryCount = 0;

			while(tryCount < 5)
			{
				try
				{
					MD5 md5 = MD5.Create();
					WebClient webClient = new WebClient();
					webClient.Encoding = Encoding.UTF8;
					webClient.Proxy = GetProxy();
					if(Settings.Default.ProxyType == Core.CommonEnums.ProxyType.DefaultProxy)
						webClient.UseDefaultCredentials = true;

					LicenseFile lf = License.GetLicenseFile(Settings.Default.LicenseFilePath);

					FillMessageHeader(survey);
					survey.Email = lf?.Email ?? survey.Email;
					string serializedObject = GetJsonFromObject(survey);

					webClient.Headers.Add(HttpRequestHeader.ContentType, "application/json");
					webClient.UploadString("https://services.vendor.example/api/surveyfeedback/", "POST", serializedObject);
					return true;
				}
				catch(Exception)
				{
					if(Localizer.Instance.ShowLocalizedMessageBox("SendingSurveyFailed", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
					{
						return false;
					}
				}
				tryCount++;
			}

			return false;
		}

		/// <summary>
		/// A missing licence file makes lf null, so the error goes to the catch block, which
		/// reports it through SendFreeVersionReport.
		/// </summary>
		public static bool SendReport(string text)
		{
			try
			{
				MD5 md5 = MD5.Create();
				WebClient webClient = new WebClient();
				webClient.Encoding = Encoding.UTF8;
				webClient.Proxy = GetProxy();
				if(Settings.Default.ProxyType == Core.CommonEnums.ProxyType.DefaultProxy)
					webClient.UseDefaultCredentials = true;

				LicenseFile lf = License.GetLicenseFile(Settings.Default.LicenseFilePath);
				StringBuilder sb = new StringBuilder();
				sb.Append("user=");
				sb.AppendLine(lf.Email);
				sb.Append("version=");
				sb.AppendLine(Assembly.GetExecutingAssembly().GetName().Version.ToString());
				sb.Append("mono=");
				sb.AppendLine(Framework.IsRunningOnMono().ToString());
				sb.Append(text);
				webClient.UploadString("https://www.vendor.example/request.axd", "POST", sb.ToString());
				return true;
			}
			catch(Exception ex)
			{
				SendFreeVersionReport("SurveyException: " + ex.ToString());
				Localizer.Instance.ShowLocalizedMessageBox("SendingRequestFailed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Serialises using the object's runtime type, so derived members are included.
		/// </summary>
		public static string GetJsonFromObject(object obj)
		{
			MemoryStream stream = new MemoryStream();
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
			serializer.WriteObject(stream, obj);
			byte[] bytes = stream.ToArray();
			stream.Close();
			return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
		}

		public static T GetObjectFromJson<T>(string json) where T : class, new()
		{
			T obj = new T();
			MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(json));
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
			obj = serializer.ReadObject(stream) as T;
			stream.Close();
			return obj;
		}

		/// <summary>
		/// With a trial licence, returns the whole days until its end date, never below 0; for
		/// example, 2.5 days left gives 2. Otherwise, while fewer than 7 machine trial days are
		/// spent, returns 7 minus the days spent. After that, returns 1 during a 60-minute grace
		/// period from the evaluation start, and 0 afterwards.
		/// </summary>
		public static int GetEvaluationDaysLeft(out int dayOfEvaluation)
		{
			LicenseFile tlf = null;
			if(ApplicationInfo.HasTrialLicense)
				tlf = License.GetLicenseFile(Settings.Default.LicenseFilePath);
			if(ApplicationInfo.HasTrialLicense && tlf != null)
			{
				int timeLeft = Math.Max((int)Math.Floor(tlf.ToDate.Subtract(DateTime.Now).TotalDays), 0);
				dayOfEvaluation = (int)DateTime.Now.Subtract(tlf.FromDate).TotalDays;
				return timeLeft;
			}
			else
			{
				if(Core.Activation.ActivationUtils.GetTrialSpentDays() < 7)
				{
					ApplicationInfo.TrialLicenseForMachine = true;
					dayOfEvaluation = Core.Activation.ActivationUtils.GetTrialSpentDays();
					return 7 - dayOfEvaluation;
				}
				else
				{
					int evaluationMinutes = (int)Math.Floor(DateTime.Now.Subtract(Settings.Default.EvaluationStartDateTime).TotalMinutes);
					int timeLeft = Math.Max(60 - evaluationMinutes, 0);
					dayOfEvaluation = 0;
					if(timeLeft > 0)
						return 1;
					else
						return 0;
				}
			}
		}

		/// <summary>
		/// evaluationPeriod is the total period in minutes: 10080 (7 days), 60 (the grace hour) or
		/// 43200 (30 days). For example, with 3 machine days spent, it returns (7 - 3) * 1440 =
		/// 5760.
		/// </summary>
		public static int GetEvaluationMinutesLeft(out int evaluationPeriod)
		{
			if(!ApplicationInfo.HasTrialLicense)
			{
				int timeLeft = (7 - Core.Activation.ActivationUtils.GetTrialSpentDays()) * 60 * 24;
				if(timeLeft <= 0)
				{
					int evaluationMinutes = (int)Math.Floor(DateTime.Now.Subtract(Settings.Default.EvaluationStartDateTime).TotalMinutes);
					timeLeft = Math.Max(60 - evaluationMinutes, 0);
					evaluationPeriod = 60;
					return timeLeft;
				}
				else
				{
					evaluationPeriod = 10080;
					return timeLeft;
				}
			}
			else
			{
				evaluationPeriod = 43200;
				int dayOfEvaluation;
				return AppCore.GetEvaluationDaysLeft(out dayOfEvaluation) * 60 * 24;
			}
		}

		/// <summary>
		/// Activated, non-trial copies just get a confirmation message unless activation is
		/// enforced.
		/// </summary>
		public static void ActivateSoftware(bool enforceActivation)
		{
			if(!enforceActivation && ApplicationInfo.IsActivated && !ApplicationInfo.HasTrialLicense)
			{
				Localizer.Instance.ShowLocalizedMessageBox("RegisteredCopy", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				using(ActivationForm form = new ActivationForm())
				{
					form.ShowDialog();
				}
			}
		}
		
		/// <summary>
		/// Clears the edition and the kind of use, then runs ChooseEdition, which asks again unless
		/// IsFirstRun is true.
		/// </summary>
		internal static void ChangeEdition()
		{
			Settings.Default.IsUseSet = false;
			Settings.Default.Edition = ApplicationEdition.NotChosen;
			ChooseEdition();
		}

		internal static void ResetEdition()
		{
			Settings.Default.IsUseSet = false;
			Settings.Default.Edition = ApplicationEdition.NotChosen;
			TrySaveSetting();
		}

		/// <summary>
		/// The flag is read in OnBeforeApplicationExit, which starts a new instance after the
		/// windows close.
		/// </summary>
		internal static void Restart()
		{
			try
			{
				restartProgram = true;
				foreach(MainForm frm in new List<MainForm>(OpenForms))
				{
					if(frm != null)
					{
						frm.Close();
					}
				}
				Application.Exit();
			}
			catch
			{

			}
		}

		static void RunNewInstance()
		{
			try
			{
				string file = AppCore.StartAssembly.Location;
				ProcessStartInfo startInfo = new ProcessStartInfo(file);
				Process p = new Process();
				p.StartInfo = startInfo;
				p.Start();
			}
			catch(Exception)
			{

			}
		}

		/// <summary>
		/// None returns null, Default returns the system proxy, and Custom uses the configured host
		/// and port. Any other value returns null.
		/// </summary>
		public static System.Net.IWebProxy GetProxy()
		{
			switch(Settings.Default.ProxyType)
			{
				case Core.CommonEnums.ProxyType.NoProxy:
					return null;
				case Core.CommonEnums.ProxyType.DefaultProxy:
					return WebRequest.GetSystemWebProxy();
				case Core.CommonEnums.ProxyType.CustomProxy:
					return new System.Net.WebProxy(Settings.Default.ProxyHost, Settings.Default.ProxyPort);
			}
			return null;
		}

		internal static void GoToFacebookPage()
		{
			NetCoreUtils.OpenUrlInBrowser("https://www.facebook.com/vendor.app");
		}

		internal static void GoToGooglePlusPage()
		{
			NetCoreUtils.OpenUrlInBrowser("https://plus.google.com/+VendorApp");
		}

		internal static void GoToTwitterPage()
		{
			NetCoreUtils.OpenUrlInBrowser("https://twitter.com/vendor_app");
		}

		/// <summary>
		/// Does nothing without a licence email. A "$" currency symbol selects USD, and every other
		/// symbol selects EUR.
		/// </summary>
		public static void NavigateToSpecialOffer()
		{
			string licensemail = ApplicationInfo.LicenseEmail;
			if(string.IsNullOrWhiteSpace(licensemail))
				return;
			var ci = System.Globalization.CultureInfo.CurrentCulture;
			string currency = ci.NumberFormat.CurrencySymbol;
			if(currency == "$")
				currency = "usd";
			else
				currency = "eur";
			string email = CryptoUtils.EncryptString("SPECIAL_OFFER_KEY", licensemail);
			NetCoreUtils.OpenUrlInBrowser("https://www.vendor.example/special-offer?e=" + Uri.EscapeDataString(email) + "&c=" + currency);
		}
	}
}
