/*
 * Loads a per-user XML settings file and the workflow definition file it names, then answers
 * lookups against that definition: which container or file category, mime type, default directory,
 * workflow rule and sync operation apply to a name, scope or synchronizer. All state lives in
 * lazily filled static fields, so the first successful read of the assembly directory, product
 * names, application root or settings document fixes that value for the rest of the process.
 * Initialize must succeed before any query, because the queries read the workflow document's root
 * element, which only loading fills. SetNewWorkflowDefinitionFile rewrites the settings and then
 * calls Initialize again. Most lookups scan a list twice: first for a true Condition1, then for a
 * true Condition2, with the first unconditional entry as fallback.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.V1;
using System.Collections;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Properties;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    /// <summary>
    /// A WorkflowManager provides object properties and methods concerning workflows.
    /// </summary>
    public static class WorkflowManager
    {

        /// <summary>
        /// Cache for the directory that holds this assembly's file. It stays null until
        /// ContainerApiAssemblyDirectory is first read successfully.
        /// </summary>
        private static string _containerApiAssemblyDirectory;

        /// <summary>
        /// Computes the directory once from Assembly.Location and reuses it afterwards. An empty
        /// Location, as for an assembly loaded from bytes instead of a file, throws. Because
        /// nothing is cached in that case, the throw repeats on every read.
        /// </summary>
        private static string ContainerApiAssemblyDirectory
        {
            get
            {
                // The whitespace test also covers the initial null, so the first read always takes
                // this branch.
                if (string.IsNullOrWhiteSpace(_containerApiAssemblyDirectory))
                {
                    // determine the directory of this assembly
                    string moduleDirectory = Assembly.GetAssembly(typeof(WorkflowManager)).Location;
                    if (string.IsNullOrEmpty(moduleDirectory))
                    {
                        throw new Exception("Installation of Container Manager is corrupt.");
                    }
                    // Keeps only the directory part of the assembly path, for example
                    // C:\Tools\bin\Api.dll gives C:\Tools\bin. Settings entries are later compared
                    // with this exact string, ignoring case.
                    _containerApiAssemblyDirectory = Path.GetDirectoryName(moduleDirectory);
                }
                return _containerApiAssemblyDirectory;
            }
        }

        /// <summary>
        /// Starts as empty rather than null, so the whitespace test below detects "not yet
        /// determined".
        /// </summary>
        private static string _productName = string.Empty;

        /// <summary>
        /// The name string of the host product, i.e. "ContainerManager", "SystemDesk" etc.
        /// </summary>
        public static string ProductName
        {
            get
            {
                // Resolving the directory comes first on every read, even when the name is already
                // cached. A failure to locate the assembly therefore surfaces here before any
                // product test.
                string containerApiAssemblyDirectory = ContainerApiAssemblyDirectory;
                if (string.IsNullOrWhiteSpace(_productName))
                {
                    // determine the product
                    if (Directory.GetFiles(containerApiAssemblyDirectory, "tornetec.systemdesk.components.*.dll").Length > 5)
                    {
                        _productName = "SystemDesk";
                    }
                    else if (Directory.GetFiles(containerApiAssemblyDirectory, "dsdd*.dll").Length > 5)
                    {
                        _productName = "TargetLink";
                    }
                    else
                    {
                        // Neither pattern reached six files, so the generic fallback name is used
                        // and cached.
                        _productName = "ContainerManager";
                    }
                }
                return _productName;
            }
        }

        /// <summary>
        /// Cache for the name derived from the running executable rather than from the directory
        /// contents. It can therefore differ from ProductName when a host process loads this
        /// assembly from another product's directory.
        /// </summary>
        private static string _applicationName;

        /// <summary>
        /// The name string of the running host application, i.e. "ContainerManager", "SystemDesk" etc.
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                if (string.IsNullOrEmpty(_applicationName))
                {
                    // determine the product
                    string exeName = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
                    if (exeName.ToLower().StartsWith("systemdesk"))
                    {
                        _applicationName = "SystemDesk";
                    }
                    else if (exeName.ToLower().StartsWith("matlab") || exeName.ToLower().StartsWith("dsdd"))
                    {
                        _applicationName = "TargetLink";
                    }
                    else
                    {
                        _applicationName = "ContainerManager";
                    }
                }
                return _applicationName;
            }
        }

        /// <summary>
        /// Cache for the root directory, computed on the first read and never recomputed.
        /// </summary>
        private static string _applicationRoot;

        /// <summary>
        /// The fully qualified directory name of the application root of the host product.
        /// </summary>
        public static string ApplicationRoot
        {
            get
            {
                if (string.IsNullOrEmpty(_applicationRoot))
                {
                    // determine the application root
                    string codeBase = Assembly.GetAssembly(typeof(WorkflowManager)).CodeBase;
                    // CodeBase is a URI string. Only file URIs, which begin with the file scheme
                    // followed by "://", are accepted, and anything else is reported as a corrupt
                    // installation.
                    if (string.IsNullOrEmpty(codeBase) || !codeBase.StartsWith(Uri.UriSchemeFile + Uri.SchemeDelimiter))
                    {
                        throw new Exception("Installation of Container Manager is corrupt.");
                    }
                    // LocalPath turns the URI into an OS path and decodes escapes such as %20 into
                    // spaces, before FileInfo takes the directory part.
                    codeBase = new Uri(codeBase).LocalPath;
                    string containerApiAssemblyDirectory = new FileInfo(codeBase).DirectoryName;

                    // traverse up to the root
                    if (Directory.GetFiles(containerApiAssemblyDirectory, "tornetec.systemdesk.components.*.dll").Length > 10 || Directory.GetFiles(containerApiAssemblyDirectory, "dsdd*.dll").Length > 5)
                    {
                        // this is the application directory
                    }
                    else if (containerApiAssemblyDirectory.ToLower().Contains(Path.Combine("bin", "debug")) || containerApiAssemblyDirectory.ToLower().Contains(Path.Combine("bin", "release")))
                    {
                        containerApiAssemblyDirectory = Directory.GetParent(containerApiAssemblyDirectory).FullName;
                    }
                    else if (containerApiAssemblyDirectory.ToLower().Contains("nunit") || containerApiAssemblyDirectory.ToLower().Contains("buildexport"))
                    {
                        // Steps up and appends Data, and the final parent step removes Data again.
                        // The net root is the assembly directory's parent: C:\out\nunit\bin
                        // becomes C:\out\nunit\Data and then root C:\out\nunit.
                        containerApiAssemblyDirectory = Directory.GetParent(containerApiAssemblyDirectory).FullName;
                        containerApiAssemblyDirectory = Path.Combine(containerApiAssemblyDirectory, "Data");
                    }
                    else
                    {
                        // Any other location has no known root, so the read fails and nothing is
                        // cached.
                        throw new ApplicationException("Installation of Container Manager is corrupt.");
                    }
                    // Every accepted branch ends here. The root is the parent of whichever
                    // directory the branch chose.
                    _applicationRoot = new DirectoryInfo(containerApiAssemblyDirectory).Parent.FullName;
                }
                return _applicationRoot;
            }
        }

        /// <summary>
        /// Cache for the settings document. Once set, every later read returns this instance.
        /// </summary>
        private static ContainerManagementSettingsXmlDocument _containerManagementSettingsXmlDocument;
        /// <summary>
        /// Creates the settings document once and points it at a per-user file under
        /// LocalApplicationData. The file name depends on the major.minor product version. The file
        /// is not loaded here: when it already exists, RootElement stays null until Initialize
        /// calls LoadXmlFile. When it is missing, defaults are created and saved right away.
        /// </summary>
        private static ContainerManagementSettingsXmlDocument ContainerManagementSettingsXmlDocument
        {
            get
            {
                if (_containerManagementSettingsXmlDocument == null)
                {
                    // determine the path to the ContainerManagementSettings file
                    string moduleDirectory = Assembly.GetAssembly(typeof(WorkflowManager)).Location;
                    if (string.IsNullOrEmpty(moduleDirectory))
                    {
                        throw new Exception("Installation of Container Manager is corrupt.");
                    }
                    string version = FileVersionInfo.GetVersionInfo(moduleDirectory).ProductVersion.ToString();
                    string[] version2 = version.Split('.');
                    string shortVersion = version2[0] + "." + version2[1];
                    string containerManagementSettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "torneTec", "ContainerManager", shortVersion, "ContainerManagementSettings.xml");

                    // The field is assigned before InitializeContainerManagementSettings runs.
                    // That method reads this property again, and the nested reads must find the
                    // cached instance instead of building a second one.
                    _containerManagementSettingsXmlDocument = new ContainerManagementSettingsXmlDocument();
                    _containerManagementSettingsXmlDocument.XmlFile = containerManagementSettingsFile;
                    if (!System.IO.File.Exists(containerManagementSettingsFile))
                    {

                        // First run for this version: builds a root, an all-tools element and this
                        // install's tool entry, then saves, which creates the file.
                        InitializeContainerManagementSettings();
                    }
                }
                return _containerManagementSettingsXmlDocument;
            }
        }

        /// <summary>
        /// The root cast with "as", so it is null while nothing has been loaded or created and also
        /// when the root has a different type.
        /// </summary>
        public static ContainerManagementSettingsType ContainerManagementSettings
        {
            get
            {
                return ContainerManagementSettingsXmlDocument.RootElement as ContainerManagementSettingsType;
            }
        }

        /// <summary>
        /// Gets whether the ContainerManagerementSettings are configured for all tools.
        /// </summary>
        public static bool UsingAllToolsSettings
        {
            get
            {
                // is configured for all tools?
                if (ContainerManagementSettings != null && ContainerManagementSettings.AllTools != null && !string.IsNullOrWhiteSpace(ContainerManagementSettings.AllTools.CtwPath))
                {
                    return true;
                }
                return false;
            }
        }



        /// <summary>
        /// Gets the current WorkflowDefinition document. If it is not successfully loaded yet, call Initialize first.
        /// </summary>
        private static ContainerWorkflowXmlDocument _workflowDefinitionXmlDocument;
        /// <summary>
        /// Created empty on demand. Its root element stays null until Initialize loads the file, so
        /// queries that dereference WorkflowDefinition depend on a prior successful Initialize.
        /// </summary>
        private static ContainerWorkflowXmlDocument WorkflowDefinitionXmlDocument
        {
            get
            {
                if (_workflowDefinitionXmlDocument == null)
                {
                    _workflowDefinitionXmlDocument = new ContainerWorkflowXmlDocument();
                }
                return _workflowDefinitionXmlDocument;
            }
        }

        /// <summary>
        /// Typed view of the loaded workflow document's root, or null when it is not loaded or has
        /// another type.
        /// </summary>
        private static ContainerWorkflowType WorkflowDefinition
        {
            get
            {
                return WorkflowDefinitionXmlDocument.RootElement as ContainerWorkflowType;
            }
        }



        /// <summary>
        /// Gets the fully qualified file name of the used workflow definition file.
        /// </summary>
        public static string WorkflowDefinitionFile
        {
            get
            {
                string workflowDefinitionFile = null;

                // Without settings there is no configured path, so the result is null.
                if (ContainerManagementSettings == null)
                {
                    return null;
                }

                // is configured for all tools?
                if (ContainerManagementSettings.AllTools != null && !string.IsNullOrWhiteSpace(ContainerManagementSettings.AllTools.CtwPath))
                {
                    workflowDefinitionFile = ContainerManagementSettings.AllTools.CtwPath;
                }
                else
                {
                    // A per-tool entry must match both the product name and this assembly's
                    // directory, ignoring case. Two installs of one product in different
                    // directories thus keep separate paths. The first matching entry wins, and no
                    // match leaves the result null.
                    foreach (ToolSettings toolSettings in ContainerManagementSettings.ToolSettings)
                    {
                        if (toolSettings.ToolName == ProductName && ContainerApiAssemblyDirectory.Equals(toolSettings.InstallPath, StringComparison.OrdinalIgnoreCase))
                        {
                            workflowDefinitionFile = toolSettings.CtwPath;
                            break;
                        }
                    }
                }
                return workflowDefinitionFile;
            }
        }



        /// <summary>
        /// Gets the DefaultWorkflowDefinitionFile.
        /// </summary>
        public static string DefaultWorkflowDefinitionFile
        {
            get
            {
                // Built from ApplicationRoot, for example root C:\X gives
                // C:\X\Config\ContainerWorkflowDefinition.ctw. Reading it can throw whenever
                // ApplicationRoot throws.
                return Path.Combine(ApplicationRoot, "Config", "ContainerWorkflowDefinition.ctw");
            }
        }

        /// <summary>
        /// Gets the AUTOSAR versions supported by the workflow definition.
        /// </summary>
        public static string[] SupportedAutosarVersions
        {
            get
            {
                // provide defaults for workflow definitions without supported AUTOSAR versions
                if (WorkflowDefinition.SupportedAutosarVersions.Count == 0)
                {
                    WorkflowDefinition.SupportedAutosarVersions.AddNew().Value = "3.2.1";
                    WorkflowDefinition.SupportedAutosarVersions.AddNew().Value = "3.1.5";
                    WorkflowDefinition.SupportedAutosarVersions.AddNew().Value = "3.1.4";
                    WorkflowDefinition.SupportedAutosarVersions.AddNew().Value = "3.1.2";
                    WorkflowDefinition.SupportedAutosarVersions.AddNew().Value = "3.1.0";
                    WorkflowDefinition.SupportedAutosarVersions.AddNew().Value = "3.0.7";
                    WorkflowDefinition.SupportedAutosarVersions.AddNew().Value = "3.0.6";
                    WorkflowDefinition.SupportedAutosarVersions.AddNew().Value = "3.0.4";
                    WorkflowDefinition.SupportedAutosarVersions.AddNew().Value = "3.0.2";
                    WorkflowDefinition.SupportedAutosarVersions[0].IsDefault = true;
                }

                // The array has one slot per version and keeps the document order, so the first
                // built-in default comes first.
                string[] supportedAutosarVersions = new string[WorkflowDefinition.SupportedAutosarVersions.Count];
                int index = 0;
                foreach (VersionInfo supportedAutosarVersion in WorkflowDefinition.SupportedAutosarVersions)
                {
                    supportedAutosarVersions[index++] = supportedAutosarVersion.Value;
                }
                return supportedAutosarVersions;
            }
        }

        /// <summary>
        /// Gets the default AUTOSAR version of the workflow definition.
        /// </summary>
        public static string DefaultAutosarVersion
        {
            get
            {
                // Returns the first entry flagged IsDefault. When none is flagged, it falls back
                // to the first entry in document order. It does not add the built-in list itself.
                foreach (VersionInfo supportedAutosarVersion in WorkflowDefinition.SupportedAutosarVersions)
                {
                    if (supportedAutosarVersion.IsDefault)
                    {
                        return supportedAutosarVersion.Value;
                    }
                }
                return WorkflowDefinition.SupportedAutosarVersions[0].Value;
            }
        }

        #region Initialization

        /// <summary>
        /// Initializes the workflow.
        /// </summary>
        public static void Initialize()
        {
            // load the container management settings
            ContainerManagementSettingsXmlDocument.LoadXmlFile();
            // A load error ends initialisation at once, leaving the workflow document as it was
            // from any earlier call.
            if (ContainerManagementSettingsXmlDocument.AnyError)
            {
                return;
            }

            // create missing settings
            InitializeContainerManagementSettings();
            // Runs after loading, so missing parts are merged into the file's content rather than
            // replacing it. The document is saved only when something was added.
            if (ContainerManagementSettingsXmlDocument.AnyError)
            {
                return;
            }

            string workflowDefinitionFile = WorkflowDefinitionFile;
            // The file is reassigned, and a start-context message naming it is submitted, only
            // when the configured path differs from the current one, ignoring case. Repeated calls
            // with an unchanged path therefore do not repeat the message.
            if (!workflowDefinitionFile.Equals(WorkflowDefinitionXmlDocument.XmlFile, StringComparison.OrdinalIgnoreCase))
            {
                IMessageContext workflowDefinitionFileMessage = new StartContextMessageWithFileName("Using workflow definition file", workflowDefinitionFile).Submit();
                workflowDefinitionFileMessage.RemoveIfEmpty = false;
                WorkflowDefinitionXmlDocument.XmlFile = workflowDefinitionFile;
            }

            // load the workflow definition
            WorkflowDefinitionXmlDocument.LoadXmlFile();
            // The definition is reloaded from disk on every call, even with an unchanged path, so
            // Initialize also serves as a refresh. A load error stops before any element is
            // initialised.
            if (WorkflowDefinitionXmlDocument.AnyError)
            {
                return;
            }

            // Initialize DirectoryConfiguration
            foreach (ContainerCategory containerCategory in WorkflowDefinition.ContainerCategorys)
            {
                // Initialisation order: container category directories, then each file category
                // and its directories, then mime types when the newer schema is required, then
                // rule sets and their rules.
                foreach (DirectoryConfiguration directoryConfiguration in containerCategory.DefaultDirectorys)
                {
                    directoryConfiguration.Initialize();
                }
            }

            // Initialize FileCategory
            foreach (FileCategory fileCategory in WorkflowDefinition.FileCategorys)
            {
                fileCategory.Initialize();
                foreach (DirectoryConfiguration directoryConfiguration in fileCategory.DefaultDirectorys)
                {
                    directoryConfiguration.Initialize();
                }
            }

            // When the newer schema is required but the loaded file declares a different
            // namespace, a validation message is submitted and initialisation stops. Mime types
            // and workflow rules then stay uninitialised.
            if (NeedsV110Schema && WorkflowDefinitionXmlDocument.NamespaceUrl != "http://www.tornetec.de/ContainerWorkflow/1.1.0")
            {
                new WorkflowValidationMessage("Cannot find all required MimeTypes in Workflowdefinition file.", WorkflowDefinitionFile).Submit();
                return;
            }

            if (NeedsV110Schema)
            {
                // Warning if following mimetypes are missing
                CheckRequiredMimetypes();

                // Initialize MimeType
                foreach (MimeType mimeType in WorkflowDefinition.MimeTypes)
                {
                    mimeType.Initialize();
                }
            }

            // Initialize WorkflowRule
            foreach (WorkflowRuleSet workflowRuleSet in WorkflowDefinition.WorkflowRuleSets)
            {
                // Each rule set is initialised before its container rules and then its file rules.
                workflowRuleSet.Initialize();
                foreach (WorkflowRule workflowRule in workflowRuleSet.ContainerRules)
                {
                    workflowRule.Initialize();
                }
                foreach (WorkflowRule workflowRule in workflowRuleSet.FileRules)
                {
                    workflowRule.Initialize();
                }
            }
        }

        /// <summary>
        /// Initializes the ContainerManagementSettings.
        /// </summary>
        public static void InitializeContainerManagementSettings()
        {
            // Tracks whether anything was added or changed, so the settings file is written only
            // when its content differs from what was loaded.
            bool needsSave = false;

            // create missing settings
            if (ContainerManagementSettingsXmlDocument.RootElement == null)
            {
                // A missing root, meaning no file or not yet loaded, gets a new empty settings
                // root, which the following steps then fill.
                ContainerManagementSettingsXmlDocument.RootElement = new ContainerManagementSettingsType();
                needsSave = true;
            }
            if (ContainerManagementSettings.AllTools == null)
            {
                // The shared element must exist because SetNewWorkflowDefinitionFile and
                // WorkflowDefinitionFile read its path without a null check of their own.
                ContainerManagementSettings.AddNewAllTools();
                needsSave = true;
            }

            ToolSettings thisToolSettings = null;
            foreach (ToolSettings toolSettings in ContainerManagementSettings.ToolSettings)
            {
                // Only entries with this product's name are examined. An entry with a blank
                // install path is claimed for this install directory, which makes the equality
                // test below succeed for it. Entries for the same product in other directories are
                // left untouched.
                if (toolSettings.ToolName == ProductName)
                {
                    if (string.IsNullOrWhiteSpace(toolSettings.InstallPath))
                    {
                        toolSettings.InstallPath = ContainerApiAssemblyDirectory;
                        needsSave = true;
                    }
                    if (ContainerApiAssemblyDirectory.Equals(toolSettings.InstallPath, StringComparison.OrdinalIgnoreCase))
                    {
                        // The first entry for this directory becomes this install's entry and ends
                        // the loop. A blank workflow path is filled with the default file, and an
                        // existing path is kept unchanged.
                        thisToolSettings = toolSettings;
                        if (!string.IsNullOrWhiteSpace(toolSettings.CtwPath))
                        {
                            break;
                        }
                        toolSettings.CtwPath = DefaultWorkflowDefinitionFile;
                        needsSave = true;
                        break;
                    }
                }
            }
            if (thisToolSettings == null)
            {
                // No entry matched, so a new one is appended with this product, this directory and
                // the default workflow file.
                thisToolSettings = ContainerManagementSettings.ToolSettings.AddNew();

                thisToolSettings.ToolName = ProductName;
                thisToolSettings.InstallPath = ContainerApiAssemblyDirectory;
                thisToolSettings.CtwPath = DefaultWorkflowDefinitionFile;
                needsSave = true;
            }

            if (needsSave)
            {
                // Any save failure is recorded on the document, and callers check AnyError
                // afterwards.
                ContainerManagementSettingsXmlDocument.SaveXmlFile();
            }
        }

        /// <summary>
        /// Stores a new workflow file either as the shared path for all tools or in this install's
        /// entry, saves, and then calls Initialize to reload with it. A blank path is ignored. In
        /// per-tool mode the shared path is cleared, because WorkflowDefinitionFile would otherwise
        /// keep preferring it.
        /// </summary>
        public static void SetNewWorkflowDefinitionFile(string newWorkflowDefinitionFile, bool setForAllTools)
        {
            bool doSave = false;

            if (string.IsNullOrWhiteSpace(newWorkflowDefinitionFile))
            {
                return;
            }

            // make sure this assembly can create some ContainerManagementSettings.xml
            ContainerManagementSettingsXmlDocument.Messages.Clear();
            // Guarantees that the shared element and this install's entry exist before the
            // branches below write to them. The previous messages are cleared just before this
            // call.
            InitializeContainerManagementSettings();
            if (ContainerManagementSettingsXmlDocument.AnyError)
            {
                return;
            }

            if (setForAllTools)
            {
                // The comparison ignores case. An unchanged shared path skips the save, but
                // Initialize below still runs.
                if (!newWorkflowDefinitionFile.Equals(ContainerManagementSettings.AllTools.CtwPath, StringComparison.OrdinalIgnoreCase))
                {
                    ContainerManagementSettings.AllTools.CtwPath = newWorkflowDefinitionFile;
                    doSave = true;
                }
            }
            else
            {
                if (ContainerManagementSettings.AllTools.CtwPath != null)
                {
                    // A non-null shared path is cleared so that the per-tool entry becomes the
                    // effective one.
                    ContainerManagementSettings.AllTools.CtwPath = null;
                    doSave = true;
                }
                foreach (ToolSettings toolSettings in ContainerManagementSettings.ToolSettings)
                {
                    if (toolSettings.ToolName == ProductName && ContainerApiAssemblyDirectory.Equals(toolSettings.InstallPath, StringComparison.OrdinalIgnoreCase))
                    {
                        // The first entry matching name and directory is updated. This counts as a
                        // change even when the path is identical.
                        toolSettings.CtwPath = newWorkflowDefinitionFile;
                        doSave = true;
                        break;
                    }
                }
            }

            if (doSave)
            {
                ContainerManagementSettingsXmlDocument.SaveXmlFile();
                // A failed save stops here, so Initialize never runs against a settings file that
                // does not hold the new path.
                if (ContainerManagementSettingsXmlDocument.AnyError)
                {
                    return;
                }
            }

            // Reloads the settings from disk and then the workflow definition named by the updated
            // settings.
            Initialize();
        }

        #endregion

        #region Queries

        /// <summary>
        /// Gets the name of the container category used for new containers.
        /// </summary>
        /// <param name="format">Format of the container set, e.g. COP_2.0</param>
        /// <param name="scope">Scope of the container set undefined/private/exchange</param>
        public static string GetDefaultContainerCategory(string format, ScopeEnum scope)
        {
            // Three fallbacks rank the non-exact candidates. An exact scope and format match
            // returns at once. Otherwise the order is the first scope-neutral category with the
            // same format, then the first same-scope category without a format, then the first
            // scope-neutral category without a format. When none of these exists, the result is
            // null.
            ContainerCategory fallbackByScope = null;
            ContainerCategory fallbackByFormat = null;
            ContainerCategory fallbackWithoutFormat = null;

            if (string.IsNullOrEmpty(format) && scope == ScopeEnum.Undefined)
            {
                // With neither format nor scope given, the first category in the definition is
                // used, so the definition needs at least one category.
                return WorkflowDefinition.ContainerCategorys[0].Name;
            }

            foreach (ContainerCategory containerCategory in WorkflowDefinition.ContainerCategorys)
            {
                // A category matches by scope only when it declares a scope equal to the requested
                // one. A requested Undefined scope also lands here for categories declared
                // Undefined.
                if (containerCategory.HasScope && scope == containerCategory.Scope)
                {
                    if (format == containerCategory.Format)
                    {
                        return containerCategory.Name;
                    }
                    if (fallbackByScope == null && String.IsNullOrEmpty(containerCategory.Format))
                    {
                        fallbackByScope = containerCategory;
                    }
                }
                else if (scope == ScopeEnum.Undefined || !containerCategory.HasScope || (containerCategory.HasScope && containerCategory.Scope == ScopeEnum.Undefined))
                {
                    // The else-if means a category is counted as "without format" only when its
                    // format differs from the requested one. A null request format equals a null
                    // category format here, but not an empty one.
                    if (fallbackByFormat == null && format == containerCategory.Format)
                    {
                        fallbackByFormat = containerCategory;
                    }
                    else if (fallbackWithoutFormat == null && String.IsNullOrEmpty(containerCategory.Format))
                    {
                        fallbackWithoutFormat = containerCategory;
                    }
                }
            }

            if (fallbackByFormat != null)
            {
                return fallbackByFormat.Name;
            }

            if (fallbackByScope != null)
            {
                return fallbackByScope.Name;
            }

            if (fallbackWithoutFormat != null)
            {
                return fallbackWithoutFormat.Name;
            }

            return null;
        }

        /// <summary>
        /// Gets the valid container categories.
        /// </summary>
        /// <param name="format">Format of the container set, e.g. COP_2.0</param>
        /// <param name="scope">Scope of the container set undefined/private/exchange</param>
        public static IList<string> GetValidContainerCategories(string format, ScopeEnum scope)
        {
            // Keeps definition order and does not remove duplicate names. Unlike the
            // default-category search, a category that declares no scope is excluded once a
            // specific scope is requested. A category passes the format check when either side has
            // no format or both are equal.
            IList<string> containerCategoryNames = new List<string>();
            foreach (ContainerCategory containerCategory in WorkflowDefinition.ContainerCategorys)
            {
                if (scope == ScopeEnum.Undefined || (containerCategory.HasScope && containerCategory.Scope == ScopeEnum.Undefined) || (containerCategory.HasScope && containerCategory.Scope == scope))
                {
                    if (string.IsNullOrEmpty(format) || String.IsNullOrEmpty(containerCategory.Format) || (format == containerCategory.Format))
                    {
                        containerCategoryNames.Add(containerCategory.Name);
                    }
                }
            }

            return containerCategoryNames;
        }

        /// <summary>
        /// Checks whether the container category is defined.
        /// </summary>
        public static bool CheckContainerCategoryName(string containerCategoryName)
        {
            if (string.IsNullOrEmpty(containerCategoryName))
            {
                // An empty name counts as valid, meaning no category is assigned.
                return true;
            }

            foreach (ContainerCategory containerCategory in WorkflowDefinition.ContainerCategorys)
            {
                if (containerCategory.Name == containerCategoryName)
                {
                    return true;
                }
            }

            // An unknown name is reported through a submitted message and also returned as false.
            new UndefinedWorkflowElementMessage("container category", containerCategoryName).Submit();
            return false;

        }

        /// <summary>
        /// Gets the name of the default file category.
        /// </summary>
        public static string GetDefaultFileCategory(string fileName, ScopeEnum scope)
        {
            FileCategory fallback = null;

            // One context is built from the name and scope and shared by every condition evaluated
            // below.
            FileWorkflowContext fileContext = new FileWorkflowContext(fileName, scope);

            foreach (FileCategory fileCategory in WorkflowDefinition.FileCategorys)
            {
                // First pass: a category with Condition1 is returned as soon as that condition
                // holds, and is otherwise never a fallback. Of the rest, the first with no
                // Condition2 either becomes the fallback. For example, with A (Condition1 false),
                // B (no conditions) and C (Condition2 true), A is skipped, B is recorded and the
                // second pass returns C.
                if (!string.IsNullOrEmpty(fileCategory.Condition1))
                {
                    if (fileCategory.EvaluateCondition1(fileContext))
                    {
                        return fileCategory.Name;
                    }
                    continue;
                }
                if (fallback == null && string.IsNullOrEmpty(fileCategory.Condition2))
                {
                    fallback = fileCategory;
                }
            }

            // Second pass: a Condition2 match outranks the unconditional fallback. A category
            // carrying both conditions gets its Condition2 tested here after its Condition1
            // failed.
            foreach (FileCategory fileCategory in WorkflowDefinition.FileCategorys)
            {
                if (!string.IsNullOrEmpty(fileCategory.Condition2))
                {
                    if (fileCategory.EvaluateCondition2(fileContext))
                    {
                        return fileCategory.Name;
                    }
                }
            }

            return fallback.Name;
        }

        public static FileCategory GetDefaultFileCategoryObject(string fileName, ScopeEnum scope)
        {
            FileCategory fallback = null;

            FileWorkflowContext fileContext = new FileWorkflowContext(fileName, scope);

            // Same two-pass selection as GetDefaultFileCategory, but returns the category object
            // itself. The result is null when nothing matched and no category is unconditional.
            foreach (FileCategory fileCategory in WorkflowDefinition.FileCategorys)
            {
                if (!string.IsNullOrEmpty(fileCategory.Condition1))
                {
                    if (fileCategory.EvaluateCondition1(fileContext))
                    {
                        return fileCategory;
                    }
                    continue;
                }
                if (fallback == null && string.IsNullOrEmpty(fileCategory.Condition2))
                {
                    fallback = fileCategory;
                }
            }

            foreach (FileCategory fileCategory in WorkflowDefinition.FileCategorys)
            {
                if (!string.IsNullOrEmpty(fileCategory.Condition2))
                {
                    if (fileCategory.EvaluateCondition2(fileContext))
                    {
                        return fileCategory;
                    }
                }
            }

            return fallback;

        }

        /// <summary>
        /// Gets the default mime type of a file.
        /// </summary>
        public static string GetDefaultFileMimetype(string fileName, ScopeEnum scope)
        {
            // While the newer schema is not required, mime types are not considered and an empty
            // string is returned.
            if (!NeedsV110Schema)
            {
                return "";
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                // A blank file name gets the generic octet-stream type without evaluating any
                // condition.
                return "application/octet-stream";
            }

            MimeType fallback = null;

            FileWorkflowContext fileContext = new FileWorkflowContext(fileName, scope);

            // Two passes as for file categories: the first true Condition1 wins, then the first
            // true Condition2.
            foreach (MimeType mimeType in WorkflowDefinition.MimeTypes)
            {
                if (!string.IsNullOrEmpty(mimeType.Condition1))
                {
                    if (mimeType.EvaluateCondition1(fileContext))
                    {
                        return mimeType.Name;
                    }
                    continue;
                }
                if (fallback == null && string.IsNullOrEmpty(mimeType.Condition2))
                {
                    fallback = mimeType;
                }
            }

            foreach (MimeType mimeType in WorkflowDefinition.MimeTypes)
            {
                if (!string.IsNullOrEmpty(mimeType.Condition2))
                {
                    if (mimeType.EvaluateCondition2(fileContext))
                    {
                        return mimeType.Name;
                    }
                }
            }

            // When no mime type's condition holds, the generic octet-stream type is returned.
            return "application/octet-stream";

        }

        /// <summary>
        /// Checks that seven mime type names are defined, comparing each with CompareTo against
        /// every defined name. At the first one missing it submits a single validation message and
        /// stops. It never throws or alters the definition.
        /// </summary>
        private static void CheckRequiredMimetypes()
        {

            string[] requiredMimetypes = {   "application/lib", 
                                             "application/obj", 
                                             "xml/autosar", 
                                             "text/code/c/code", 
                                             "text/code/c/header", 
                                             "xml/sim", 
                                             "text/a2l" 
                                         };

            for (int i = 0; i < requiredMimetypes.Length; i++)
            {
                bool MimetypeIsFound = false;

                foreach (MimeType mimeType in WorkflowDefinition.MimeTypes)
                {
                    if (mimeType.Name.CompareTo(requiredMimetypes[i]) == 0)
                    {
                        MimetypeIsFound = true;
                        break;
                    }

                }
                if (!MimetypeIsFound)
                {
                    new WorkflowValidationMessage("Cannot find all required MimeTypes in Workflowdefinition file.", WorkflowDefinitionFile).Submit();
                    return;
                }
            }
        }

        /// <summary>
        /// Gets the FileCategory for a file. Returns null if not FileCategory was assigned.
        /// </summary>
        public static FileCategory GetFileCategory(ContainerCatalog.V3.File file)
        {
            // An empty Type means no category is assigned, so the result is null without scanning.
            if (string.IsNullOrEmpty(file.Type))
            {
                return null;
            }
            // Matches the file's Type against category names exactly, and the first category in
            // definition order wins.
            foreach (FileCategory fileCategory in WorkflowDefinition.FileCategorys)
            {
                if (file.Type == fileCategory.Name)
                {
                    return fileCategory;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the valid file categories.
        /// </summary>
        /// <param name="fileName">Full path of the file</param>
        /// <param name="scope">Scope of the container set undefined/private/exchange</param>
        public static IList<string> GetValidFileCategories(string fileName, ScopeEnum scope)
        {
            IList<string> fileCategoryNames = new List<string>();

            FileWorkflowContext fileContext = new FileWorkflowContext(fileName, scope);

            foreach (FileCategory fileCategory in WorkflowDefinition.FileCategorys)
            {
                // Same scope filter as for container categories. Categories without conditions are
                // always offered. Conditional ones are offered when either condition holds for the
                // named file, or without evaluation when no file name is given. The Contains
                // checks keep each name once, even when both conditions hold or names repeat.
                if (scope == ScopeEnum.Undefined || (fileCategory.HasScope && fileCategory.Scope == ScopeEnum.Undefined) || (fileCategory.HasScope && fileCategory.Scope == scope))
                {
                    if (string.IsNullOrEmpty(fileCategory.Condition1) && string.IsNullOrEmpty(fileCategory.Condition2))
                    {
                        if (!fileCategoryNames.Contains(fileCategory.Name))
                        {
                            fileCategoryNames.Add(fileCategory.Name);
                        }
                    }
                    else if (!string.IsNullOrEmpty(fileName))
                    {
                        if (!string.IsNullOrEmpty(fileCategory.Condition1) && fileCategory.EvaluateCondition1(fileContext))
                        {
                            if (!fileCategoryNames.Contains(fileCategory.Name))
                            {
                                fileCategoryNames.Add(fileCategory.Name);
                            }
                        }
                        if (!string.IsNullOrEmpty(fileCategory.Condition2) && fileCategory.EvaluateCondition2(fileContext))
                        {
                            if (!fileCategoryNames.Contains(fileCategory.Name))
                            {
                                fileCategoryNames.Add(fileCategory.Name);
                            }
                        }
                    }
                    else if (string.IsNullOrEmpty(fileName)) 
                    {
                        if (!fileCategoryNames.Contains(fileCategory.Name))
                        {
                            fileCategoryNames.Add(fileCategory.Name);
                        }
                    }
                }
            }

            return fileCategoryNames;
        }

        /// <summary>
        /// Checks whether the given file category is defined.
        /// </summary>
        public static bool CheckFileCategoryName(string fileCategoryName)
        {
            if (string.IsNullOrEmpty(fileCategoryName))
            {
                // An empty name counts as valid, meaning no file category.
                return true;
            }

            foreach (FileCategory myFileCategory in WorkflowDefinition.FileCategorys)
            {
                if (myFileCategory.Name == fileCategoryName)
                {
                    return true;
                }
            }

            new UndefinedWorkflowElementMessage("file category", fileCategoryName).Submit();
            return false;

        }

        /// <summary>
        /// Gets the valid tool names.
        /// </summary>
        public static IList<string> GetValidToolNames()
        {
            // Returns names in definition order, without removing duplicates.
            IList<string> toolNames = new List<string>();
            foreach (ToolDefinition toolDefinition in WorkflowDefinition.ToolDefinitions)
            {
                toolNames.Add(toolDefinition.Name);
            }

            return toolNames;
        }

        /// <summary>
        /// Checks whether the given tool name is defined.
        /// </summary>
        public static bool CheckToolName(string toolName)
        {
            // Unlike the category checks, an empty name gets no shortcut: it is valid only if a
            // tool carries that exact name, and otherwise a message is submitted.
            foreach (ToolDefinition toolDefinition in WorkflowDefinition.ToolDefinitions)
            {
                if (toolDefinition.Name == toolName)
                {
                    return true;
                }
            }

            new UndefinedWorkflowElementMessage("tool", toolName).Submit();
            return false;

        }

        /// <summary>
        /// Builds a catalog's relative path from a directory template. The template is the raw
        /// Value of the category's first default directory, or else the built-in Containers folder
        /// template. Only the container name placeholder is replaced, with the catalog's base name.
        /// For a base name of Engine and no category match, the result is
        /// Containers\Engine\Engine.ctlg.
        /// </summary>
        public static string GetNewTargetCatalogRelativeName(string containerName, string category)
        {
            string directoryTemplate = @"Containers\$(Container.Name)";
            string catalogNameBase = ContainerApiHelpers.GetBaseName(containerName, ".ctlg");

            foreach (ContainerCategory containerCategory in WorkflowDefinition.ContainerCategorys)
            {
                if (containerCategory.Name == category && containerCategory.DefaultDirectorys.Count > 0)
                {
                    directoryTemplate = containerCategory.DefaultDirectorys[0].Value;
                    break;
                }
            }
            directoryTemplate = directoryTemplate.Replace("$(Container.Name)", catalogNameBase);

            return Path.Combine(directoryTemplate, containerName);
        }

        public static string GetNewTargetCatalogFullName(CatalogSynchronizer catalogSynchronizer)
        {

            // Insert and Undefined compute a new path. Use keeps the source catalog's path, and
            // every other operation throws.
            if (catalogSynchronizer.SyncOperation == SyncOperationEnum.Insert || catalogSynchronizer.SyncOperation == SyncOperationEnum.Undefined)
            {

                string baseDirectory = null;
                if (catalogSynchronizer.ContainerSynchronizer != null && catalogSynchronizer.ContainerSynchronizer.ContainerSetSynchronizer != null)
                {
                    // The base directory comes from the target container set's file accessor when
                    // the synchronizer chain reaches a container set.
                    baseDirectory = catalogSynchronizer.ContainerSynchronizer.ContainerSetSynchronizer.TargetContainerSetFileAccessor.BaseDirectory;
                }

                if (string.IsNullOrEmpty(baseDirectory) && catalogSynchronizer.SourceCatalog != null && catalogSynchronizer.SourceCatalog.IsVirtual)
                {
                    // A virtual source catalog with no base directory keeps its own full name
                    // instead of receiving a new one.
                    return catalogSynchronizer.SourceCatalogFileAccessor.FullName;
                }

                if (string.IsNullOrEmpty(baseDirectory))
                {
                    // Without any base directory, the user's Personal (documents) folder is used.
                    baseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                Catalog sourceCatalog = catalogSynchronizer.SourceCatalog;

                string shortName;
                if (catalogSynchronizer.ContainerSynchronizer != null && catalogSynchronizer.ContainerSynchronizer.SourceContainer != null && !string.IsNullOrEmpty(catalogSynchronizer.ContainerSynchronizer.SourceContainer.CatalogFile))
                {
                    // Strips the extension from the source container's catalog file name, for
                    // example C:\a\Engine.ctlg gives Engine. The catalog's ShortName is used only
                    // when no such file is known.
                    FileInfo fileInfo = new FileInfo(catalogSynchronizer.ContainerSynchronizer.SourceContainer.CatalogFile);
                    shortName = fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length);
                }
                else
                {
                    shortName = sourceCatalog.ShortName.Value;
                }

                string relativeName = null;
                if (sourceCatalog.Category != null && !string.IsNullOrEmpty(sourceCatalog.Category.Value))
                {
                    // No break follows a match, so when several categories share the name, the
                    // default directory of the last one is used.
                    foreach (ContainerCategory containerCategory in WorkflowDefinition.ContainerCategorys)
                    {
                        if (containerCategory.Name == sourceCatalog.Category.Value)
                        {
                            relativeName = GetDefaultDirectory(containerCategory, catalogSynchronizer);
                        }
                    }
                }

                if (string.IsNullOrEmpty(relativeName))
                {
                    // Without a category directory, the relative folder is Containers followed by
                    // the short name.
                    relativeName = @"Containers\" + shortName;
                }

                string defaultCatalogFile = Path.Combine(relativeName, shortName + ".ctlg");

                // Joins relative folder and short name, for example Containers\Engine\Engine.ctlg,
                // and resolves it against the base directory through UriTools.
                return UriTools.GetAbsoluteFileName(baseDirectory, defaultCatalogFile);
            }
            else if (catalogSynchronizer.SyncOperation == SyncOperationEnum.Use)
            {
                return catalogSynchronizer.SourceCatalogFileAccessor.FullName;
            }
            else
            {
                throw new NotImplementedException("SyncOperation: " + catalogSynchronizer.SyncOperation.ToString());
            }


        }

        /// <summary>
        /// Chooses a container category's default directory in three passes: the first true
        /// Condition1, then the first true Condition2, then the first entry with neither condition.
        /// The value is evaluated against the synchronizer. An entry with only Condition2 that
        /// fails is never used as fallback, and null results when every pass fails.
        /// </summary>
        public static string GetDefaultDirectory(ContainerCategory containerCategory, CatalogSynchronizer catalogSynchronizer)
        {


            // check for possibly matching directory
            foreach (DirectoryConfiguration directoryConfiguration in containerCategory.DefaultDirectorys)
            {
                if (!string.IsNullOrEmpty(directoryConfiguration.Condition1))
                {
                    if (directoryConfiguration.EvaluateCondition1(catalogSynchronizer))
                    {
                        return directoryConfiguration.EvaluateValueString(catalogSynchronizer);
                    }
                    continue;
                }
            }
            foreach (DirectoryConfiguration directoryConfiguration in containerCategory.DefaultDirectorys)
            {
                if (!string.IsNullOrEmpty(directoryConfiguration.Condition2))
                {
                    if (directoryConfiguration.EvaluateCondition2(catalogSynchronizer))
                    {
                        return directoryConfiguration.EvaluateValueString(catalogSynchronizer);
                    }
                }
            }


            // take the first directory that has no condition
            foreach (DirectoryConfiguration directoryConfiguration in containerCategory.DefaultDirectorys)
            {
                if (string.IsNullOrEmpty(directoryConfiguration.Condition1) && string.IsNullOrEmpty(directoryConfiguration.Condition2))
                {
                    return directoryConfiguration.EvaluateValueString(catalogSynchronizer);
                }
            }

            return null;
        }

        /// <summary>
        /// Same three-pass choice as the container overload, but over a file category's directories
        /// and evaluated against the file synchronizer.
        /// </summary>
        public static string GetDefaultDirectory(FileCategory fileCategory, FileSynchronizer fileSynchronizer)
        {

            // check for possibly matching directory
            foreach (DirectoryConfiguration directoryConfiguration in fileCategory.DefaultDirectorys)
            {
                if (!string.IsNullOrEmpty(directoryConfiguration.Condition1))
                {
                    if (directoryConfiguration.EvaluateCondition1(fileSynchronizer))
                    {
                        return directoryConfiguration.EvaluateValueString(fileSynchronizer);
                    }
                    continue;
                }
            }
            foreach (DirectoryConfiguration directoryConfiguration in fileCategory.DefaultDirectorys)
            {
                if (!string.IsNullOrEmpty(directoryConfiguration.Condition2))
                {
                    if (directoryConfiguration.EvaluateCondition2(fileSynchronizer))
                    {
                        return directoryConfiguration.EvaluateValueString(fileSynchronizer);
                    }
                }
            }

            foreach (DirectoryConfiguration directoryConfiguration in fileCategory.DefaultDirectorys)
            {
                if (string.IsNullOrEmpty(directoryConfiguration.Condition1) && string.IsNullOrEmpty(directoryConfiguration.Condition2))
                {
                    return directoryConfiguration.EvaluateValueString(fileSynchronizer);
                }
            }

            return null;
        }

        public static string GetNewTargetFileFullName(FileSynchronizer fileSynchronizer)
        {
            string baseDirectory = null;
            // The base directory is the owning catalog's directory: the existing target catalog's
            // when there is one, otherwise the planned new target catalog's. This is resolved
            // before the operation is checked.
            if (fileSynchronizer.AblockSynchronizer != null)
            {
                if (fileSynchronizer.AblockSynchronizer.CatalogSynchronizer != null)
                {
                    if (fileSynchronizer.AblockSynchronizer.CatalogSynchronizer.TargetCatalog != null)
                    {
                        baseDirectory = fileSynchronizer.AblockSynchronizer.CatalogSynchronizer.TargetCatalogFileAccessor.DirectoryName;
                    }
                    else
                    {
                        baseDirectory = fileSynchronizer.AblockSynchronizer.CatalogSynchronizer.NewTargetCatalogFileAccessor.DirectoryName;
                    }
                }
            }
            if (string.IsNullOrEmpty(baseDirectory))
            {
                baseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            if (fileSynchronizer.SyncOperation == SyncOperationEnum.Insert)
            {

                // Insert keeps only the source file's name, dropping its original folder.
                FileInfo fileInfo = new FileInfo(fileSynchronizer.SourceFile.Value);
                string targetFileName = fileInfo.Name;

                string type = fileSynchronizer.SourceFile.Type;
                string fileCategoryRelativeName = null;
                if (!string.IsNullOrEmpty(type))
                {
                    foreach (FileCategory fileCategory in WorkflowDefinition.FileCategorys)
                    {
                        // No break follows a match, so the last category with the file's type
                        // supplies the directory.
                        if (fileCategory.Name == type)
                        {
                            fileCategoryRelativeName = GetDefaultDirectory(fileCategory, fileSynchronizer);
                        }
                    }
                }

                string defaultFile = targetFileName;

                if (!string.IsNullOrEmpty(fileCategoryRelativeName))
                {
                    // With a category directory, for example Sources, the file becomes
                    // Sources\Name.c. Otherwise it sits directly in the base directory.
                    defaultFile = Path.Combine(fileCategoryRelativeName, targetFileName);
                }

                return UriTools.GetAbsoluteFileName(baseDirectory, defaultFile);
            }
            else if (fileSynchronizer.SyncOperation == SyncOperationEnum.Use)
            {
                // Use keeps the source file's own path. Operations other than Insert and Use throw
                // below.
                return fileSynchronizer.SourceFileAccessor.FullName;
            }

            throw new NotImplementedException("SyncOperation: " + fileSynchronizer.SyncOperation.ToString());
        }

        /// <summary>
        /// Guesses which tool owns a container set from nearby files. No path gives the running
        /// application's name. Files sharing the set's base name are checked first, then the set's
        /// whole directory, then two weaker hints. The running application's name is the final
        /// default.
        /// </summary>
        public static string GetDefaultOwnerOfNewContainerSet(string containerSetFile)
        {
            if (string.IsNullOrEmpty(containerSetFile))
            {
                return ApplicationName;
            }
            string containerSetFileWithoutExtension = containerSetFile;
            if (containerSetFile.ToLower().EndsWith(".cts"))
            {
                // Removes a .cts extension, ignoring case, by cutting four characters, so
                // C:\p\Motor.CTS gives C:\p\Motor.
                containerSetFileWithoutExtension = containerSetFile.Substring(0, containerSetFile.Length - 4);
            }

            bool containerSetFileWithoutExtensionComplementByTool;

            containerSetFileWithoutExtensionComplementByTool = new FileInfo(containerSetFileWithoutExtension + ".sdp").Exists;
            bool saysSystemDesk = containerSetFileWithoutExtensionComplementByTool;
            containerSetFileWithoutExtensionComplementByTool = new FileInfo(containerSetFileWithoutExtension + ".dd").Exists;
            bool saysTargetLink = containerSetFileWithoutExtensionComplementByTool;
            // A decision needs exactly one of Motor.sdp and Motor.dd to exist. When both or
            // neither exist, the search continues in the directory.
            if (saysSystemDesk && !saysTargetLink) return "SystemDesk";
            if (!saysSystemDesk)
            {
                if (saysTargetLink) return "TargetLink";
            }

            // look at the other files in the directory of the container set
            string containerSetDirectory = new FileInfo(containerSetFile).DirectoryName;
            // The directory-wide scan applies the same exactly-one rule. A three-letter pattern
            // such as *.sdp also matches longer extensions that begin with those letters.
            saysSystemDesk = Directory.GetFiles(containerSetDirectory, "*.sdp").Length > 0;
            saysTargetLink = Directory.GetFiles(containerSetDirectory, "*.dd").Length > 0;
            bool hasMFiles = Directory.GetFiles(containerSetDirectory, "*.m").Length > 0;
            if (saysSystemDesk && !saysTargetLink) return "SystemDesk";
            if (!saysSystemDesk)
            {
                if (saysTargetLink) return "TargetLink";
            }
            // take a guess
            if (!saysSystemDesk)
            {
                // Weaker hints select the .dd tool's name: .m files in a directory without .sdp
                // files, or a TLProj subfolder. Directory.Exists tests only that folder's
                // presence.
                if (hasMFiles) return "TargetLink";
            }
            if (Directory.Exists(Path.Combine(containerSetDirectory, "TLProj"))) return "TargetLink";

            return ApplicationName;
        }



        public static WorkflowRule GetWorkflowRule(IWorkflowContext context)
        {
            // Container-set and ablock synchronizers get no rule.
            if (context is ContainerSetSynchronizer || context is AblockSynchronizer)
            {
                return null;
            }

            WorkflowRuleSet fallback = null;


            // A rule set whose Condition1 holds is used only if it yields a rule for this context.
            // Otherwise the search moves on to later sets. The first set without conditions is
            // kept as the fallback.
            foreach (WorkflowRuleSet workflowRuleSet in WorkflowDefinition.WorkflowRuleSets)
            {
                if (!string.IsNullOrEmpty(workflowRuleSet.Condition1))
                {
                    if (workflowRuleSet.EvaluateCondition1(context))
                    {
                        WorkflowRule workflowRule = GetWorkflowRule(workflowRuleSet, context);
                        if (workflowRule != null)
                        {
                            return workflowRule;
                        }
                    }
                    continue;
                }
                if (fallback == null && string.IsNullOrEmpty(workflowRuleSet.Condition2))
                {
                    fallback = workflowRuleSet;
                }
            }

            foreach (WorkflowRuleSet workflowRuleSet in WorkflowDefinition.WorkflowRuleSets)
            {
                if (!string.IsNullOrEmpty(workflowRuleSet.Condition2))
                {
                    if (workflowRuleSet.EvaluateCondition2(context))
                    {
                        WorkflowRule workflowRule = GetWorkflowRule(workflowRuleSet, context);
                        if (workflowRule != null)
                        {
                            return workflowRule;
                        }
                    }
                }
            }

            if (fallback == null)
            {
                // When no unconditional set exists, an empty set is appended to the in-memory
                // definition. Its description comes from a resource string that includes the
                // workflow file path, and this is not saved here.
                fallback = WorkflowDefinition.WorkflowRuleSets.AddNew();
                fallback.Description = string.Format(Resources.UsingBuiltInFallbackRuleSet, WorkflowDefinitionFile);
            }

            return GetWorkflowRule(fallback, context);
        }

        public static WorkflowRule GetWorkflowRule(WorkflowRuleSet workflowRuleSet, IWorkflowContext context)
        {

            WorkflowRule fallback = null;

            // Catalog and container synchronizers select from container rules, file synchronizers
            // from file rules. Each list is scanned twice, first for Condition1 and then for
            // Condition2. The first unconditional rule is the fallback.
            if (context is CatalogSynchronizer || context is ContainerSynchronizer)
            {
                foreach (WorkflowRule workflowRule in workflowRuleSet.ContainerRules)
                {
                    if (!string.IsNullOrEmpty(workflowRule.Condition1))
                    {
                        if (workflowRule.EvaluateCondition1(context))
                        {
                            return workflowRule;
                        }
                        continue;
                    }
                    if (fallback == null && string.IsNullOrEmpty(workflowRule.Condition2))
                    {
                        fallback = workflowRule;
                    }
                }
                foreach (WorkflowRule workflowRule in workflowRuleSet.ContainerRules)
                {
                    if (!string.IsNullOrEmpty(workflowRule.Condition2))
                    {
                        if (workflowRule.EvaluateCondition2(context))
                        {
                            return workflowRule;
                        }
                    }
                }
            }
            else if (context is FileSynchronizer)
            {
                foreach (WorkflowRule workflowRule in workflowRuleSet.FileRules)
                {
                    if (!string.IsNullOrEmpty(workflowRule.Condition1))
                    {
                        if (workflowRule.EvaluateCondition1(context))
                        {
                            return workflowRule;
                        }
                        continue;
                    }
                    if (fallback == null && string.IsNullOrEmpty(workflowRule.Condition2))
                    {
                        fallback = workflowRule;
                    }
                }
                foreach (WorkflowRule workflowRule in workflowRuleSet.FileRules)
                {
                    if (!string.IsNullOrEmpty(workflowRule.Condition2))
                    {
                        if (workflowRule.EvaluateCondition2(context))
                        {
                            return workflowRule;
                        }
                    }
                }
            }


            // take an ever-matching rule if there is no default, yet.

            if (fallback == null && string.IsNullOrWhiteSpace(workflowRuleSet.Condition1) && String.IsNullOrWhiteSpace(workflowRuleSet.Condition2))
            {
                if (context is ContainerSynchronizer || context is CatalogSynchronizer)
                {
                    fallback = workflowRuleSet.ContainerRules.AddNew();
                }
                else if (context is FileSynchronizer)
                {
                    fallback = workflowRuleSet.FileRules.AddNew();
                }

                fallback.Description = string.Format(Resources.UsingBuiltInFallbackRule, WorkflowDefinitionFile);
                fallback.Operation= OperationEnum.Default;
            }

            return fallback;
        }

        public static SyncOperationEnum GetSyncOperation(WorkflowRule workflowRule)
        {
            // Maps seven operations one-to-one onto sync operations. Any other value, Default
            // included, throws NotImplementedException.
            switch (workflowRule.Operation)
            {
                case OperationEnum.None:
                    return SyncOperationEnum.None;
                case OperationEnum.Insert:
                    return SyncOperationEnum.Insert;
                case OperationEnum.Use:
                    return SyncOperationEnum.Use;
                case OperationEnum.Delete:
                    return SyncOperationEnum.Delete;
                case OperationEnum.Exclude:
                    return SyncOperationEnum.Exclude;
                case OperationEnum.Replace:
                    return SyncOperationEnum.Replace;
                case OperationEnum.Import:
                    return SyncOperationEnum.Import;
                default:
                    throw new NotImplementedException("Operation not implemented: " + workflowRule.Operation.ToString());
            }

        }

        #endregion

        /// <summary>
        /// Public switch that is false by default and read during Initialize. When true, Initialize
        /// requires the 1.1.0 workflow namespace, checks and initialises mime types, and
        /// GetDefaultFileMimetype evaluates them. Setting it after Initialize leaves mime types
        /// uninitialised until Initialize runs again.
        /// </summary>
        public static bool NeedsV110Schema = false;
    }


}
