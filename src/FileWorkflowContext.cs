/*
 * Exposes one file path and a scope as named variables that expressions can read. The constructor
 * turns a null or empty path into the empty string. The path-derived properties parse the path
 * with FileInfo on each read, and GetVariableValue maps a variable name to one of them. The static
 * CheckVariableExists lists exactly the names GetVariableValue handles, so a new variable needs to
 * be added to both switches.
 */
using System;
using System.IO;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;


namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    public class FileWorkflowContext : IWorkflowContext
    {
        private readonly string _fullName;
        private readonly ScopeEnum _scope;

        public FileWorkflowContext(string fullName, ScopeEnum scope)
        {
            // Storing an empty string rather than null means the Lower variants never call ToLower
            // on null.
            if (!string.IsNullOrEmpty(fullName))
            {
                _fullName = fullName;
            }
            else
            {
                _fullName = string.Empty;
            }

            _scope = scope;
        }

        public string FullName
        {
            get { return _fullName; }
        }
        public ScopeEnum Scope 
        {
            get { return _scope; }
        }


        public string Name
        {
            get
            {
                // An empty path gives an empty name without constructing a FileInfo, which would
                // reject it.
                if (!string.IsNullOrEmpty(this.FullName))
                {
                    var fi = new FileInfo(this.FullName);
                    return fi.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string Extension
        {
            get
            {
                if (!string.IsNullOrEmpty(this.FullName))
                {
                    var fi = new FileInfo(this.FullName);
                    return fi.Extension;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string Directory
        {
            get
            {
                if (!string.IsNullOrEmpty(this.FullName))
                {
                    var fi = new FileInfo(this.FullName);
                    return fi.DirectoryName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }


        public static bool CheckVariableExists(string variable)
        {
            switch (variable)
            {
                case "FullName":
                case "FullNameLower":
                case "Name":
                case "NameLower":
                case "Extension":
                case "ExtensionLower":
                case "Directory":
                case "DirectoryLower":
                case "Scope":
                case "MimeType":
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        public object GetVariableValue(string variable)
        {
            // Names are case-sensitive. For C:\data\Report.PDF, Name gives Report.PDF, NameLower
            // gives report.pdf, Extension gives .PDF, ExtensionLower gives .pdf and Directory
            // gives C:\data.
            switch (variable)
            {
                case "FullName":
                    return this.FullName;
                case "FullNameLower":
                    return this.FullName.ToLower();
                case "Name":
                    return this.Name;
                case "NameLower":
                    return this.Name.ToLower();
                case "Extension":
                    return this.Extension;
                case "ExtensionLower":
                    return this.Extension.ToLower();
                case "Directory":
                    return this.Directory;
                case "DirectoryLower":
                    return this.Directory.ToLower();
                case "Scope":
                    // Scope is returned as the enum member's name, not its numeric value.
                    return this.Scope.ToString();
                case "MimeType":
                    // The MIME type is looked up through WorkflowManager from the full path and
                    // scope on every read.
                    return WorkflowManager.GetDefaultFileMimetype(this.FullName, this.Scope);
            }

            throw new ArgumentOutOfRangeException("Invalid variable name: " + variable);
        }
    }
}
