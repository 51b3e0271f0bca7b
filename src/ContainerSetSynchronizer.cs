/*
 * Pairs the containers listed in a source and a target container set and makes the two set files
 * refer to each other. Each side's set is the root of a lazily created XML document, and every
 * read of SourceContainerSet or TargetContainerSet refreshes the base SourceObject or
 * TargetObject. Initialize creates a ContainerSynchronizer for each target container, then
 * attaches each source container to the child found by name, Uuid or associated element path,
 * creating one when none matches, and finally calls DoUpdateAssociatedContainerSets. That step
 * records each set file's path, relative to the other set's base directory, inside the other set
 * and saves a set when it changed and its file is writable. The variable lookups answer owner, set
 * name and direction questions.
 */
using System;
using System.IO;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
public class ContainerSetSynchronizer : SynchronizerBase
  {
  private ContainerSetXmlDocument _sourceContainerSetXmlDocument;
  private ContainerSetXmlDocument _targetContainerSetXmlDocument;
  private ContainerSetFileAccessor _sourceContainerSetFileAccessor;
  private ContainerSetFileAccessor _targetContainerSetFileAccessor;
  /// <summary>
  /// Defaults to true, so Initialize updates the associated set references unless a caller turns
  /// this off beforehand.
  /// </summary>
  private bool _updateAssociatedContainerSets = true;

  /// <summary>
  /// Builds a synchronizer with no parent.
  /// </summary>
  public ContainerSetSynchronizer()
    : base(null)
    {
    }

  public ContainerSetSynchronizer(ISynchronizer parent)
    : base(parent)
    {
    }

  /// <summary>
  /// The document getters create an empty document on demand and never return null; unlike the
  /// catalog synchronizer there are no setters.
  /// </summary>
  public ContainerSetXmlDocument SourceContainerSetXmlDocument
    {
    get
      {
      if (_sourceContainerSetXmlDocument == null)
        {
        _sourceContainerSetXmlDocument = new ContainerSetXmlDocument();
        }
      return _sourceContainerSetXmlDocument;
      }
    }

  public ContainerSetXmlDocument TargetContainerSetXmlDocument
    {
    get
      {
      if (_targetContainerSetXmlDocument == null)
        {
        _targetContainerSetXmlDocument = new ContainerSetXmlDocument();
        }
      return _targetContainerSetXmlDocument;
      }
    }

  /// <summary>
  /// Every read copies the document root into SourceObject, so an empty document also clears it;
  /// the setter updates SourceObject and the root together.
  /// </summary>
  public ContainerSetType SourceContainerSet
    {
    get 
      {
      SourceObject = SourceContainerSetXmlDocument.RootElement;

      return SourceContainerSetXmlDocument.RootElement as ContainerSetType;
      }
    set
      {
      SourceObject = value;
      SourceContainerSetXmlDocument.RootElement = value;
      }
    }

  /// <summary>
  /// Same pattern as the source side, for TargetObject and the target document.
  /// </summary>
  public ContainerSetType TargetContainerSet
    {
    get
      {
      TargetObject = TargetContainerSetXmlDocument.RootElement;
      return TargetContainerSetXmlDocument.RootElement as ContainerSetType;
      }
    set
      {
      TargetObject = value;
      TargetContainerSetXmlDocument.RootElement = value;
      }
    }
  
  public ContainerSetFileAccessor SourceContainerSetFileAccessor
    {
    get
      {
      if (_sourceContainerSetFileAccessor == null)
        {
        _sourceContainerSetFileAccessor = new ContainerSetFileAccessor(this, FileAccessorKind.Source);
        }
      return _sourceContainerSetFileAccessor;
      }
    }

  public ContainerSetFileAccessor TargetContainerSetFileAccessor
    {
    get
      {
      if (_targetContainerSetFileAccessor == null)
        {
        _targetContainerSetFileAccessor = new ContainerSetFileAccessor(this, FileAccessorKind.Target);
        }
      return _targetContainerSetFileAccessor;
      }
    }

  /// <summary>
  /// True only when DiffStatus is Equal or DifferentChildren and the accessors report the two set
  /// files as identical.
  /// </summary>
  public override bool TargetIsIdenticalToSource
    {
    get 
      {
      if (DiffStatus == DiffStatusEnum.Equal ||
          DiffStatus == DiffStatusEnum.DifferentChildren)
        {
        if (TargetContainerSetFileAccessor.IsIdenticalTo(SourceContainerSetFileAccessor))
          {
          return true;
          }
        }
      return false;
      }
    }

  /// <summary>
  /// A side with no set counts as writable; otherwise the file accessor decides.
  /// </summary>
  public override bool SourceIsWritable
    {
    get
       {
      return SourceContainerSet == null || SourceContainerSetFileAccessor.IsWritable;
      }
    }

  public override bool TargetIsWritable
    {
    get
      {
      return TargetContainerSet == null || TargetContainerSetFileAccessor.IsWritable;
      }
    }

  /// <summary>
  /// Uses the target set's non-empty Owner, else the application name; the source set is not
  /// consulted.
  /// </summary>
  public override string TargetOwner
    {
    get
      {
      if (TargetContainerSet != null && !string.IsNullOrEmpty(TargetContainerSet.Owner))
        {
        return TargetContainerSet.Owner;
        }
      return WorkflowManager.ApplicationName;
      }
    }

  public bool UpdateAssociatedContainerSets
    {
    get
      {
      return _updateAssociatedContainerSets;
      }
    set
      {
      _updateAssociatedContainerSets = value;
      }
    }

  /// <summary>
  /// Any side other than Source or Target returns null.
  /// </summary>
  public ContainerSetType GetContainerSet(SourceTargetChooser side)
    {
    switch (side)
      {
      case SourceTargetChooser.Source:
        return SourceContainerSet;
      case SourceTargetChooser.Target:
        return TargetContainerSet;
      default:
        return null;
      }
    }

  /// <summary>
  /// Up to four passes, each over all children: name, Uuid when given, exact path of the first
  /// associated element, then a match on the last path segment. A match in an earlier pass wins
  /// over any later one, whatever the child order. The first two passes use each cast result
  /// without a null check, so Children must hold only ContainerSynchronizer objects.
  /// </summary>
  public ContainerSynchronizer FindContainerSynchronizer(string name, string uuid, string path)
    {
    foreach ( ISynchronizer synchronizer in Children )
      {
      ContainerSynchronizer containerSynchronizer = synchronizer as ContainerSynchronizer;
      // Names are matched exactly, so only a child whose container name equals the given name
      // is paired. Target containers are checked before source containers in each child.
      if (containerSynchronizer.TargetContainer != null && containerSynchronizer.TargetContainer.Name == name)
        {
        return containerSynchronizer;
        }
      else if (containerSynchronizer.SourceContainer != null && containerSynchronizer.SourceContainer.Name == name)
        {
        return containerSynchronizer;
        }
      }
    if (!string.IsNullOrEmpty(uuid))
      {
      foreach ( ISynchronizer synchronizer in Children )
        {
        ContainerSynchronizer containerSynchronizer = synchronizer as ContainerSynchronizer;
        if (containerSynchronizer.TargetContainer != null && containerSynchronizer.TargetContainer.Uuid == uuid)
          {
          return containerSynchronizer;
          }
        else if (containerSynchronizer.SourceContainer != null && containerSynchronizer.SourceContainer.Uuid == uuid)
          {
          return containerSynchronizer;
          }
        }
      }
    if (!string.IsNullOrEmpty(path))
      {
      foreach ( ISynchronizer synchronizer in Children )
        {
        ContainerSynchronizer containerSynchronizer = synchronizer as ContainerSynchronizer;
        // This pass considers only children whose target container has associated elements; for
        // those, the target path is compared before the source path.
        if (containerSynchronizer != null && containerSynchronizer.TargetContainer != null && containerSynchronizer.TargetContainer.AssociatedElements.Count > 0)
          {
          if (containerSynchronizer.TargetContainer != null && containerSynchronizer.TargetContainer.AssociatedElements[0].Path == path)
            {
            return containerSynchronizer;
            }
          else if (containerSynchronizer.SourceContainer != null && containerSynchronizer.SourceContainer.AssociatedElements.Count > 0 && containerSynchronizer.SourceContainer.AssociatedElements[0].Path == path )
            {
            return containerSynchronizer;
            }
          }
        }
      }
    if (!string.IsNullOrEmpty(path))
      {
      foreach ( ISynchronizer synchronizer in Children )
        {
        ContainerSynchronizer containerSynchronizer = synchronizer as ContainerSynchronizer;
        // Paths without a slash skip this pass.
        if (path.LastIndexOf("/") >= 0)
          {
          // The substring keeps the last slash and the final segment, e.g. "pkg/sub/Comp" gives
          // "/Comp", so a first associated path ending in "/Comp" matches.
          string pathWithoutFileName = path.Substring(path.LastIndexOf("/"));
          if (containerSynchronizer != null)
            {
            if (containerSynchronizer.TargetContainer != null && containerSynchronizer.TargetContainer.AssociatedElements.Count > 0 && containerSynchronizer.TargetContainer.AssociatedElements[0].Path.EndsWith(pathWithoutFileName))
              {
              return containerSynchronizer;
              }
            else if (containerSynchronizer.SourceContainer != null && containerSynchronizer.SourceContainer.AssociatedElements.Count > 0 && containerSynchronizer.SourceContainer.AssociatedElements[0].Path.EndsWith(pathWithoutFileName))
              {
              return containerSynchronizer;
              }
            }
          }
        }
      }
    return null;
    }

  /// <summary>
  /// Target containers are registered first so source containers can be paired with them.
  /// </summary>
  public override void Initialize()
    {
    base.Initialize();
    if (SourceContainerSet == null && TargetContainerSet == null)
      {
      return;
      }
    if (TargetContainerSet != null)
      {
      foreach (Container container in TargetContainerSet.Containers)
        {
        ContainerSynchronizer containerSynchronizer = new ContainerSynchronizer(this);
        containerSynchronizer.TargetContainer = container;
        }
      }
    if (SourceContainerSet != null)
      {
      foreach (Container container in SourceContainerSet.Containers)
        {
        ContainerSynchronizer containerSynchronizer;
        // A source container without associated elements passes an empty path, which turns off
        // both path passes.
        if (container.AssociatedElements.Count > 0)
          {
          containerSynchronizer = FindContainerSynchronizer(container.Name, container.Uuid, container.AssociatedElements[0].Path);
          }
        else
          {
          containerSynchronizer = FindContainerSynchronizer(container.Name, container.Uuid, string.Empty);
          }
        if (containerSynchronizer == null)
          {
          containerSynchronizer = new ContainerSynchronizer(this);
          }
        containerSynchronizer.SourceContainer = container;
        }
      }
    // Runs only after pairing; the early return above skips it when neither set is loaded.
    DoUpdateAssociatedContainerSets();
      }

    /// <summary>
    /// Proceeds only when enabled, both sets are loaded, both documents have file names, and the
    /// accessors do not report the files as identical; then each set gets a reference to the other
    /// file.
    /// </summary>
    public void DoUpdateAssociatedContainerSets()
      {
      if (!UpdateAssociatedContainerSets)
        {
        return;
        }
      if (SourceContainerSet == null || TargetContainerSet == null)
        {
        return;
        }
      if (string.IsNullOrEmpty(SourceContainerSetXmlDocument.XmlFile) || string.IsNullOrEmpty(TargetContainerSetXmlDocument.XmlFile))
        {
        return;
        }
      if (SourceContainerSetFileAccessor.IsIdenticalTo(TargetContainerSetFileAccessor))
        {
        return;
        }
      InsertAssociatedContainerSetInSourceContainerSet(TargetContainerSetFileAccessor.FullName);
      InsertAssociatedContainerSetInTargetContainerSet(SourceContainerSetFileAccessor.FullName);
      }

    /// <summary>
    /// The path is stored relative to the source set's base directory. The file is written only
    /// when InsertAssociatedContainerSetFile reports an insertion and the accessor is writable, so
    /// a reference already present causes no write. A failed write is reported as a
    /// WritingXmlFileFailedMessage with the exception text instead of being thrown.
    /// </summary>
    public void InsertAssociatedContainerSetInSourceContainerSet(string targetContainerSetFile)
      {
      if (string.IsNullOrEmpty(targetContainerSetFile))
        {
        return;
        }  
      string relativeContainerSetFile = UriTools.GetRelativeFileName(SourceContainerSetFileAccessor.BaseDirectory, targetContainerSetFile);
      bool isInserted = SourceContainerSet.InsertAssociatedContainerSetFile(relativeContainerSetFile);
      if (isInserted)
        {
        if (SourceContainerSetFileAccessor.IsWritable)
          {
          try
            {
            SourceContainerSetXmlDocument.WriteXmlFile();
            }
          catch(Exception e)
            {
            WritingXmlFileFailedMessage message = new WritingXmlFileFailedMessage(SourceContainerSetXmlDocument.XmlFile, e.Message);
            message.Submit();
            }
          }
        }
      }

    /// <summary>
    /// Mirrors the source method: the path is made relative to the target set's base directory, and
    /// a failed write of the target document is reported as a message rather than thrown.
    /// </summary>
    public void InsertAssociatedContainerSetInTargetContainerSet(string sourceContainerSetFile)
      {
      if (string.IsNullOrEmpty(sourceContainerSetFile))
        {
        return;
        }  
      string relativeContainerSetFile = UriTools.GetRelativeFileName(TargetContainerSetFileAccessor.BaseDirectory, sourceContainerSetFile);
      bool isInserted = TargetContainerSet.InsertAssociatedContainerSetFile(relativeContainerSetFile);
      if (isInserted && TargetContainerSetFileAccessor.IsWritable)
        {
        if (TargetContainerSetFileAccessor.IsWritable)
          {
          try
            {
            TargetContainerSetXmlDocument.WriteXmlFile();
            }
          catch (Exception e)
            {
            WritingXmlFileFailedMessage message = new WritingXmlFileFailedMessage(TargetContainerSetXmlDocument.XmlFile, e.Message);
            message.Submit();
            }
          }
        }
      }

    /// <summary>
    /// The base state is swapped first, then the raw document fields, so no empty documents are
    /// created; the file accessors are not exchanged.
    /// </summary>
    public override bool Swap()
      {
      bool res = base.Swap();
      ContainerSetXmlDocument swap = _sourceContainerSetXmlDocument;
      _sourceContainerSetXmlDocument = _targetContainerSetXmlDocument;
      _targetContainerSetXmlDocument = swap;
      return res;
      }

    /// <summary>
    /// Only None is ever recorded, so every other operation offered at set level is dropped.
    /// </summary>
    protected override void AddPossibleSyncOperation(SyncOperationEnum syncOperation)
      {
      if (syncOperation == SyncOperationEnum.None)
        {
        PossibleSyncOperations.Add(syncOperation);
        }
      }

    /// <summary>
    /// Unknown names give false; nothing is delegated further.
    /// </summary>
    public static bool CheckVariableExists(string variable)
      {
      switch (variable)
        {
        case "DiffStatus":
        case "DefaultSyncOperation":
        case "Owner":
        case "Source.Owner":
        case "Target.Owner":
        case "ContainerSet.Name":
        case "Source.ContainerSet.Name":
        case "Target.ContainerSet.Name":
        case "FromSDToTL":
        case "FromTLToSD":
          return true;
        default:
          return false;
        }
      }

    /// <summary>
    /// Plain names prefer the target and fall back to the source, prefixed names read only their
    /// side; with no target set, "Owner" gives the source owner while "Target.Owner" gives null.
    /// </summary>
    public override object GetVariableValue(string variable)
      {
      switch (variable)
        {
        case "Owner":
        case "Target.Owner":
          if (TargetContainerSet != null)
            {
            return TargetContainerSet.Owner;
            }
          if (variable == "Owner" && SourceContainerSet != null)
            {
            return SourceContainerSet.Owner;
            }
          return null;
        case "Source.Owner":
          if (SourceContainerSet != null)
            {
            return SourceContainerSet.Owner;
            }
          return null;
        // Set names are the file base names from the accessors, not a value stored in the set.
        case "ContainerSet.Name":
        case "Target.ContainerSet.Name":
          if (TargetContainerSet != null)
            {
            return TargetContainerSetFileAccessor.BaseName;
            }
          if (variable == "ContainerSet.Name" && SourceContainerSet != null)
            {
            return SourceContainerSetFileAccessor.BaseName;
            }
          return null;
        case "Source.ContainerSet.Name":
          if (SourceContainerSet != null)
            {
            return SourceContainerSetFileAccessor.BaseName;
            }
          return null;
        // True only when the source owner is exactly "SystemDesk" and the target owner exactly
        // "TargetLink"; a missing set on either side gives false.
        case "FromSDToTL":
          if (SourceContainerSet != null &&
            SourceContainerSet.Owner == "SystemDesk" &&
            TargetContainerSet != null &&
            TargetContainerSet.Owner == "TargetLink")
            {
            return true;
            }
          return false;
        // The reverse direction, with the same exact comparisons and the same false result when
        // either set is missing.
        case "FromTLToSD":
          if (SourceContainerSet != null &&
            SourceContainerSet.Owner == "TargetLink" &&
            TargetContainerSet != null &&
            TargetContainerSet.Owner == "SystemDesk")
            {
            return true;
            }
          return false;
        default:
          return base.GetVariableValue(variable);
        }
      }
    }
  }
