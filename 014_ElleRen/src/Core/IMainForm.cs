/*
 * The main window's contract as the core sees it. It covers refreshing the project tree, toggling
 * and querying bars and panels, zooming, undo and redo, and navigating to diagram elements. It
 * also tracks open diagrams and active windows, and receives server notices about messages,
 * logins, logouts and cancelled sessions.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Common.Gui;
using ElleRen.Core.Client;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core
{
    /// <summary>
    /// Extending IWin32Window lets the form itself be passed wherever a window handle or dialog
    /// owner is required.
    /// </summary>
    public interface IMainForm : IWin32Window
    {
        void RefreshProjectTree();
        GuiStyle GuiStyle { get; }
        List<Diagram> GetOpenDiagrams();
        void ShowOrHideSideBarPanel(string sidebarName);
        bool IsSideBarDisplayed(string sidebarName);
        void UpdateSettingsInOwnedForms();
        bool ToggleStatusBar();
        void Undo();
        void Redo();
        void Exit();
        void InvalidateActiveWindow(bool reselect);
        void InvalidateAllDiagramWindows(bool reselect);
        Project CreateNewProject();
        void ShowStartPage();

        /// <summary>
        /// Each Toggle method returns a bool, and each bar has a matching Is...Displayed query
        /// below.
        /// </summary>
        bool ToggleStandardBar();
        bool ToggleTabBar();
        bool ToggleLayoutBar();
        bool ToggleToolbox();
        bool IsToolboxDisplayed();
        bool IsStandardBarDisplayed();
        bool IsStatusBarDisplayed();
        bool IsLayoutBarDisplayed();
        bool IsTabBarDisplayed();
        void Zoom(ZoomType zoomType);
        void Zoom(float zoom);//real zoom
        void ZoomBy(float zoom);
        IWin32Window NavigateToElement(IConcreteDiagramElement element, bool selectElement, bool setFocusOnlyIfNotActive = false);
        Control GetFocusedControl();
        void NotifyActionExecution(CommandDefinition commandDefinition);
        IWin32Window GetActiveMdiChild();
        /// <summary>The team server's client of the project that is open; null for a local project.</summary>
        GarreTixClient SimClient { get; }
        /// <summary>
        /// Callbacks for server events: a sent message, a user logging in or out, and a cancelled
        /// project session.
        /// </summary>
        void NotifyMessageSent(UserMessage message);
        void NotifyUserLoggedIn(UserDefinition user);
        void NotifyUserLoggedOut(UserDefinition user);
        void ProjectSessionCancelled(string projectId, string sessionId, string info);
        void UpdateWindowsTabSwitch();
        void SetGuiStyle(GuiStyle guiStyle);
        void AddSelectedButtonToQuickAccessBar();
        void RemoveFromQuickAccessBar();
        bool IsOverRibbonBarItem();
        IWin32Window GetActiveForm();
        void UncheckAllToolboxButtons();
    }
}
