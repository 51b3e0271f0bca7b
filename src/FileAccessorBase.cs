using System;
using System.IO;

using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    // ================================================================================
    /// <summary>
    ///   Provides the file name and information.
    /// </summary>
    public class FileAccessorBase : IFileAccessor
    {
        // ----------------------------------------
        #region Private Data Members

        private readonly ISynchronizer _parent;
        private FileAccessorKind _kind;

        #endregion


        // ----------------------------------------
        #region Initialization, Termination

        /// <summary>
        ///   Initializes a new instance of the FileAccessorBase class.
        /// </summary>
        public FileAccessorBase(ISynchronizer parent, FileAccessorKind kind)
        {
            _parent = parent;
            Kind = kind;
        }

        #endregion


        // ----------------------------------------
        #region Properties

        /// <summary>
        ///   Gets the parent synchronizer object.
        /// </summary>
        public ISynchronizer Parent
        {
            get { return _parent; }
        }

        /// <summary>
        ///   Gets the file access kind (opening a file for reading or writing).
        /// </summary>
        public FileAccessorKind Kind
        {
            get { return _kind; }
            private set
            {
                // Validates the current _kind, not the incoming value; on construction _kind is
                // its default value, so this check passes only if that default is one of the three
                // kinds.
                if ((Kind == FileAccessorKind.Source) || (Kind == FileAccessorKind.Target)
                    || (Kind == FileAccessorKind.NewTarget))
                    _kind = value;
                else
                    throw new ArgumentOutOfRangeException("Invalid FileAccessorKind: " + Kind.ToString());
            }
        }

        /// <summary>
        ///   Gets the file name (could be short or full name).
        /// </summary>
        public virtual string Name
        {
            get { return null; }
        }

        /// <summary>
        ///   Gets the absolute file name.
        /// </summary>
        public virtual string FullName
        {
            get
            {
                if (!String.IsNullOrEmpty(Name))
                {
                    // A relative Name is resolved against BaseDirectory; forward slashes are then
                    // turned into the platform's directory separator.
                    string fileName = UriTools.GetAbsoluteFileName(BaseDirectory, Name);
                    if (!String.IsNullOrEmpty(fileName))
                    {
                        return fileName.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                    }
                }
                return null;
            }
        }

        /// <summary>
        ///   Gets the file name relative to the base directory. If both names are not related to each other,
        ///   the full file name is returned.
        /// </summary>
        public virtual string RelativeName
        {
            // Falls back to the full name when the file is not below BaseDirectory.
            get { return UriTools.GetRelativeFileName(BaseDirectory, Name); }
        }

        /// <summary>
        ///   Gets the base directory for relative file names.
        /// </summary>
        public virtual string BaseDirectory
        {
            get { return null; }
        }

        /// <summary>
        ///   Gets the directory name.
        /// </summary>
        public virtual string DirectoryName
        {
            get { return Path.GetDirectoryName(FullName); }
        }

        /// <summary>
        ///   Gets the file name (with extension) without directories.
        /// </summary>
        public virtual string FileName
        {
            get
            {
                if (!String.IsNullOrEmpty(Name))
                    return Path.GetFileName(Name);
                return null;
            }
        }

        /// <summary>
        ///   Gets the file name (without extension) without directories.
        /// </summary>
        public virtual string BaseName
        {
            get
            {
                if (!String.IsNullOrEmpty(Name))
                    return Path.GetFileNameWithoutExtension(Name);
                return null;
            }
        }

        /// <summary>
        ///   Gets the file name extension.
        /// </summary>
        public virtual string Extension
        {
            get
            {
                // Lowercased so callers can compare extensions without regard to case.
                if (!String.IsNullOrEmpty(Name))
                    return Path.GetExtension(Name).ToLower();
                return null;
            }
        }

        /// <summary>
        ///   Indicates whether the file exists.
        /// </summary>
        public virtual bool Exists
        {
            get
            {
                if (!String.IsNullOrEmpty(Name) && File.Exists(FullName))
                    return true;
                return false;
            }
        }

        /// <summary>
        ///   Indicates whether the file is writable.
        /// </summary>
        public virtual bool IsWritable
        {
            get
            {
                // A file that does not exist, or has no name, counts as writable so it can be
                // created.
                if (!String.IsNullOrEmpty(FullName))
                {
                    FileInfo fileInfo = new FileInfo(FullName);
                    if (fileInfo.Exists && fileInfo.IsReadOnly)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        ///   Indicates whether the unit element is writable, e.g. the containing container is writable.
        /// </summary>
        public virtual bool IsWritableElement
        {
            get { throw new NotImplementedException("IsWritableElement must be implemented in derived classes."); }
        }
        #endregion


        // ----------------------------------------
        #region Public Methods

        /// <summary>
        ///   Checks if the file exists.
        /// </summary>
        public virtual bool CheckExists()
        {
            // Unlike Exists, this reports a message when the file is missing.
            if (File.Exists(FullName))
                return true;

            SubmitFileNotFoundMessage();
            return false;
        }

        /// <summary>
        ///   Checks if the directory exists.
        /// </summary>
        public virtual bool CheckDirectoryExists()
        {
            string directoryName = DirectoryName;
            if (Directory.Exists(directoryName))
                return true;

            new DirectoryNotFoundMessage(directoryName).Submit();
            return false;
        }

        /// <summary>
        ///   Checks if the file is writable.
        /// </summary>
        public virtual bool CheckIsWritable()
        {
            String fileName = FullName;
            if (!String.IsNullOrEmpty(fileName))
            {
                FileInfo fileInfo = new FileInfo(fileName);
                if (fileInfo.Exists && fileInfo.IsReadOnly)
                {
                    SubmitFileNotWritableMessage();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        ///   Creates the directory for this file.
        /// </summary>
        public bool CreateDirectory()
        {
            string directoryName = DirectoryName;
            // Returns true without touching the disk when the directory is already present.
            if (Directory.Exists(directoryName))
                return true;

            try
            {
                Directory.CreateDirectory(directoryName);
                return true;
            }
            catch (Exception exc)
            {
                new CouldNotCreateDirectoryMessage(
                    directoryName, exc.Message).Submit();
                return false;
            }
        }

        /// <summary>
        ///   Copies the file to a specified file access position.
        /// </summary>
        /// <param name="targetFileAccessor"> Target file access position. </param>
        public virtual bool CopyTo(IFileAccessor targetFileAccessor)
        {
            if (!CheckExists())
                return false;

            // Copying a file onto itself is a success with no work done.
            if (IsIdenticalTo(targetFileAccessor))
                return true;

            if (!targetFileAccessor.CreateDirectory())
                return false;

            // The directory is created before the read-only check, so a failed check may leave an
            // empty directory behind.
            if (!targetFileAccessor.CheckIsWritable())
                return false;

            try
            {
                string targetFileName = targetFileAccessor.FullName;
                // Overwrites the target; the attributes are then reset so a read-only source does
                // not yield a read-only copy.
                File.Copy(FullName, targetFileName, true);
                File.SetAttributes(targetFileName, FileAttributes.Normal);
                return true;
            }
            catch (Exception exc)
            {
                new FileCopyFailedMessage(
                    FullName, targetFileAccessor.FullName, exc.Message).Submit();
                return false;
            }
        }

        /// <summary>
        ///   Saves the new file name in the parent catalog file.
        /// </summary>
        public virtual bool Select(string newFileName)
        {
            // Select() must be implemented in derived classes.
            throw new NotImplementedException("Select() must be implemented in derived classes.");
        }

        /// <summary>
        ///   Moves or renames the file.
        /// </summary>
        /// <param name="newFileName"> New name. </param>
        public virtual bool MoveTo(string newFileName)
        {
            // Both checks submit their own messages before false is returned.
            if (!CheckExists() || !CheckIsWritable())
                return false;

            try
            {
                File.Move(FullName, newFileName);
            }
            catch (Exception exc)
            {
                new FileMoveFailedMessage(FullName, newFileName, exc.Message).Submit();
                return false;
            }
            return true;
        }

        /// <summary>
        ///   Indicates whether the content of this file is identical to the content of another file. The both files are
        ///   not identical if one of this file is null or if the FullName properties are both null.
        /// </summary>
        /// <param name="otherFileAccessor"> Other file. </param>
        public bool IsIdenticalTo(IFileAccessor otherFileAccessor)
        {
            if (otherFileAccessor == null)
                return false;

            string thisFileName = FullName;
            string otherFileName = otherFileAccessor.FullName;
            if (String.IsNullOrEmpty(thisFileName) || String.IsNullOrEmpty(otherFileName))
                return false;

            // Same path means identical only if the file exists; names compare case-insensitively
            // as on Windows file systems.
            if (File.Exists(otherFileName) && thisFileName.Equals(otherFileName, StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        }

        /// <summary>
        ///   Delete the file if it exists and is not write protected.
        /// </summary>
        public bool Delete()
        {
            // A missing file counts as deleted, so Delete can be repeated.
            FileInfo fileInfo = new FileInfo(FullName);
            if (!fileInfo.Exists)
                return true;

            if (fileInfo.IsReadOnly)
            {
                SubmitFileNotWritableMessage();
                return false;
            }

            try
            {
                fileInfo.Delete();
                return true;
            }
            catch (Exception exc)
            {
                new FileDeleteFailedMessage(FullName, exc.Message).Submit();
                return false;
            }
        }

        /// <summary>
        ///   Compares binary this file containts with binary content of other file.
        ///   This method it is useful for system critical files, such as binaries and catalogs.
        /// </summary>
        /// <param name="otherFileAccessor"> Other file. </param>
        public bool BinaryCompareTo(IFileAccessor otherFileAccessor)
        {
            if (IsIdenticalTo(otherFileAccessor))
                return true;

            FileStream filestream1 = null;
            FileStream filestream2 = null;

            int file1byte = -1;
            int file2byte = -1;

            try
            {
                filestream1 = new FileStream(FullName, FileMode.Open, FileAccess.Read);
                filestream2 = new FileStream(otherFileAccessor.FullName, FileMode.Open, FileAccess.Read);

                // Different lengths rule out equality without reading any content.
                if (filestream1.Length != filestream2.Length)
                {
                    filestream1.Close();
                    filestream2.Close();
                    return false;
                }

                do
                {
                    file1byte = filestream1.ReadByte();
                    file2byte = filestream2.ReadByte();
                }
                while ((file1byte == file2byte) && (file1byte != -1));
            }
            catch (Exception exc)
            {
                new FileCompareFailedMessage(FullName, otherFileAccessor.FullName, exc.Message).Submit();
                return false;
            }
            finally
            {
                if (filestream1 != null)
                    filestream1.Close();
                if (filestream2 != null)
                    filestream2.Close();
            }
            // True only when the loop ended with both streams exhausted at the same point.
            return (file1byte - file2byte == 0);
        }
        #endregion


        // ----------------------------------------
        #region Private Methods

        /// <summary>
        ///   Submits the appropriate message.
        /// </summary>
        private void SubmitFileNotWritableMessage()
        {
            // The catalog-aware message is used only for FileAccessor instances that know their
            // catalog file; otherwise the plain message is used.
            if (this is FileAccessor)
            {
                string targetOrSourceString = String.Empty;
                if (Kind == FileAccessorKind.Target || Kind == FileAccessorKind.NewTarget)
                    targetOrSourceString = "target";
                else if (Kind == FileAccessorKind.Source)
                    targetOrSourceString = "source";
                string catalogFileFullName = (this as FileAccessor).CatalogFileFullName;
                if (catalogFileFullName != null)
                {
                    new FileInCatalogNotWritableMessage(FullName, targetOrSourceString,
                        catalogFileFullName).Submit();
                    return;
                }
            }
            new FileNotWritableMessage(FullName).Submit();
        }

        /// <summary>
        ///   Submits the appropriate message.
        /// </summary>
        private void SubmitFileNotFoundMessage()
        {
            if (this is FileAccessor)
            {
                string targetOrSourceString = String.Empty;
                if (Kind == FileAccessorKind.Target || Kind == FileAccessorKind.NewTarget)
                    targetOrSourceString = "target";
                else if (Kind == FileAccessorKind.Source)
                    targetOrSourceString = "source";
                string catalogFileFullName = (this as FileAccessor).CatalogFileFullName;
                if (catalogFileFullName != null)
                {
                    new FileInCatalogNotFoundMessage(FullName, targetOrSourceString,
                        catalogFileFullName).Submit();
                    return;
                }
            }
            new FileNotFoundMessage(FullName).Submit();
        }
        #endregion
    }

}
