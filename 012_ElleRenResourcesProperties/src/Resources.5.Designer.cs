namespace ElleRen.Resources.Properties {
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SharedDocumentThemes {
            get {
                object obj = ResourceManager.GetObject("SharedDocumentThemes", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ShellLevel {
            get {
                object obj = ResourceManager.GetObject("ShellLevel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ShortcutKey {
            get {
                object obj = ResourceManager.GetObject("ShortcutKey", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ShortTask {
            get {
                object obj = ResourceManager.GetObject("ShortTask", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Show {
            get {
                object obj = ResourceManager.GetObject("Show", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ShowAllLayers1 {
            get {
                object obj = ResourceManager.GetObject("ShowAllLayers1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ShowBorders {
            get {
                object obj = ResourceManager.GetObject("ShowBorders", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ShowChanges1 {
            get {
                object obj = ResourceManager.GetObject("ShowChanges1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ShowPaper1 {
            get {
                object obj = ResourceManager.GetObject("ShowPaper1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Sidebar {
            get {
                object obj = ResourceManager.GetObject("Sidebar", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarChangeTracking {
            get {
                object obj = ResourceManager.GetObject("SidebarChangeTracking", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarCooperation {
            get {
                object obj = ResourceManager.GetObject("SidebarCooperation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarDatabase {
            get {
                object obj = ResourceManager.GetObject("SidebarDatabase", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarDesignPatterns {
            get {
                object obj = ResourceManager.GetObject("SidebarDesignPatterns", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarDocumentation {
            get {
                object obj = ResourceManager.GetObject("SidebarDocumentation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarFastEditor {
            get {
                object obj = ResourceManager.GetObject("SidebarFastEditor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarGeneration {
            get {
                object obj = ResourceManager.GetObject("SidebarGeneration", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarLayers {
            get {
                object obj = ResourceManager.GetObject("SidebarLayers", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarNavigation {
            get {
                object obj = ResourceManager.GetObject("SidebarNavigation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarParser {
            get {
                object obj = ResourceManager.GetObject("SidebarParser", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarPersons {
            get {
                object obj = ResourceManager.GetObject("SidebarPersons", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarPresentationAnimation {
            get {
                object obj = ResourceManager.GetObject("SidebarPresentationAnimation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarSmartDesigner {
            get {
                object obj = ResourceManager.GetObject("SidebarSmartDesigner", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarPreview {
            get {
                object obj = ResourceManager.GetObject("SidebarPreview", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarProjectTree {
            get {
                object obj = ResourceManager.GetObject("SidebarProjectTree", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarProperties {
            get {
                object obj = ResourceManager.GetObject("SidebarProperties", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarShapes {
            get {
                object obj = ResourceManager.GetObject("SidebarShapes", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarStyles {
            get {
                object obj = ResourceManager.GetObject("SidebarStyles", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarStyleSets {
            get {
                object obj = ResourceManager.GetObject("SidebarStyleSets", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarSymbols {
            get {
                object obj = ResourceManager.GetObject("SidebarSymbols", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SidebarToDo {
            get {
                object obj = ResourceManager.GetObject("SidebarToDo", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SimServer {
            get {
                object obj = ResourceManager.GetObject("SimServer", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SimulationSidebar {
            get {
                object obj = ResourceManager.GetObject("SimulationSidebar", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SimulationVariablesSidebar {
            get {
                object obj = ResourceManager.GetObject("SimulationVariablesSidebar", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SingleBarChart {
            get {
                object obj = ResourceManager.GetObject("SingleBarChart", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SingleBarChartDiagram {
            get {
                object obj = ResourceManager.GetObject("SingleBarChartDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SizeLabel {
            get {
                object obj = ResourceManager.GetObject("SizeLabel", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Slide {
            get {
                object obj = ResourceManager.GetObject("Slide", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap slovak {
            get {
                object obj = ResourceManager.GetObject("slovak", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Smartphone {
            get {
                object obj = ResourceManager.GetObject("Smartphone", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SnapLines1 {
            get {
                object obj = ResourceManager.GetObject("SnapLines1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SnippedRectangle {
            get {
                object obj = ResourceManager.GetObject("SnippedRectangle", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SomeDiagram {
            get {
                object obj = ResourceManager.GetObject("SomeDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Sort {
            get {
                object obj = ResourceManager.GetObject("Sort", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SourceCode1 {
            get {
                object obj = ResourceManager.GetObject("SourceCode1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SourceCodeSimple {
            get {
                object obj = ResourceManager.GetObject("SourceCodeSimple", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SourceCodeSimple2 {
            get {
                object obj = ResourceManager.GetObject("SourceCodeSimple2", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SourceCodeTab {
            get {
                object obj = ResourceManager.GetObject("SourceCodeTab", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SourceCodeTemplate {
            get {
                object obj = ResourceManager.GetObject("SourceCodeTemplate", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SpiderChart {
            get {
                object obj = ResourceManager.GetObject("SpiderChart", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SpiderChartDiagram {
            get {
                object obj = ResourceManager.GetObject("SpiderChartDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SpiralLayout {
            get {
                object obj = ResourceManager.GetObject("SpiralLayout", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SplitDiagram1 {
            get {
                object obj = ResourceManager.GetObject("SplitDiagram1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SplitHorizontally1 {
            get {
                object obj = ResourceManager.GetObject("SplitHorizontally1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SplitVertically1 {
            get {
                object obj = ResourceManager.GetObject("SplitVertically1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Sprints {
            get {
                object obj = ResourceManager.GetObject("Sprints", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Square {
            get {
                object obj = ResourceManager.GetObject("Square", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SquareBulletList {
            get {
                object obj = ResourceManager.GetObject("SquareBulletList", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap StandardEdition {
            get {
                object obj = ResourceManager.GetObject("StandardEdition", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap StandardStep {
            get {
                object obj = ResourceManager.GetObject("StandardStep", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Star {
            get {
                object obj = ResourceManager.GetObject("Star", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StartPage1 {
            get {
                object obj = ResourceManager.GetObject("StartPage1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StartPresentation {
            get {
                object obj = ResourceManager.GetObject("StartPresentation", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StartSimulation {
            get {
                object obj = ResourceManager.GetObject("StartSimulation", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StateRealization {
            get {
                object obj = ResourceManager.GetObject("StateRealization", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StatusBar {
            get {
                object obj = ResourceManager.GetObject("StatusBar", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Stereotype {
            get {
                object obj = ResourceManager.GetObject("Stereotype", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StereotypeDiagram {
            get {
                object obj = ResourceManager.GetObject("StereotypeDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StereotypeGrid {
            get {
                object obj = ResourceManager.GetObject("StereotypeGrid", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StereotypesList {
            get {
                object obj = ResourceManager.GetObject("StereotypesList", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Stop {
            get {
                object obj = ResourceManager.GetObject("Stop", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Stopwatch {
            get {
                object obj = ResourceManager.GetObject("Stopwatch", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StrippedArrow {
            get {
                object obj = ResourceManager.GetObject("StrippedArrow", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StructureChart1 {
            get {
                object obj = ResourceManager.GetObject("StructureChart1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StructureChartCondition {
            get {
                object obj = ResourceManager.GetObject("StructureChartCondition", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StructureChartControlCouple {
            get {
                object obj = ResourceManager.GetObject("StructureChartControlCouple", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StructureChartDataCouple {
            get {
                object obj = ResourceManager.GetObject("StructureChartDataCouple", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StructureChartLibraryModule {
            get {
                object obj = ResourceManager.GetObject("StructureChartLibraryModule", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StructureChartLoop {
            get {
                object obj = ResourceManager.GetObject("StructureChartLoop", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Styles1 {
            get {
                object obj = ResourceManager.GetObject("Styles1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Styles2 {
            get {
                object obj = ResourceManager.GetObject("Styles2", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] StyleTab {
            get {
                object obj = ResourceManager.GetObject("StyleTab", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Subclass {
            get {
                object obj = ResourceManager.GetObject("Subclass", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Subscript1 {
            get {
                object obj = ResourceManager.GetObject("Subscript1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Sun {
            get {
                object obj = ResourceManager.GetObject("Sun", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SuperClass {
            get {
                object obj = ResourceManager.GetObject("SuperClass", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Superscript1 {
            get {
                object obj = ResourceManager.GetObject("Superscript1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Swap {
            get {
                object obj = ResourceManager.GetObject("Swap", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SwapElements {
            get {
                object obj = ResourceManager.GetObject("SwapElements", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Switch {
            get {
                object obj = ResourceManager.GetObject("Switch", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SwitchVerticalAndHorizontal {
            get {
                object obj = ResourceManager.GetObject("SwitchVerticalAndHorizontal", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysML2ActionFlowView {
            get {
                object obj = ResourceManager.GetObject("SysML2ActionFlowView", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysML2CaseView {
            get {
                object obj = ResourceManager.GetObject("SysML2CaseView", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysML2GeneralView {
            get {
                object obj = ResourceManager.GetObject("SysML2GeneralView", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysML2InterconnectionView {
            get {
                object obj = ResourceManager.GetObject("SysML2InterconnectionView", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysML2SequenceView {
            get {
                object obj = ResourceManager.GetObject("SysML2SequenceView", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysML2StateTransitionView {
            get {
                object obj = ResourceManager.GetObject("SysML2StateTransitionView", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLActivityDiagram {
            get {
                object obj = ResourceManager.GetObject("SysMLActivityDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLBlock {
            get {
                object obj = ResourceManager.GetObject("SysMLBlock", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLBlockDefinitionDiagram {
            get {
                object obj = ResourceManager.GetObject("SysMLBlockDefinitionDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLDefinition {
            get {
                object obj = ResourceManager.GetObject("SysMLDefinition", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLDefinitionNode {
            get {
                object obj = ResourceManager.GetObject("SysMLDefinitionNode", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLDocumentation {
            get {
                object obj = ResourceManager.GetObject("SysMLDocumentation", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLFlow {
            get {
                object obj = ResourceManager.GetObject("SysMLFlow", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLFullPort {
            get {
                object obj = ResourceManager.GetObject("SysMLFullPort", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLInterfaceBlock {
            get {
                object obj = ResourceManager.GetObject("SysMLInterfaceBlock", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLInternalBlockDiagram {
            get {
                object obj = ResourceManager.GetObject("SysMLInternalBlockDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLItemFlow {
            get {
                object obj = ResourceManager.GetObject("SysMLItemFlow", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLPackageDiagram {
            get {
                object obj = ResourceManager.GetObject("SysMLPackageDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLParametricDiagram {
            get {
                object obj = ResourceManager.GetObject("SysMLParametricDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLPortion {
            get {
                object obj = ResourceManager.GetObject("SysMLPortion", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLProxyPort {
            get {
                object obj = ResourceManager.GetObject("SysMLProxyPort", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLRedefinition {
            get {
                object obj = ResourceManager.GetObject("SysMLRedefinition", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLReference {
            get {
                object obj = ResourceManager.GetObject("SysMLReference", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLRequirementDiagram {
            get {
                object obj = ResourceManager.GetObject("SysMLRequirementDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLSequenceDiagram {
            get {
                object obj = ResourceManager.GetObject("SysMLSequenceDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLStateMachineDiagram {
            get {
                object obj = ResourceManager.GetObject("SysMLStateMachineDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLTextRepresentation {
            get {
                object obj = ResourceManager.GetObject("SysMLTextRepresentation", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLUsageNode {
            get {
                object obj = ResourceManager.GetObject("SysMLUsageNode", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SysMLUseCaseDiagram {
            get {
                object obj = ResourceManager.GetObject("SysMLUseCaseDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SystemBlackBox {
            get {
                object obj = ResourceManager.GetObject("SystemBlackBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] SystemStateRealization {
            get {
                object obj = ResourceManager.GetObject("SystemStateRealization", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SystemWhiteBox {
            get {
                object obj = ResourceManager.GetObject("SystemWhiteBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TabBar {
            get {
                object obj = ResourceManager.GetObject("TabBar", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Table {
            get {
                object obj = ResourceManager.GetObject("Table", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TableBorder {
            get {
                object obj = ResourceManager.GetObject("TableBorder", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TableChart {
            get {
                object obj = ResourceManager.GetObject("TableChart", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TableChartDiagram {
            get {
                object obj = ResourceManager.GetObject("TableChartDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TableNode {
            get {
                object obj = ResourceManager.GetObject("TableNode", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TableProperties1 {
            get {
                object obj = ResourceManager.GetObject("TableProperties1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Tablet {
            get {
                object obj = ResourceManager.GetObject("Tablet", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TaggedValuesGrid {
            get {
                object obj = ResourceManager.GetObject("TaggedValuesGrid", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TaggedValuesList {
            get {
                object obj = ResourceManager.GetObject("TaggedValuesList", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TaggedValuesTab {
            get {
                object obj = ResourceManager.GetObject("TaggedValuesTab", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Tasks1 {
            get {
                object obj = ResourceManager.GetObject("Tasks1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Teams {
            get {
                object obj = ResourceManager.GetObject("Teams", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TestSvgIcon {
            get {
                object obj = ResourceManager.GetObject("TestSvgIcon", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Text {
            get {
                object obj = ResourceManager.GetObject("Text", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TextAlignCenter {
            get {
                object obj = ResourceManager.GetObject("TextAlignCenter", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TextAlignJustified {
            get {
                object obj = ResourceManager.GetObject("TextAlignJustified", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TextAlignLeft {
            get {
                object obj = ResourceManager.GetObject("TextAlignLeft", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TextAlignRight {
            get {
                object obj = ResourceManager.GetObject("TextAlignRight", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ThemeParagraphStyle {
            get {
                object obj = ResourceManager.GetObject("ThemeParagraphStyle", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ThemeTableStyle {
            get {
                object obj = ResourceManager.GetObject("ThemeTableStyle", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ThemeTextStyle {
            get {
                object obj = ResourceManager.GetObject("ThemeTextStyle", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Thickness {
            get {
                object obj = ResourceManager.GetObject("Thickness", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Tier {
            get {
                object obj = ResourceManager.GetObject("Tier", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TimeEstimationDiagram {
            get {
                object obj = ResourceManager.GetObject("TimeEstimationDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TimelineDiagram {
            get {
                object obj = ResourceManager.GetObject("TimelineDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TitledPanel {
            get {
                object obj = ResourceManager.GetObject("TitledPanel", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ToDo1 {
            get {
                object obj = ResourceManager.GetObject("ToDo1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Toolbox {
            get {
                object obj = ResourceManager.GetObject("Toolbox", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TopBorder1 {
            get {
                object obj = ResourceManager.GetObject("TopBorder1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TopCenter {
            get {
                object obj = ResourceManager.GetObject("TopCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TopLeft {
            get {
                object obj = ResourceManager.GetObject("TopLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TopRight {
            get {
                object obj = ResourceManager.GetObject("TopRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectCircle {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectCircle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectClock {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectClock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectCoverBottom {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectCoverBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectCoverLeft {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectCoverLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectCoverRight {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectCoverRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectCoverTop {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectCoverTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectDrawFromBottom {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectDrawFromBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectDrawFromLeft {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectDrawFromLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectDrawFromRight {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectDrawFromRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectDrawFromTop {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectDrawFromTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectFade {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectFade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectNone {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectNone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectPushDown {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectPushDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectPushLeft {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectPushLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectPushRight {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectPushRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectPushUp {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectPushUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectSplitHorizontally {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectSplitHorizontally", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectSplitVertically {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectSplitVertically", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectSpreadFromBottom {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectSpreadFromBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectSpreadFromLeft {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectSpreadFromLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectSpreadFromRight {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectSpreadFromRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectSpreadFromTop {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectSpreadFromTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectSquare {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectSquare", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TransitionEffectZoom {
            get {
                object obj = ResourceManager.GetObject("TransitionEffectZoom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Transpose {
            get {
                object obj = ResourceManager.GetObject("Transpose", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Trapezium {
            get {
                object obj = ResourceManager.GetObject("Trapezium", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TreeMapChart {
            get {
                object obj = ResourceManager.GetObject("TreeMapChart", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TreeMapChartDiagram {
            get {
                object obj = ResourceManager.GetObject("TreeMapChartDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Triangle {
            get {
                object obj = ResourceManager.GetObject("Triangle", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TriangleBulletList {
            get {
                object obj = ResourceManager.GetObject("TriangleBulletList", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Trim {
            get {
                object obj = ResourceManager.GetObject("Trim", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TutorialDiagram {
            get {
                object obj = ResourceManager.GetObject("TutorialDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TutorialHourglass {
            get {
                object obj = ResourceManager.GetObject("TutorialHourglass", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TutorialSelection {
            get {
                object obj = ResourceManager.GetObject("TutorialSelection", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TutorialStylus {
            get {
                object obj = ResourceManager.GetObject("TutorialStylus", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TutorialTag {
            get {
                object obj = ResourceManager.GetObject("TutorialTag", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Twitter {
            get {
                object obj = ResourceManager.GetObject("Twitter", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] Type {
            get {
                object obj = ResourceManager.GetObject("Type", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TypeParameter {
            get {
                object obj = ResourceManager.GetObject("TypeParameter", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] TypesLists {
            get {
                object obj = ResourceManager.GetObject("TypesLists", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] UIAccordionMenu {
            get {
                object obj = ResourceManager.GetObject("UIAccordionMenu", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] UIAlertPanel {
            get {
                object obj = ResourceManager.GetObject("UIAlertPanel", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] UIAlphabetBar {
            get {
                object obj = ResourceManager.GetObject("UIAlphabetBar", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] UIAppTitleBar {
            get {
                object obj = ResourceManager.GetObject("UIAppTitleBar", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
