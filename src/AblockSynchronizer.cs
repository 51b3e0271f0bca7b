/*
 * Pairs an analysis block from a source catalog with one from a target catalog, and builds a child
 * synchronizer for the files of either block. Initialize first creates one child per target file.
 * It then attaches each source file to a matching child, found by name, by the S value or by bare
 * file name, so the order of the two loops matters. Writability, identity and owner come from the
 * parent catalog synchronizer when there is one. Synchronize copies, merges or removes the target
 * block in the target catalog's block collection, and variable lookups fall back to the catalog
 * synchronizer or the base class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
  public class AblockSynchronizer : SynchronizerBase
  {
    public AblockSynchronizer(ISynchronizer parent)
      : base(parent)
    {
    }

    /// <summary>
    /// Null when there is no parent or the parent is not a CatalogSynchronizer; the members below
    /// then fall back to writable sides and the application name as owner.
    /// </summary>
    public CatalogSynchronizer CatalogSynchronizer
    {
      get { return (Parent as CatalogSynchronizer); }
    }

    public Ablock SourceAblock
    {
      get
      {
        return SourceObject as Ablock;
      }
      set
      {
        SourceObject = value;
      }
    }

    public Ablock TargetAblock
    {
      get
      {
        return TargetObject as Ablock;
      }
      set
      {
        TargetObject = value;
      }
    }

    /// <summary>
    /// True only when this block's status is Equal or DifferentChildren and the parent catalog is
    /// itself identical; with no catalog parent the result is false even for equal blocks.
    /// </summary>
    public override bool TargetIsIdenticalToSource
    {
      get
      {
        if (DiffStatus == DiffStatusEnum.Equal || DiffStatus == DiffStatusEnum.DifferentChildren)
        {
          if (CatalogSynchronizer != null)
          {
            return CatalogSynchronizer.TargetIsIdenticalToSource;
          }
        }
        return false;
      }
    }

    public override bool SourceIsWritable
    {
      get
      {
        return CatalogSynchronizer == null || CatalogSynchronizer.SourceIsWritable;
      }
    }

    public override bool TargetIsWritable
    {
      get
      {
        return CatalogSynchronizer == null || CatalogSynchronizer.TargetIsWritable;
      }
    }

    public override string TargetOwner
    {
      get
      {
        if (CatalogSynchronizer != null)
        {
          return CatalogSynchronizer.TargetOwner;
        }
        return WorkflowManager.ApplicationName;
      }
    }

    public Ablock GetAblock(SourceTargetChooser side)
    {
      switch (side)
      {
        case SourceTargetChooser.Source:
          return SourceAblock;
        case SourceTargetChooser.Target:
          return TargetAblock;
        // Any chooser value other than Source or Target yields null.
        default:
          return null;
      }
    }

    /// <summary>
    /// Looks for an existing child in three passes, each stopping at the first hit. First the full
    /// name is compared, ignoring case, against each child's target name and then its source name.
    /// Next the S value must match exactly, when uuid is given. Last the bare file name is
    /// compared. For example "Sub/A.ARXML" becomes "sub/a.arxml"; without a full match, the last
    /// pass compares "a.arxml" with each child's file name and would return a child whose target is
    /// "other/a.arxml". Null if nothing matches.
    /// </summary>
    public FileSynchronizer FindFileSynchronizer(string name, string uuid)
    {
      name = name.ToLower();
      foreach (ISynchronizer node in Children)
      {
        // Each child is cast to FileSynchronizer, since Initialize adds only file synchronizers as
        // children of a block.
        FileSynchronizer fileSynchronizer = node as FileSynchronizer;
        if (fileSynchronizer.TargetFile != null && fileSynchronizer.TargetFile.Value.ToLower() == name)
        {
          return fileSynchronizer;
        }
        if (fileSynchronizer.SourceFile != null && fileSynchronizer.SourceFile.Value.ToLower() == name)
        {
          return fileSynchronizer;
        }
      }
      if (!string.IsNullOrEmpty(uuid))
      {
        foreach (ISynchronizer node in Children)
        {
          FileSynchronizer fileSynchronizer = node as FileSynchronizer;
          if (fileSynchronizer.TargetFile != null && fileSynchronizer.TargetFile.S == uuid)
          {
            return fileSynchronizer;
          }
          if (fileSynchronizer.SourceFile != null && fileSynchronizer.SourceFile.S == uuid)
          {
            return fileSynchronizer;
          }
        }
      }
      if (!string.IsNullOrEmpty(name))
      {
        FileInfo fi = new FileInfo(name);
        string fileName = fi.Name;
        foreach (ISynchronizer node in Children)
        {
          FileSynchronizer fileSynchronizer = node as FileSynchronizer;
          // In this last pass the source name is only looked at when the child has no target file.
          if (fileSynchronizer.TargetFile != null)
          {
            FileInfo fi2 = new FileInfo(fileSynchronizer.TargetFile.Value);
            string fileName2 = fi2.Name;
            if (fileName2.ToLower() == fileName)
            {
              return fileSynchronizer;
            }
          }
          else if (fileSynchronizer.SourceFile != null)
          {
            FileInfo fi2 = new FileInfo(fileSynchronizer.SourceFile.Value);
            string fileName2 = fi2.Name;
            if (fileName2.ToLower() == fileName)
            {
              return fileSynchronizer;
            }
          }
        }
      }
      return null;
    }

    #region ISynchronizer Members

    /// <summary>
    /// base.Initialize clears Children, so each call rebuilds the file children from the current
    /// blocks.
    /// </summary>
    public override void Initialize()
    {
      base.Initialize();
      if (SourceAblock == null && TargetAblock == null)
      {
        return;
      }
      // Target files go first so that the source loop below can find their synchronizers; each new
      // FileSynchronizer adds itself to Children through the base constructor.
      if (TargetAblock != null)
      {
        if (TargetAblock.Files != null)
        {
          foreach (ContainerCatalog.V3.File targetFile in TargetAblock.Files.FileCollection)
          {
            FileSynchronizer fileSynchronizer = new FileSynchronizer(this);
            fileSynchronizer.TargetFile = targetFile;
          }
        }
      }
      if (SourceAblock != null)
      {
        if (SourceAblock.Files != null)
        {
          foreach (ContainerCatalog.V3.File sourceFile in SourceAblock.Files.FileCollection)
          {
            FileSynchronizer fileSynchronizer = FindFileSynchronizer(sourceFile.Value, sourceFile.S);
            // A match that already holds a source file gets a new child instead, so two source
            // files that resolve to the same child are kept apart rather than one overwriting the
            // other.
            if (fileSynchronizer == null || fileSynchronizer.SourceFile != null)
            {
                fileSynchronizer = new FileSynchronizer(this);
            }
            fileSynchronizer.SourceFile = sourceFile;
          }
        }
      }
    }

    /// <summary>
    /// Replace merges the source block into the existing target block, while Insert and Use create
    /// the target block in the target catalog when it is missing; Delete and Exclude run from
    /// DeepSynchronize only after the file children have finished.
    /// </summary>
    public override bool Synchronize()
    {
      switch (SyncOperation)
      {
        case SyncOperationEnum.None:
          return true;
        case SyncOperationEnum.Replace:
          SourceAblock.MergeTo(TargetAblock);
          return true;
        case SyncOperationEnum.Insert:
        case SyncOperationEnum.Use:
          if (TargetAblock == null)
          {
            TargetAblock = SourceAblock.CopyTo(CatalogSynchronizer.TargetCatalog);
          }
          else
          {
            SourceAblock.MergeTo(TargetAblock);
          }
          return true;
        case SyncOperationEnum.Delete:
        case SyncOperationEnum.Exclude:
          if (TargetAblock != null &&
              CatalogSynchronizer != null &&
              CatalogSynchronizer.TargetCatalog != null)
          {
            CatalogSynchronizer.TargetCatalog.Ablocks.AblockCollection.Remove(TargetAblock);
            // An emptied block collection is set to null rather than left empty.
            if (CatalogSynchronizer.TargetCatalog.Ablocks.AblockCollection.Count == 0)
            {
              CatalogSynchronizer.TargetCatalog.Ablocks = null;
            }
            TargetAblock = null;
          }
          return true;
        default:
          throw new NotImplementedException("File synchronization operation " + SyncOperation);
      }
    }

    /// <summary>
    /// Only None, Insert, Delete and Replace are admitted for blocks; Exclude, Use, Import and any
    /// other value are dropped, so the Exclude offered by the base ManageSyncOperations never
    /// reaches the list.
    /// </summary>
    protected override void AddPossibleSyncOperation(SyncOperationEnum syncOperation)
    {
      if (!PossibleSyncOperations.Contains(syncOperation))
      {
        switch (syncOperation)
        {
          case SyncOperationEnum.None:
          case SyncOperationEnum.Insert:
          case SyncOperationEnum.Delete:
          case SyncOperationEnum.Replace:
            PossibleSyncOperations.Add(syncOperation);
            break;
          default:
            break;
        }
      }
    }

    #endregion

    #region IWorkflowContext Members

    /// <summary>
    /// Names handled at block level answer true; any other name is passed on to the static check of
    /// CatalogSynchronizer.
    /// </summary>
    public static bool CheckVariableExists(string variable)
    {
      switch (variable)
      {
        case "DiffStatus":
        case "DefaultSyncOperation":
        case "Ablock.Name":
        case "Target.Ablock.Name":
        case "Source.Ablock.Name":
          return true;
        default:
          return CatalogSynchronizer.CheckVariableExists(variable);
      }
    }

    /// <summary>
    /// Block names are looked up here; owner, container and mode names are forwarded to the catalog
    /// synchronizer and yield null without one, and all other names, including DiffStatus, go to
    /// the base class.
    /// </summary>
    public override object GetVariableValue(string variable)
    {
      switch (variable)
      {
        case "Ablock.Name":
        case "Target.Ablock.Name":
          {
            if (TargetAblock != null && TargetAblock.ShortName != null)
            {
              return TargetAblock.ShortName.Value;
            }
          }
          break;
        case "Source.Ablock.Name":
          {
            if (SourceAblock != null && SourceAblock.ShortName != null)
            {
              return SourceAblock.ShortName.Value;
            }
          }
          break;
        case "Owner":
        case "Source.Owner":
        case "Target.Owner":
        case "Container.Name":
        case "Source.Container.Name":
        case "Target.Container.Name":
        case "Container.Category":
        case "Source.Container.Category":
        case "Target.Container.Category":
        case "ContainerSet.Name":
        case "Source.ContainerSet.Name":
        case "Target.ContainerSet.Name":
        case "ExecutionMode":
        case "FromSDToTL":
        case "FromTLToSD":
        case "TLSubsystemName":
          if (CatalogSynchronizer != null)
          {
            return (CatalogSynchronizer.GetVariableValue(variable));
          }
          break;
        default:
          return base.GetVariableValue(variable);
      }
      // Only the plain Ablock.Name falls back to the source block's short name when the target has
      // none; Target.Ablock.Name then returns null.
      if (variable == "Ablock.Name")
      {
        if (SourceAblock != null && SourceAblock.ShortName != null)
        {
          return SourceAblock.ShortName.Value;
        }
      }
      return null;
    }

    #endregion

  }
}
