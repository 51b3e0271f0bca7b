/*
 * Pairs the blocks of a source and a target container catalog and carries out one synchronization
 * operation on the catalog as a whole. Each side's catalog is the root element of a lazily created
 * XML document, and reading SourceCatalog or TargetCatalog also copies that root into the base
 * SourceObject or TargetObject, so base-class state follows the documents. Initialize must run
 * first: it creates an AblockSynchronizer with this as parent for each target block, then attaches
 * each source block to the child matched by short name or else by S, creating a new one when
 * nothing matches. Synchronize then reports progress through a message context and merges, creates
 * or removes the target catalog according to SyncOperation. Variable lookups answer catalog-level
 * names here and hand container and set names to the parent ContainerSynchronizer.
 */
using System;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
public class CatalogSynchronizer : SynchronizerBase
  {
  /// <summary>
  /// Backing fields stay null until the matching property is first read; Swap exchanges the two
  /// document fields directly.
  /// </summary>
  private ContainerCatalogXmlDocument _sourceCatalogXmlDocument;
  private ContainerCatalogXmlDocument _targetCatalogXmlDocument;
  private CatalogFileAccessor _sourceCatalogFileAccessor;
  private CatalogFileAccessor _targetCatalogFileAccessor;
  /// <summary>
  /// Accessor for the location a target catalog gets when none exists yet; Synchronize uses its
  /// FullName when the target accessor has no name.
  /// </summary>
  private CatalogFileAccessor _newTargetCatalogFileAccessor;

  public CatalogSynchronizer(ISynchronizer parent)
    : base(parent)
    {
    }

  /// <summary>
  /// Null when the parent is not a ContainerSynchronizer or there is no parent, which is why most
  /// members below check it before delegating.
  /// </summary>
  public ContainerSynchronizer ContainerSynchronizer
    {
    get
      {
      return Parent as ContainerSynchronizer;
      }
    }
  
  /// <summary>
  /// The getter creates an empty document on demand, so it never returns null.
  /// </summary>
  public ContainerCatalogXmlDocument SourceCatalogXmlDocument
    {
    get
      {
      if (_sourceCatalogXmlDocument == null)
        {
        _sourceCatalogXmlDocument = new ContainerCatalogXmlDocument();
        }
      return _sourceCatalogXmlDocument;
      }
    set
      {
      _sourceCatalogXmlDocument = value;
      }
    }

  /// <summary>
  /// Same lazy creation as the source document, so this getter never returns null either.
  /// </summary>
  public ContainerCatalogXmlDocument TargetCatalogXmlDocument
    {
    get
      {
      if (_targetCatalogXmlDocument == null)
        {
        _targetCatalogXmlDocument = new ContainerCatalogXmlDocument();
        }
      return _targetCatalogXmlDocument;
      }
    set
      {
      _targetCatalogXmlDocument = value;
      }
    }

  /// <summary>
  /// Every read overwrites SourceObject with the document root, so an empty document also clears
  /// SourceObject; a root that is not a Catalog yields null. The setter writes the value to both
  /// SourceObject and the document root to keep them the same.
  /// </summary>
  public Catalog SourceCatalog
    {
    get 
      {
      if (SourceCatalogXmlDocument != null)
        {
        SourceObject = SourceCatalogXmlDocument.RootElement;
        }
      return SourceObject as Catalog;
      }
    set
      {
      SourceObject = value;
      if (SourceCatalogXmlDocument != null)
        {
        SourceCatalogXmlDocument.RootElement = value;
        }
      }
    }

  /// <summary>
  /// Unlike the source side, the getter overwrites TargetObject only when the document has a root,
  /// so a TargetObject set through the base class survives while the document is empty.
  /// </summary>
  public Catalog TargetCatalog
    {
    get
      {
      if (TargetCatalogXmlDocument != null && TargetCatalogXmlDocument.RootElement != null)
        {
        TargetObject = TargetCatalogXmlDocument.RootElement;
        }
      return TargetObject as Catalog;
      }
    set
      {
      TargetObject = value;
      if (TargetCatalogXmlDocument != null)
        {
        TargetCatalogXmlDocument.RootElement = value;
        }
      // The value is pushed into the parent's target container catalog document as well, so
      // assigning null (as Delete and Exclude do) clears it there too.
      if (ContainerSynchronizer != null &&
          ContainerSynchronizer.TargetContainer != null &&
          ContainerSynchronizer.TargetContainer.CatalogXmlDocument != null )
        {
        ContainerSynchronizer.TargetContainer.CatalogXmlDocument.RootElement = value;
        }
      }
    }

  /// <summary>
  /// Each accessor is created once per kind and bound to this synchronizer; Source, Target and
  /// NewTarget each have their own instance.
  /// </summary>
  public CatalogFileAccessor SourceCatalogFileAccessor
    {
    get
      {
      if (_sourceCatalogFileAccessor == null)
        {
        _sourceCatalogFileAccessor = new CatalogFileAccessor(this, FileAccessorKind.Source);
        }
      return _sourceCatalogFileAccessor;
      }
    }
  
  public CatalogFileAccessor TargetCatalogFileAccessor
    {
    get
      {
      if (_targetCatalogFileAccessor == null)
        {
        _targetCatalogFileAccessor = new CatalogFileAccessor(this, FileAccessorKind.Target);
        }
      return _targetCatalogFileAccessor;
      }
    }

  public CatalogFileAccessor NewTargetCatalogFileAccessor
    {
    get
      {
      if (_newTargetCatalogFileAccessor == null)
        {
        _newTargetCatalogFileAccessor = new CatalogFileAccessor(this, FileAccessorKind.NewTarget);
        }
      return _newTargetCatalogFileAccessor;
      }
    }

  /// <summary>
  /// True only when DiffStatus is Equal or DifferentChildren and the accessors report the two files
  /// as identical; any other status returns false without comparing files.
  /// </summary>
  public override bool TargetIsIdenticalToSource
    {
    get 
      {
      if (DiffStatus == DiffStatusEnum.Equal ||
          DiffStatus == DiffStatusEnum.DifferentChildren)
        {
        if (TargetCatalogFileAccessor.IsIdenticalTo(SourceCatalogFileAccessor))
          {
          return true;
          }
        }
      return false;
      }
    }

  /// <summary>
  /// A side with no catalog counts as writable; otherwise the file accessor decides.
  /// </summary>
  public override bool SourceIsWritable
    {
    get 
      {
      return SourceCatalog == null || SourceCatalogFileAccessor.IsWritable;
      }
    }
  
  public override bool TargetIsWritable
    {
    get
      {
      return TargetCatalog == null || TargetCatalogFileAccessor.IsWritable;
      }
    }

  /// <summary>
  /// Precedence is the parent container's owner, then the target catalog's non-empty Creator, then
  /// the application name; Synchronize uses this as the Creator of a newly made target catalog.
  /// </summary>
  public override string TargetOwner
    {
    get
      {
      if (ContainerSynchronizer != null)
        {
        return ContainerSynchronizer.TargetOwner;
        }
      if (TargetCatalog != null && !string.IsNullOrEmpty(TargetCatalog.Creator))
        {
        return TargetCatalog.Creator;
        }
      return WorkflowManager.ApplicationName;
      }
    }

  /// <summary>
  /// Only under SystemDesk or TargetLink are export and import told apart: a virtual source catalog
  /// means export, an identical target means import, and anything else means synchronize and
  /// import. Any other application name gives SynchronizeContainers.
  /// </summary>
  public ExecutionModeEnum ExecutionMode
    {
    get
      { 
      if (WorkflowManager.ApplicationName == "SystemDesk" ||
          WorkflowManager.ApplicationName == "TargetLink")
        {
        if (SourceCatalog != null && SourceCatalog.IsVirtual)
          {
          return ExecutionModeEnum.ExportContainer;
          }
        else if (TargetIsIdenticalToSource)
          {
          return ExecutionModeEnum.ImportContainer;
          }
        else
          {
          return ExecutionModeEnum.SynchronizeContainersAndImport;
          }
        }
      else
        {
        return ExecutionModeEnum.SynchronizeContainers;
        }
      }
    }
  
  /// <summary>
  /// Created on first access and cleared at the start of both Initialize and Synchronize.
  /// </summary>
  private IFileCollection _modifiedTargetFiles;
  public IFileCollection ModifiedTargetFiles
    {
    get
      {
      if (_modifiedTargetFiles == null)
        {
        _modifiedTargetFiles = new FileCollection();
        }
      return _modifiedTargetFiles;
      }
    }
  
  /// <summary>
  /// Any side other than Source or Target returns null.
  /// </summary>
  public Catalog GetCatalog(SourceTargetChooser side)
    {
    switch (side)
      {
      case SourceTargetChooser.Source:
        return SourceCatalog;
      case SourceTargetChooser.Target:
        return TargetCatalog;
      default:
        return null;
      }
    }
  
  /// <summary>
  /// Two passes: the first compares every child's target block, then its source block, by short
  /// name; only when no name matches and uuid is non-empty does a second pass compare S. A name
  /// match later in the list therefore beats an S match earlier. Each cast result is used without a
  /// null check, so Children must hold only AblockSynchronizer objects.
  /// </summary>
  public AblockSynchronizer FindAblockSynchronizer(string name, string uuid)
    {
    foreach ( ISynchronizer synchronizer in Children )
      {
      AblockSynchronizer ablockSynchronizer = synchronizer as AblockSynchronizer;
      if (ablockSynchronizer.TargetAblock != null &&
          ablockSynchronizer.TargetAblock.ShortName != null &&
          ablockSynchronizer.TargetAblock.ShortName.Value == name)
        {
        return ablockSynchronizer;
        }
      else if (ablockSynchronizer.SourceAblock != null &&
               ablockSynchronizer.SourceAblock.ShortName != null &&
               ablockSynchronizer.SourceAblock.ShortName.Value == name )
        {
        return ablockSynchronizer;
        }
      }
    if (!string.IsNullOrEmpty(uuid))
      {
      foreach ( ISynchronizer synchronizer in Children )
        {
        AblockSynchronizer ablockSynchronizer = synchronizer as AblockSynchronizer;
        if (ablockSynchronizer.TargetAblock != null &&
            ablockSynchronizer.TargetAblock.S == uuid)
          {
          return ablockSynchronizer;
          }
        else if (ablockSynchronizer.SourceAblock != null &&
                 ablockSynchronizer.SourceAblock.S == uuid )
          {
          return ablockSynchronizer;
          }
        }
      }
    return null;
    }
  
  /// <summary>
  /// Target blocks are registered before source blocks so that the source loop can find them;
  /// target-only children end up with no source block.
  /// </summary>
  public override void Initialize()
    {
    base.Initialize();
    ModifiedTargetFiles.Clear();
    // With neither catalog present no children are created, but ModifiedTargetFiles has already
    // been cleared.
    if (SourceCatalog == null && TargetCatalog == null)
      {
      return;
      }
    if (TargetCatalog != null && TargetCatalog.Ablocks != null)
      {
      foreach (Ablock ablock in TargetCatalog.Ablocks.AblockCollection)
        {
        AblockSynchronizer ablockSynchronizer = new AblockSynchronizer(this);
        ablockSynchronizer.TargetAblock = ablock;
        }
      }
    if (SourceCatalog != null && SourceCatalog.Ablocks != null)
      {
      foreach (Ablock ablock in SourceCatalog.Ablocks.AblockCollection)
        {
        // Matching by name first and then by S pairs a renamed block: target "A" with S 1 and
        // source "B" with S 1 fail the name pass but meet in the S pass.
        AblockSynchronizer ablockSynchronizer = FindAblockSynchronizer(ablock.ShortName.Value, ablock.S);
          if (ablockSynchronizer == null)
            {
            ablockSynchronizer = new AblockSynchronizer(this);
            }
          ablockSynchronizer.SourceAblock = ablock;
        }
      }
   }

 
  public override bool Synchronize()
    {
    if (!NeedsSynchronization)
      {
      return true;
      }
    // The message names the existing target file, or the NewTarget location when the target
    // accessor has no name yet.
    string fileName = TargetCatalogFileAccessor.FullName;
    if (string.IsNullOrEmpty(fileName))
      {
      fileName = NewTargetCatalogFileAccessor.FullName;
      }
    IMessageContext messageContext = new StartContextMessageWithFileName("Synchronizing container catalog", fileName).Submit();
    // Keeps this context in the message log even when no messages are added under it.
    messageContext.RemoveIfEmpty = false;
    // The header text is replaced according to ExecutionMode; the text passed to the constructor
    // remains only if no case matches.
    switch (this.ExecutionMode)
      {
      case ExecutionModeEnum.SynchronizeContainers:
        messageContext.Parameters[0].Value = "Synchronizing container catalogs";
        break;
      case ExecutionModeEnum.ExportContainer:
        messageContext.Parameters[0].Value = "Exporting container catalog from " + WorkflowManager.ApplicationName;
        break;
      case ExecutionModeEnum.ImportContainer:
        messageContext.Parameters[0].Value = "Importing container catalog to " + WorkflowManager.ApplicationName;
        break;
      case ExecutionModeEnum.SynchronizeContainersAndImport:
        messageContext.Parameters[0].Value = "Synchronizing container catalogs and importing files to " + WorkflowManager.ApplicationName;
        break;
      }
    // The TargetLink text is the chosen header followed by one space and the file name.
    messageContext.TlMessageText = string.Format("{0} {1}", messageContext.Parameters[0].Value, fileName);
    
    ModifiedTargetFiles.Clear();
    switch (SyncOperation)
      {
      case SyncOperationEnum.None:
        return true; // nothing to do
      case SyncOperationEnum.Replace:
        // Replace merges into the existing target without creating one, so TargetCatalog must
        // already exist here.
        SourceCatalog.MergeTo(TargetCatalog);
    return true;
      case SyncOperationEnum.Insert:
      case SyncOperationEnum.Use:
        // Insert and Use create a missing target catalog, with TargetOwner as Creator, before
        // merging the source into it.
        if (TargetCatalog == null)
          {
          TargetCatalog = new Catalog();
          TargetCatalog.Creator = TargetOwner;
          }
        SourceCatalog.MergeTo(TargetCatalog);
        // Without a parent target container, a target document with no file name takes the
        // NewTarget location, provided the source document has a file.
        if ( ContainerSynchronizer == null || ContainerSynchronizer.TargetContainer == null )
          {
          if (string.IsNullOrEmpty(TargetCatalogXmlDocument.XmlFile) && !string.IsNullOrEmpty(SourceCatalogXmlDocument.XmlFile) )
            {
            TargetCatalogXmlDocument.XmlFile = NewTargetCatalogFileAccessor.FullName;
            }
          }
                return true;
      case SyncOperationEnum.Delete:
      case SyncOperationEnum.Exclude:
        // Delete and Exclude hand the same operation to the parent container synchronizer and then
        // clear TargetCatalog; without a parent target container nothing changes and true is still
        // returned.
        if (TargetCatalog != null && ContainerSynchronizer != null && ContainerSynchronizer.TargetContainer != null)
          {
          ContainerSynchronizer.SyncOperation = this.SyncOperation;
          ContainerSynchronizer.Synchronize();
          TargetCatalog = null;
          }
        return true;
      default:
        // Any operation not listed above throws.
        throw new NotImplementedException("File synchronization operation " + SyncOperation.ToString());
      }
    }

  /// <summary>
  /// The base state is swapped first, then the raw document fields, bypassing the properties so no
  /// empty document is created; the file accessors are not exchanged.
  /// </summary>
  public override bool Swap()
    {
    bool res = base.Swap();
    ContainerCatalogXmlDocument swap = _sourceCatalogXmlDocument;
    _sourceCatalogXmlDocument = _targetCatalogXmlDocument;
    _targetCatalogXmlDocument = swap;
    return res;
    }

  /// <summary>
  /// Each operation is added at most once.
  /// </summary>
  protected override void AddPossibleSyncOperation(SyncOperationEnum syncOperation)
    {
    if (!PossibleSyncOperations.Contains(syncOperation))
      {
      PossibleSyncOperations.Add(syncOperation);
      }
    }

  /// <summary>
  /// Names not listed here are checked by ContainerSynchronizer's static method.
  /// </summary>
  public static bool CheckVariableExists(string variable)
    {
    switch (variable)
      {
      case "DiffStatus":
      case "DefaultSyncOperation":
      case "Container.Category":
      case "Target.Container.Category":
      case "Source.Container.Category":
      case "Container.Name":
      case "Target.Container.Name":
      case "Source.Container.Name":
      case "ExecutionMode":
      case "TLSubsystemName":
        return true;
      default:
    return ContainerSynchronizer.CheckVariableExists(variable);
    }
    }

  /// <summary>
  /// Plain names prefer the target and fall back to the source, prefixed names read only their own
  /// side; with no target category and source category "X", "Container.Category" gives "X" while
  /// "Target.Container.Category" gives null.
  /// </summary>
  public override object GetVariableValue(string variable)
    {
    switch (variable)
      {
      case "Container.Category":
      case "Target.Container.Category":
        if (TargetCatalog != null && TargetCatalog.Category != null)
          {
          return TargetCatalog.Category.Value;
          }
        if (variable == "Container.Category" && SourceCatalog != null && SourceCatalog.Category != null)
          {
          return SourceCatalog.Category.Value;
          }
        return null;
      case "Source.Container.Category":
        if (SourceCatalog != null && SourceCatalog.Category != null)
          {
          return SourceCatalog.Category.Value;
          }
        return null;
      case "Container.Name":
      case "Target.Container.Name":
        // When a parent container exists its answer is returned outright, even null; catalog short
        // names are used only without a parent.
        if (ContainerSynchronizer != null)
          {
          return ContainerSynchronizer.GetVariableValue(variable);
          }
        if (TargetCatalog != null && TargetCatalog.ShortName != null)
          {
          return TargetCatalog.ShortName.Value;
          }
        if (variable == "Container.Name" && SourceCatalog != null && SourceCatalog.ShortName != null)
          {
          return SourceCatalog.ShortName.Value;
          }
        return null; 
      case "Source.Container.Name":
        if (ContainerSynchronizer != null)
          {
          return ContainerSynchronizer.GetVariableValue(variable);
          }
        if (SourceCatalog != null && SourceCatalog.ShortName != null)
          {
          return SourceCatalog.ShortName.Value;
          }
        return null; 
      case "ExecutionMode":
        return ExecutionMode;

      case "TLSubsystemName":
        return GetTLSubsystemName();

      // These set-level variables are available only through the parent container; without one
      // they are null.
      case "Owner":
      case "Source.Owner":
      case "Target.Owner":
      case "ContainerSet.Name":
      case "Source.ContainerSet.Name":
      case "Target.ContainerSet.Name":
      case "FromSDToTL":
      case "FromTLToSD":
        {
        if (ContainerSynchronizer != null)
          {
          return ContainerSynchronizer.GetVariableValue(variable);
          }
        return null;
        }
      default:
        return base.GetVariableValue(variable);
    }
    }

  /// <summary>
  /// Tries the source catalog file path first, then each source file whose path ends with the
  /// container name plus .arxml, .epc or .c in the cases listed, and finally falls back to "TL_"
  /// plus the name, e.g. "TL_Ctrl" for container "Ctrl".
  /// </summary>
  private string GetTLSubsystemName()
    {
    string tlSubsystemName = string.Empty;
    string elementName = GetVariableValue("Container.Name").ToString();
    if (SourceCatalog != null)
      {
      tlSubsystemName = GetTlSubsystemNameFromFileName(SourceCatalogFileAccessor.FullName);
      if (!string.IsNullOrEmpty(tlSubsystemName))
          {
          return tlSubsystemName;
          }
      foreach (File file in SourceCatalog.AllFiles)
        {
        if (!string.IsNullOrEmpty(file.Value))
          {
          if (file.Value.EndsWith(elementName + ".arxml")
            || file.Value.EndsWith(elementName + ".ARXML")
            || file.Value.EndsWith(elementName + ".epc")
            || file.Value.EndsWith(elementName + ".EPC")
            || file.Value.EndsWith(elementName + ".C")
            || file.Value.EndsWith(elementName + ".c")
            )
            {
            tlSubsystemName = GetTlSubsystemNameFromFileName(file.Value);
            if (!string.IsNullOrEmpty(tlSubsystemName))
              {
              return tlSubsystemName;
              }
            }
          }
        }
      }
    return "TL_" + elementName;
    }

  /// <summary>
  /// Splits at backslash, slash and colon and returns the non-empty segment after a "tlproj"
  /// segment (any case), only when another non-empty segment follows it. For "a/TLProj/Sub/x.c",
  /// "Sub" becomes the candidate and "x.c" confirms it, giving "Sub"; "a/tlproj/Sub" returns null.
  /// </summary>
  private string GetTlSubsystemNameFromFileName(string fileName)
    {
    string lastDirectory = null;
    string slashOldValue = string.Empty;
    string[] parts;
    parts = fileName.Split('\\', '/', ':');
    foreach (string part in parts)
      {
      if (slashOldValue.ToLower() == "tlproj")
        {
        if (!string.IsNullOrEmpty(part))
          {
          lastDirectory = part;
          }
        }
      else if ((slashOldValue == lastDirectory) && (!string.IsNullOrEmpty(part)))
        {
        return lastDirectory;
        }
      slashOldValue = part;
      }
    return null;
    }
  }
}
