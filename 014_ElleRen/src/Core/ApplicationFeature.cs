/*
 * Identifies individual application features by number. Comments group them into diagram kinds,
 * exports, documentation, modeling, code generation, version control, GUI tools, server features
 * and later additions. Every member has an explicit value, covering 0 through 159 with no number
 * shared, so a feature's number does not depend on its position in the list. Several names look
 * alike, but they are distinct members with their own values. Code that tests one of them never
 * matches the other.
 */
namespace ElleRen.Core
{
    public enum ApplicationFeature
    {
        // diagrams
        None = 0,
        /// <summary>
        /// None, just above, is zero, so an uninitialized ApplicationFeature variable or field
        /// equals None rather than a real feature.
        /// </summary>
        UmlDiagrams = 1,
        SysMLDiagrams = 2,
        BpmnDiagrams = 3,
        OtherDiagrams = 4,
        Matrices = 5,

        // exports
        SingleImageExport = 6,
        BatchExport = 7,
        Xmi = 8,

        // documentation
        Documentation = 9,
        DocumentationTemplates = 10,
        InteractiveDocumentation = 11,

        // basic modeling functionality
        Glossary = 12,
        Aliases = 13,
        TaskManagement = 14,
        Print = 15,

        // code generation
        SourceCodeGeneration = 16,
        SourceCodeTemplates = 17,
        ReverseEngineering = 18,

        // version control and cooperation
        Svn = 19,
        ProjectComparison = 20,
        CooperationTools = 21,

        // advanced diagramming and modeling
        CustomFilters = 22,
        GraphicsSidebar = 23,
        GraphicsEditor = 24,
        DesignPatterns = 25,
        FieldPatterns = 26,
        AutoExport = 27,

        // advanced diagrams
        JsdDiagrams = 28,
        Archimate = 29,
        CreateCustomDiagrams = 30,
        UseCustomDiagrams = 31,

        // advanced modeling
        ElementGrids = 32,
        ElementLists = 33,
        AdvancedUseCases = 34,
        DiagramGeneration = 35,
        ModelNavigator = 36,
        MultipleElementsAndChainsAdding = 37,
        ChangeTracking = 38,
        Macro = 39,
        MenuRibbonCustomization = 40,
        

            // gui-related tools
            Saving = 41,
            /// <summary>
            /// These members are indented further than the rest, but indentation has no effect;
            /// numbering simply continues from Saving at 41.
            /// </summary>
            GeneralEditing = 42,
            Formatting = 43,
            Lists = 44,
            Styling = 45,
            ToDo = 46,
            FastEditor = 47,
            Options = 48,
            Licensing = 49,

        // other tools
        Filtering = 50,
        DefaultTaggedValues = 51,
        Roadmaps = 52,
        UserStories = 53,
        SmartHelpers = 54,
        Reports = 55,

        // server oriented features
        ServerCooperation = 56,
        ModelVersioning = 57,

        // misc
        Presentation = 58,
        GlobalTaskManagement = 59,
        DiagramTemplates = 60,
        DiagramTemplateUsage = 61,
        Brainstorming = 62,
        DecisionTable = 63,
        SourceCodeParsing = 64,
        MappingDefinition = 65,
        SharePoint = 66,
        Infographic = 67,
        Cmmn = 68,
        AdvancedWireframing = 69,
        AdvancedSystemAnalysis = 70,
        Git = 71,
        DiagramConversion = 72,
        Autosar = 73,
        OtherFormatsSupport = 74,
        AdvancedDiagrams = 75,
        AdvancedModeling = 76,
        /// <summary>
        /// CustomToolsGroup is 78 while DataSources, declared after it, is 77; Enum.GetValues
        /// returns members sorted by value, so DataSources comes first there.
        /// </summary>
        CustomToolsGroup = 78,

        // new
        DataSources = 77,
        OpenAISupport = 79,
        Simulation = 80,
        GuiSimulation = 81,
        /// <summary>
        /// SysMLDiagrams2 (82) is a separate member from SysMLDiagrams (2); the suffix does not
        /// make it an alias.
        /// </summary>
        SysMLDiagrams2 = 82,
        Calculation = 83,
        IdefDiagrams = 84,
        ModelHealth = 85,
        AWS = 86,
        AdvancedAnalysisAndChange = 87,
        AgileToolbox = 88,
        AiGeneration = 89,
        /// <summary>
        /// Alias is 90, not the 13 of Aliases; a check against one never matches the other.
        /// </summary>
        Alias = 90,
        ArtificialIntelligence = 91,
        /// <summary>
        /// Bpmn (92) and Bpmn2 (93) are both separate from BpmnDiagrams (3).
        /// </summary>
        Bpmn = 92,
        Bpmn2 = 93,
        BusinessAnalysis = 94,
        BusinessProcessTools = 95,
        Charts = 96,
        CommandScripting = 97,
        CompareProjects = 98,
        Comparison = 99,
        Cooperation = 100,
        CustomDiagramming = 101,
        CustomDiagrams = 102,
        Custom_DrillHoleDiagram = 103,
        CustomizeTemplates = 104,
        /// <summary>
        /// DecisionTables (105) and DecisionTable (63) are distinct values, as are ElementGrid
        /// (117) and ElementGrids (32) below.
        /// </summary>
        DecisionTables = 105,
        DesignPatternSidebar = 106,
        DevelopmentFramework = 107,
        DevelopmentTools = 108,
        DiagramGenerator = 109,
        Drawio = 110,
        DropSymbolFromTextPath = 111,
        DynamicSystemsDevelopmentMethod = 112,
        EditMatrices = 113,
        EditModel = 114,
        EditPropertiesDialog = 115,
        EditingProductUserInterface = 116,
        ElementGrid = 117,
        ElleRenPro = 118,
        Enterprise = 119,
        EnterpriseArchitecture = 120,
        ExpectedDevelopment = 121,
        Experimental = 122,
        ExperimentalFeatures = 123,
        Full = 124,
        FullEditing = 125,
        Generating = 126,
        HasProjectManipulatingFeatures = 127,
        HierarchyImportRuleEditor = 128,
        ICAMDefinitionMethod = 129,
        LinkedDataAndTriplestoreIntegration = 130,
        MappingLayer = 131,
        ModelingAccelerators = 132,
        PremiumAccess = 133,
        /// <summary>
        /// Presentations (134) differs from Presentation (58), and Printing (159) further down
        /// differs from Print (15).
        /// </summary>
        Presentations = 134,
        ProcessModelling = 135,
        Project = 136,
        RepositoryShapes = 137,
        Requirements = 138,
        RibbonUserxml = 139,
        SaveCustomReport = 140,
        SoftwareAssurance = 141,
        SoftwareEstimation = 142,
        SourceCodeTabOrSidebar = 143,
        SysMLSimulationProfile = 144,
        SystemsModellingLanguage = 145,
        SystemsModellingLanguagev2 = 146,
        TableEditor = 147,
        TemporaryModeling = 148,
        Tutorial = 149,
        UmlRoundTripEngineering = 150,
        UseCases = 151,
        WPF = 152,
        Wireframing = 153,
        XmiImport = 154,
        MultipleElementsFromToolbox = 155,
        NewProject = 156,
        OpenSaveCommands = 157,
        OptionsDialog = 158,
        /// <summary>
        /// Printing has the highest value; a member added after it without an explicit value would
        /// become 160, one more than the member before it.
        /// </summary>
        Printing = 159,

    }
}
