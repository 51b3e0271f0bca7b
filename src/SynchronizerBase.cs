/*
 * Provides path and URI conversion helpers together with the common base for a tree of
 * synchronizers, each of which pairs a source object with a target object. The URI helpers turn
 * strings into Uri objects and back, and make paths relative or absolute against a base folder;
 * they return null or a fallback instead of throwing. A synchronizer registers itself with its
 * parent when constructed, and Initialize and DeepInitialize rebuild the tree. DeepAnalyze runs
 * Analyze from the top down to set a DiffStatus and a SyncOperation per node, and DeepSynchronize
 * applies them. Each DiffStatus change can mark ancestors as having different children.
 */
using System;
using System.Collections.Generic;
using System.IO;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
  public static class UriTools
  {
    /// <summary>
    /// URI scheme that marks a version-controlled file; InternalGetFileName compares it without
    /// regard to case and turns such URIs into their local path.
    /// </summary>
    public static readonly string torneTecSystemDeskVCUriScheme = "dspacesystemdeskvcuri";

    /// <summary>
    /// Unescapes the name before parsing, so "a%20b.arxml" becomes "a b.arxml"; both relative and
    /// absolute forms are accepted. Null for a null or empty name or when Uri rejects it.
    /// </summary>
    private static Uri InternalGetUri(string fileName)
    {
      Uri fileUri = null;
      if (!String.IsNullOrEmpty(fileName))
      {
        try
        {
          fileName = System.Uri.UnescapeDataString(fileName);
          fileUri = new Uri(fileName,
                            UriKind.RelativeOrAbsolute);
        }
        catch
        {
        }
      }
      return (fileUri);
    }

    /// <summary>
    /// Builds a URI from the given scheme with an empty host, the file name as path and the query;
    /// returns null when UriBuilder rejects any part.
    /// </summary>
    private static Uri InternalGetUri(string scheme,
                                      string query,
                                      string fileName)
    {
      Uri fileUri = null;
      try
      {
        UriBuilder uriBuilder = new UriBuilder();
        uriBuilder.Scheme = scheme;
        uriBuilder.Host = string.Empty;
        uriBuilder.Path = fileName;
        uriBuilder.Query = query;
        fileUri = uriBuilder.Uri;
      }
      catch
      {
      }
      return (fileUri);
    }

    /// <summary>
    /// Maps a URI back to a path: version-control and file URIs give their LocalPath, other
    /// absolute URIs their full escaped text, and relative URIs their unescaped original string.
    /// Null for a null URI or on failure.
    /// </summary>
    private static string InternalGetFileName(Uri uri)
    {
      string deploymentPackagePath = null;
      if (uri != null)
      {
        try
        {
          if (uri.IsAbsoluteUri)
          {
            bool isFile = false;
            try
            {
              // A file URI whose local path is just "/" is not taken as a file and falls through
              // to AbsoluteUri.
              isFile = uri.IsFile && (uri.LocalPath != "/");
            }
            catch
            {
              isFile = false;
            }
            bool isVersionControlled = false;
            try
            {
              if (uri.Scheme.ToLower() == torneTecSystemDeskVCUriScheme.ToLower())
              {
                isVersionControlled = true;
              }
            }
            catch
            {
              isVersionControlled = false;
            }
            if (isVersionControlled)
            {
              deploymentPackagePath = uri.LocalPath;
            }
            else if (isFile)
            {
              deploymentPackagePath = uri.LocalPath;
            }
            else
            {
              deploymentPackagePath = uri.AbsoluteUri;
            }
          }
          else
          {
            deploymentPackagePath = System.Uri.UnescapeDataString(uri.OriginalString);
          }
          // A bare backslash is reduced to the empty string.
          if (deploymentPackagePath == "\\")
          {
            deploymentPackagePath = string.Empty;
          }
        }
        catch
        {
        }
      }
      return (deploymentPackagePath);
    }

    /// <summary>
    /// An existing directory is kept. A path without extension is taken as a directory even if it
    /// does not exist, and anything else is cut to its parent folder; the result then gets a
    /// trailing backslash. For example C:\p\a.arxml gives C:\p\ and C:\p\sub gives C:\p\sub\. Null
    /// or empty input gives the empty string.
    /// </summary>
    public static string GetDirectoryWithBackSlashEnding(string path)
    {
      string directory = string.Empty;
      try
      {
        if (!string.IsNullOrEmpty(path))
        {
          bool isDirectory = false;
          try
          {
            if ((System.IO.File.GetAttributes(path) & FileAttributes.Directory) != 0)
            {
              isDirectory = true;
            }
          }
          catch
          {
          }
          try
          {
            if (!isDirectory && string.IsNullOrEmpty(System.IO.Path.GetExtension(path)))
            {
              isDirectory = true;
            }
          }
          catch
          {
          }
          if (isDirectory)
          {
            directory = path;
          }
          else
          {
            try
            {
              directory = System.IO.Path.GetDirectoryName(path);
            }
            catch
            {
            }
          }
          if (!directory.EndsWith("\\"))
          {
            directory = directory + "\\";
          }
        }
      }
      catch
      {
      }
      return (directory);
    }

    public static Uri GetFileUri(string fileName)
    {
      return (InternalGetUri(fileName));
    }

    public static Uri GetVersionControlFileUri(string vcConfigurationName,
                                               string fileName)
    {
      return (InternalGetUri(torneTecSystemDeskVCUriScheme, vcConfigurationName, fileName));
    }

    /// <summary>
    /// Shares InternalGetFileName with GetFileFromUri, so both accept version-control and plain
    /// URIs alike.
    /// </summary>
    public static string GetVersionControlFileFromUri(Uri fileUri)
    {
      return (InternalGetFileName(fileUri));
    }

    public static string GetFileFromUri(Uri fileUri)
    {
      return (InternalGetFileName(fileUri));
    }

    public static Uri GetRelativeUri(Uri baseUri,
                                     Uri selectedUri)
    {
      Uri relativeUri = null;
      try
      {
        if ((selectedUri != null) && (selectedUri.IsAbsoluteUri) && (baseUri != null))
        {
          relativeUri = GetFileUri(baseUri.MakeRelativeUri(selectedUri).ToString());
        }
      }
      catch
      {
      }
      if (relativeUri == null)
      {
        relativeUri = selectedUri;
      }
      return (relativeUri);
    }

    public static Uri GetRelativeUri(Uri baseUri,
                                     string selectedFile)
    {
      return (GetRelativeUri(baseUri, GetFileUri(selectedFile)));
    }

    public static Uri GetRelativeUri(string basePath,
                                     string selectedFile)
    {
      // The trailing backslash makes the base a folder: without it URI resolution drops the last
      // segment, so base C:\p with C:\p\a.x would yield p/a.x instead of a.x. basePath must not be
      // null here.
      if (!basePath.EndsWith("\\"))
      {
        basePath = basePath + "\\";
      }
      return (GetRelativeUri(GetFileUri(basePath), GetFileUri(selectedFile)));
    }

    public static Uri GetRelativeUri(string basePath,
                                     Uri selectedUri)
    {
      if (!basePath.EndsWith("\\"))
      {
        basePath = basePath + "\\";
      }
      return (GetRelativeUri(GetFileUri(basePath), selectedUri));
    }

    /// <summary>
    /// When no relative form exists, the fallback absolute URI comes back as a local path or full
    /// URI text.
    /// </summary>
    public static string GetRelativeFileName(Uri baseUri,
                                             Uri selectedUri)
    {
      string relativeFileName = null;
      Uri relativeUri = GetRelativeUri(baseUri, selectedUri);
      if (relativeUri != null)
      {
        relativeFileName = InternalGetFileName(relativeUri);
      }
      return (relativeFileName);
    }

    public static string GetRelativeFileName(Uri baseUri,
                                             string selectedFile)
    {
      return (GetRelativeFileName(baseUri, GetFileUri(selectedFile)));
    }

    public static string GetRelativeFileName(string basePath,
                                             string selectedFile)
    {
      // Unlike the Uri-returning overloads, a null basePath is let through here; GetFileUri then
      // gives null and the selected file's own name comes back.
      if (basePath != null && !basePath.EndsWith("\\"))
      {
        basePath = basePath + "\\";
      }
      return (GetRelativeFileName(GetFileUri(basePath), GetFileUri(selectedFile)));
    }

    public static string GetRelativeFileName(string basePath,
                                             Uri selectedUri)
    {
      if (basePath != null && !basePath.EndsWith("\\"))
      {
        basePath = basePath + "\\";
      }
      return (GetRelativeFileName(GetFileUri(basePath), selectedUri));
    }

    /// <summary>
    /// An absolute selected URI is returned as is; a relative one is resolved against the base with
    /// Uri.TryCreate. Null when the selected URI is null, when the base is null for a relative one,
    /// or when resolution fails.
    /// </summary>
    public static Uri GetAbsoluteUri(Uri baseUri,
                                     Uri selectedUri)
    {
      Uri absoluteUri = null;
      try
      {
        if (selectedUri != null)
        {
          if (selectedUri.IsAbsoluteUri)
          {
            absoluteUri = selectedUri;
          }
          else
          {
            if (baseUri != null)
            {
              if (!Uri.TryCreate(baseUri, selectedUri, out absoluteUri))
              {
                absoluteUri = null;
              }
            }
          }
        }
      }
      catch
      {
      }
      return (absoluteUri);
    }

    public static Uri GetAbsoluteUri(Uri baseUri,
                                     string selectedFile)
    {
      return (GetAbsoluteUri(baseUri, GetFileUri(selectedFile)));
    }

    public static Uri GetAbsoluteUri(string basePath,
                                     string selectedFile)
    {
      if (!basePath.EndsWith("\\"))
      {
        basePath = basePath + "\\";
      }
      return (GetAbsoluteUri(GetFileUri(basePath), GetFileUri(selectedFile)));
    }

    public static Uri GetAbsoluteUri(string basePath,
                                     Uri selectedUri)
    {
      if (!basePath.EndsWith("\\"))
      {
        basePath = basePath + "\\";
      }
      return (GetAbsoluteUri(GetFileUri(basePath), selectedUri));
    }

    public static string GetAbsoluteFileName(Uri baseUri,
                                             Uri selectedUri)
    {
      string absoluteFileName = null;
      Uri absoluteUri = GetAbsoluteUri(baseUri, selectedUri);
      if (absoluteUri != null)
      {
        absoluteFileName = InternalGetFileName(absoluteUri);
      }
      return (absoluteFileName);
    }

    public static string GetAbsoluteFileName(Uri baseUri,
                                             string selectedFile)
    {
      return (GetAbsoluteFileName(baseUri, GetFileUri(selectedFile)));
    }

    public static string GetAbsoluteFileName(string basePath,
                                             string selectedFile)
    {
      if (!string.IsNullOrEmpty(basePath) && !basePath.EndsWith("\\"))
      {
        basePath = basePath + "\\";
      }
      // Passes on to the string-and-Uri overload, whose backslash check then finds nothing to add.
      return (GetAbsoluteFileName(basePath, GetFileUri(selectedFile)));
    }

    public static string GetAbsoluteFileName(string basePath,
                                             Uri selectedUri)
    {
      if (!string.IsNullOrEmpty(basePath) && !basePath.EndsWith("\\"))
      {
        basePath = basePath + "\\";
      }
      return (GetAbsoluteFileName(GetFileUri(basePath), selectedUri));
    }

    /// <summary>
    /// Converts the URI to a path, cuts that to its folder with a trailing backslash and parses the
    /// result again; null for a null URI or when no path results.
    /// </summary>
    public static Uri GetDirectoryUri(Uri uri)
    {
      Uri directoryUri = null;
      if (uri != null)
      {
        string fileName = InternalGetFileName(uri);
        if (fileName != null)
        {
          directoryUri = GetFileUri(GetDirectoryWithBackSlashEnding(fileName));
        }
      }
      return (directoryUri);
    }

    public static Uri GetDirectoryUri(string path)
    {
      return (GetDirectoryUri(GetFileUri(path)));
    }

  }

  /// <summary>
  /// Holds one node's source and target objects, its diff result, its chosen and allowed operations
  /// and its matched workflow rule; derived classes supply the object types, writability, identity
  /// and owner.
  /// </summary>
  public class SynchronizerBase : ISynchronizer, IWorkflowContext
  {
    private readonly ISynchronizer _parent;
    private IList<ISynchronizer> _children;

    private object _sourceObject;
    private object _targetObject;
    private DiffStatusEnum _diffStatus = DiffStatusEnum.Unchecked;
    private SyncOperationEnum _syncOperation = SyncOperationEnum.None;
    private IList<SyncOperationEnum> _possibleSyncOperations;
    private WorkflowRule _workflowRule;

    /// <summary>
    /// Adding this node to the parent's Children is what builds the tree: derived Initialize
    /// methods only construct children with this node as parent.
    /// </summary>
    public SynchronizerBase(ISynchronizer parent)
    {
      if (parent != null)
      {
        parent.Children.Add(this);
      }
      _parent = parent;
    }

    public ISynchronizer Parent
    {
      get { return _parent; }
    }

    public IList<ISynchronizer> Children
    {
      get
      {
        if (_children == null)
        {
          _children = new List<ISynchronizer>();
        }
        return _children;
      }
    }

    public ISynchronizer Root
    {
      get
      {
        if (this.Parent != null)
        {
          return (this.Parent.Root);
        }
        return this;
      }
    }

    /// <summary>
    /// DeepSynchronize prunes children that are empty after their own synchronization.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        if ((SourceObject == null) && (TargetObject == null))
        {
          return true;
        }
        return false;
      }
    }

    protected object SourceObject
    {
      get
      {
        return _sourceObject;
      }
      set
      {
        _sourceObject = value;
      }
    }

    protected object TargetObject
    {
      get
      {
        return _targetObject;
      }
      set
      {
        _targetObject = value;
      }
    }

    /// <summary>
    /// These four members throw unless overridden; AnalyzeDiffStatus and ManageSyncOperations read
    /// TargetIsWritable and TargetIsIdenticalToSource, so each concrete synchronizer must override
    /// them.
    /// </summary>
    public virtual bool TargetIsIdenticalToSource
    {
      get
      {
        throw new NotImplementedException("Property 'TargetIsSameAsSource' must be implemented in derived classes.");
      }
    }

    public virtual bool SourceIsWritable
    {
      get
      {
        throw new NotImplementedException("Property 'SourceIsWritable' must be implemented in derived classes.");
      }
    }

    public virtual bool TargetIsWritable
    {
      get
      {
        throw new NotImplementedException("Property 'TargetIsWritable' must be implemented in derived classes.");
      }
    }

    public virtual string TargetOwner
    {
      get
      {
        throw new NotImplementedException("Property 'TargetOwner' must be implemented in derived classes.");
      }
    }

    /// <summary>
    /// Setting a status also updates the parent. Nothing happens while the parent is Unchecked or
    /// when the new value is Equal. Unchecked resets the parent to Unchecked, and any other value
    /// turns an Equal parent into DifferentChildren. The parent's setter repeats this upward, so a
    /// Different file under an Equal block under an Equal catalog makes both DifferentChildren.
    /// Parents must be analyzed before their children for this to take effect.
    /// </summary>
    public virtual DiffStatusEnum DiffStatus
    {
      get
      {
        return _diffStatus;
      }
      set
      {
        _diffStatus = value;
        if (Parent != null)
        {
          if (Parent.DiffStatus == DiffStatusEnum.Unchecked)
          {
            return;
          }
          if (_diffStatus == DiffStatusEnum.Equal)
          {
            return;
          }
          if (_diffStatus == DiffStatusEnum.Unchecked)
          {
            Parent.DiffStatus = DiffStatusEnum.Unchecked;
          }
          else
          {
            if (Parent.DiffStatus == DiffStatusEnum.Equal)
            {
              Parent.DiffStatus = DiffStatusEnum.DifferentChildren;
            }
          }
        }
      }
    }

    public SyncOperationEnum SyncOperation
    {
      get
      {
        return _syncOperation;
      }
      set
      {
        _syncOperation = value;
      }
    }

    /// <summary>
    /// True when this node or any descendant has an operation other than None.
    /// </summary>
    public bool NeedsSynchronization
    {
      get
      {
        if (SyncOperation != SyncOperationEnum.None)
        {
          return true;
        }
        foreach (ISynchronizer child in Children)
        {
          if (child.NeedsSynchronization)
          {
            return true;
          }
        }
        return false;
      }
    }

    /// <summary>
    /// Created on first use already holding None.
    /// </summary>
    public IList<SyncOperationEnum> PossibleSyncOperations
    {
      get
      {
        if (_possibleSyncOperations == null)
        {
          _possibleSyncOperations = new List<SyncOperationEnum>();
          _possibleSyncOperations.Add(SyncOperationEnum.None);
        }
        return _possibleSyncOperations;
      }
    }

    public WorkflowRule WorkflowRule
    {
      get
      {
        return _workflowRule;
      }
      set
      {
        _workflowRule = value;
      }
    }

    #region IComparerNode Members

    /// <summary>
    /// Clears Children, so overrides call this first and rebuild their children afterwards; setting
    /// Unchecked here also resets an already analyzed parent to Unchecked.
    /// </summary>
    public virtual void Initialize()
    {
      DiffStatus = DiffStatusEnum.Unchecked;
      PossibleSyncOperations.Clear();
      PossibleSyncOperations.Add(SyncOperationEnum.None);
      WorkflowRule = null;
      Children.Clear();
    }

    /// <summary>
    /// Initialize runs before the loop so the recursion walks the freshly built children.
    /// </summary>
    public virtual void DeepInitialize()
    {
      Initialize();
      foreach (ISynchronizer child in Children)
      {
        child.DeepInitialize();
      }
    }

    /// <summary>
    /// With both objects present the node starts as Equal, and with one present as SourceOnly or
    /// TargetOnly; with neither, the status is left as it was. A writable target then gets Insert
    /// for SourceOnly or SourceIsNewer and Replace for Different; every other case gets None.
    /// Overrides return false to skip the workflow rule step.
    /// </summary>
    public virtual bool AnalyzeDiffStatus()
    {
      if (SourceObject != null && TargetObject != null)
      {
        DiffStatus = DiffStatusEnum.Equal;
      }
      else if (SourceObject != null)
      {
        DiffStatus = DiffStatusEnum.SourceOnly;
      }
      else if (TargetObject != null)
      {
        DiffStatus = DiffStatusEnum.TargetOnly;
      }
      SyncOperation = SyncOperationEnum.None;
      if (TargetIsWritable)
      {
        if (this.DiffStatus == DiffStatusEnum.SourceOnly || this.DiffStatus == DiffStatusEnum.SourceIsNewer)
        {
          SyncOperation = SyncOperationEnum.Insert;
        }
        else if (this.DiffStatus == DiffStatusEnum.Different)
        {
          SyncOperation = SyncOperationEnum.Replace;
        }
      }
      return true;
    }

    /// <summary>
    /// Order matters: the plain diff proposes an operation, a workflow rule whose operation is
    /// neither None nor Default then overrides it, and ManageSyncOperations finally rebuilds the allowed list and
    /// corrects an operation that is not in it.
    /// </summary>
    public virtual bool Analyze()
    {
      bool successfull = AnalyzeDiffStatus();
      if (successfull)
      {
        WorkflowRule = WorkflowManager.GetWorkflowRule(this);
        if (WorkflowRule != null && WorkflowRule.Operation != OperationEnum.None && WorkflowRule.Operation != OperationEnum.Default)
        {
          SyncOperation = WorkflowManager.GetSyncOperation(WorkflowRule);
        }
      }
      // Runs even when the diff analysis failed, so the allowed list is rebuilt in every case.
      ManageSyncOperations();
      return successfull;
    }

    public virtual bool DeepAnalyze()
    {
      // This node is analyzed before its children, which keeps DiffStatus propagation parent
      // first; children are only analyzed when this node succeeded.
      bool successfull = Analyze();
      var messageContext = MessagePool.CurrentContext;
      if (successfull)
      {
        foreach (ISynchronizer child in Children)
        {
          if (!child.DeepAnalyze())
          {
            successfull = false;
          }
        }
      }
      // A node left at None takes over its children's operation when all children agree on one
      // that is neither Import nor Replace. For example three files all set to Insert make the
      // block Insert, while one Insert and one None leave it at None.
      if (Children.Count > 0 && SyncOperation == SyncOperationEnum.None)
      {
        bool sameSyncOperation = true;
        SyncOperationEnum syncOperation = Children[0].SyncOperation;
        foreach (ISynchronizer child in Children)
        {
          if (child.SyncOperation != syncOperation)
          {
            sameSyncOperation = false;
          }
        }
        if (sameSyncOperation && syncOperation != SyncOperationEnum.Import && syncOperation != SyncOperationEnum.Replace)
        {
          SyncOperation = syncOperation;
        }
      }
      messageContext.Continue();
      return successfull;
    }

    public virtual bool Synchronize()
    {
      return true;
    }

    public virtual bool DeepSynchronize()
    {
      bool successfull = true;
      // Delete and Exclude run after the children, and any other operation before them. An
      // inserted parent so creates its target before children copy into it, while a removed parent
      // keeps its target until the children have cleaned up inside it.
      if (SyncOperation != SyncOperationEnum.Exclude && SyncOperation != SyncOperationEnum.Delete)
      {
        successfull = Synchronize();
      }

      IMessageContext messageContext = MessagePool.CurrentContext;

      if (successfull)
      {
        // Empty children are gathered first and removed after the loop, since removing from
        // Children while enumerating it would throw.
        IList<ISynchronizer> emptyChildren = new List<ISynchronizer>();
        foreach (ISynchronizer child in Children)
        {
          if (!child.DeepSynchronize())
          {
            successfull = false;
          }
          if (child.IsEmpty)
          {
            emptyChildren.Add(child);
          }
        }
        foreach (ISynchronizer child in emptyChildren)
        {
          Children.Remove(child);
        }
      }

      messageContext.Continue();

      if (successfull && (SyncOperation == SyncOperationEnum.Exclude || SyncOperation == SyncOperationEnum.Delete))
      {
        successfull = Synchronize();
      }
      return successfull;
    }

    /// <summary>
    /// Exchanges source and target, resets the operation and the allowed list, and mirrors the
    /// directional statuses; Equal, Different and DifferentChildren stay as they are. Each status
    /// change goes through the DiffStatus setter and can update the parent.
    /// </summary>
    public virtual bool Swap()
    {
      object tmp = SourceObject;
      SourceObject = TargetObject;
      TargetObject = tmp;
      SyncOperation = SyncOperationEnum.None;
      PossibleSyncOperations.Clear();
      PossibleSyncOperations.Add(SyncOperationEnum.None);
      if (this.DiffStatus == DiffStatusEnum.SourceIsNewer)
      {
        DiffStatus = DiffStatusEnum.TargetIsNewer;
      }
      else if (this.DiffStatus == DiffStatusEnum.SourceOnly)
      {
        DiffStatus = DiffStatusEnum.TargetOnly;
      }
      else if (this.DiffStatus == DiffStatusEnum.TargetIsNewer)
      {
        DiffStatus = DiffStatusEnum.SourceIsNewer;
      }
      else if (this.DiffStatus == DiffStatusEnum.TargetOnly)
      {
        DiffStatus = DiffStatusEnum.SourceOnly;
      }
      return true;
    }

    public virtual bool DeepSwap()
    {
      bool successfull = Swap();
      if (successfull)
      {
        foreach (ISynchronizer child in Children)
        {
          if (!child.DeepSwap())
          {
            successfull = false;
          }
        }
      }
      return successfull;
    }

    /// <summary>
    /// Matches by reference against both sides, depth-first with this node before its children;
    /// returns the first hit or null.
    /// </summary>
    public virtual ISynchronizer Find(object sourceOrTargetObject)
    {
      if (SourceObject == sourceOrTargetObject || TargetObject == sourceOrTargetObject)
      {
        return this;
      }
      foreach (ISynchronizer child in Children)
      {
        ISynchronizer found = child.Find(sourceOrTargetObject);
        if (found != null)
        {
          return found;
        }
      }
      return null;
    }
    #endregion

    #region Interface ISynchronizer Members

    /// <summary>
    /// Rebuilds the allowed list and then corrects a chosen operation that is not in it. Replace
    /// becomes Import or None when target equals source, or Insert when only the source exists.
    /// Insert likewise becomes Import, None or Replace. Exclude becomes None without a target;
    /// otherwise these stay unchanged. Any other disallowed operation submits a
    /// SyncOperationNotPossibleMessage and becomes None. Additions go through
    /// AddPossibleSyncOperation, so a derived filter can drop some of them.
    /// </summary>
    public virtual void ManageSyncOperations()
    {
      PossibleSyncOperations.Clear();
      AddPossibleSyncOperation(SyncOperationEnum.None);
      if (TargetIsWritable)
      {
        // Insert is offered only without a target object; Exclude and Delete need a target that
        // differs from the source, and Replace also needs a source.
        if (TargetObject == null)
        {
          AddPossibleSyncOperation(SyncOperationEnum.Insert);
        }
        else // targetObject != null
        {
          if (!TargetIsIdenticalToSource)
          {
            AddPossibleSyncOperation(SyncOperationEnum.Exclude);
            AddPossibleSyncOperation(SyncOperationEnum.Delete);
            if (SourceObject != null)
            {
              AddPossibleSyncOperation(SyncOperationEnum.Replace);
            }
          }
        }
      }
      if (!PossibleSyncOperations.Contains(SyncOperation))
      {
        switch (SyncOperation)
        {
          case SyncOperationEnum.Replace:
            if (TargetIsIdenticalToSource && PossibleSyncOperations.Contains(SyncOperationEnum.Import))
            {
              SyncOperation = SyncOperationEnum.Import;
            }
            else if (TargetIsIdenticalToSource)
            {
              SyncOperation = SyncOperationEnum.None;
            }
            else if (SourceObject != null && TargetObject == null && PossibleSyncOperations.Contains(SyncOperationEnum.Insert))
            {
              SyncOperation = SyncOperationEnum.Insert;
            }
            break;
          case SyncOperationEnum.Insert:
            if (TargetIsIdenticalToSource && PossibleSyncOperations.Contains(SyncOperationEnum.Import))
            {
              SyncOperation = SyncOperationEnum.Import;
            }
            else if (TargetIsIdenticalToSource)
            {
              SyncOperation = SyncOperationEnum.None;
            }
            else if (SourceObject != null && TargetObject != null && PossibleSyncOperations.Contains(SyncOperationEnum.Replace))
            {
              SyncOperation = SyncOperationEnum.Replace;
            }
            break;
          case SyncOperationEnum.Exclude:
            if (TargetObject == null)
            {
              SyncOperation = SyncOperationEnum.None;
            }
            break;
          default:
            new SyncOperationNotPossibleMessage(this).Submit();
            SyncOperation = SyncOperationEnum.None;
            break;
        }
      }
    }

    #endregion

    /// <summary>
    /// Throws unless overridden; each derived class decides here which operations it admits.
    /// </summary>
    protected virtual void AddPossibleSyncOperation(SyncOperationEnum syncOperation)
    {
      throw new NotImplementedException("AddPossibleSyncOperation() must be implemented by derived classes.");
    }

    #region Interface IWorkflowContext Members

    /// <summary>
    /// Only DiffStatus and DefaultSyncOperation are answered here, as enum names; any other name
    /// throws ArgumentOutOfRangeException, so overrides handle their own names first and pass the
    /// rest down.
    /// </summary>
    public virtual object GetVariableValue(string variable)
    {
      switch (variable)
      {
        case "DiffStatus":
          return DiffStatus.ToString();
        case "DefaultSyncOperation":
          return SyncOperation.ToString();
        default:
          throw new ArgumentOutOfRangeException("Invalid variable name: " + variable);
      }
    }

    #endregion

  }
}
