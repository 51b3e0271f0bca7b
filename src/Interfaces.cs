using System.Collections.Generic;
using System.Windows.Forms;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    /// <summary>
    ///     Indicates the binary operator type of an expression.
    /// </summary>
    public enum BinaryOperatorType
    {
        /// <summary>
        /// Members take implicit ordinals from 0 in declaration order. Inserting or reordering
        /// changes the numeric value of every later member, so new operators go at the end.
        /// </summary>
        Add,
        BooleanAnd,
        BooleanOr,
        Divide,
        GreaterThan,
        GreaterThanOrEqual,
        IdentityEquality,
        IdentityInequality,
        LessThan,
        LessThanOrEqual,
        Multiply,
        Substract,
        RegexMatch
    }

    /// <summary>
    ///     Indicates the diff status of the source and target of a synchronizer.
    /// </summary>
    public enum DiffStatusEnum
    {
        /// <summary>
        /// Unchecked is 0, so it is the value of any DiffStatusEnum field or property that nothing
        /// has set yet.
        /// </summary>
        Unchecked,
        Equal,
        DifferentChildren,
        SourceOnly,
        TargetOnly,
        Different,
        SourceIsNewer,
        TargetIsNewer
    }

    /// <summary>
    ///     The synchronization execution mode.
    /// </summary>
    public enum ExecutionModeEnum
    {
        /// <summary>
        /// SynchronizeContainers is 0, so an unset ExecutionModeEnum means plain synchronization.
        /// Ordinals are implicit; keep the order stable if modes are ever stored as numbers.
        /// </summary>
        SynchronizeContainers,
        ExportContainer,
        ImportContainer,
        SynchronizeContainersAndImport
    }

    /// <summary>
    ///     Indicates the accessor kind for a file.
    /// </summary>
    public enum FileAccessorKind
    {
        /// <summary>
        ///     The accessor refers to the source.
        /// </summary>
        Source,

        /// <summary>
        ///     The accessor refers to the target.
        /// </summary>
        Target,

        /// <summary>
        ///     The accessor refers to a new target.
        ///     This new target candidate exists only as temporary working file, if the identic target file does not exist.
        ///     When a synchroniziation operation is performed the new cansidate is moved to the real target.
        /// </summary>
        NewTarget
    }

    /// <summary>
    /// Source is 0, so default(SourceTargetChooser) selects the source.
    /// </summary>
    public enum SourceTargetChooser
    {
        Source,
        Target
    }

    /// <summary>
    ///     specifies the available synchronization operations
    /// </summary>
    public enum SyncOperationEnum
    {
        /// <summary>
        /// None is 0 and is the value of any unset SyncOperationEnum. This type is used both by
        /// ISynchronizer.SyncOperation and by IFileCollection.FilterBySyncOperation. Ordinals are
        /// implicit, so new members go at the end to keep existing values.
        /// </summary>
        None,
        Insert,
        Use,
        Delete,
        Exclude,
        Replace,
        Import,
        Undefined
    }

    /// <summary>
    ///     Offers the access  to the values of an conditional element
    /// </summary>
    public interface IConditionalElement
    {
        /// <summary>
        ///     The first condition expression.
        ///     If it's not set, true is assumed.
        /// </summary>
        string Condition1 { get; }

        /// <summary>
        ///     The second condition expression.
        ///     If it's not set, true is assumed.
        /// </summary>
        string Condition2 { get; }

        /// <summary>
        ///     Gets the compiled expression representing the first  condition.
        /// </summary>
        IExpression ConditionExpression1 { get; }

        /// <summary>
        ///     Gets the compiled expression representing the second condition
        /// </summary>
        IExpression ConditionExpression2 { get; }

        /// <summary>
        ///     Evaluates the first condition associated with this expressions
        /// </summary>
        /// <param name="context">workflow context</param>
        /// <returns>result of the evaluation of this condition</returns>
        bool EvaluateCondition1(IWorkflowContext context);

        /// <summary>
        ///     Evaluates the second condition associated with this expressions
        /// </summary>
        /// <param name="context">workflow context</param>
        /// <returns>result of the evaluation of this condition</returns>
        bool EvaluateCondition2(IWorkflowContext context);
    }

    /// <summary>
    ///     Offers the access to the values of an expression
    /// </summary>
    public interface IExpression
    {
        /// <summary>
        ///     Gets or sets the parent expression.
        /// </summary>
        IExpression Parent { get; set; }

        /// <summary>
        ///     Gets or sets the workflow context.
        /// </summary>
        IWorkflowContext Context { get; set; }

        /// <summary>
        ///     Gets the value of this expression.
        /// </summary>
        object Value { get; }

        /// <summary>
        ///     Gets the value of this expression as bool.
        /// </summary>
        /// <returns>The value of this expression as bool.</returns>
        bool ValueAsBool { get; }

        /// <summary>
        ///     Gets the value of this expression as int.
        /// </summary>
        /// <returns>The value of this expression as int.</returns>
        int ValueAsInt { get; }

        /// <summary>
        ///     Gets the value of this expression as double.
        /// </summary>
        /// <returns>The value of this expression as double.</returns>
        double ValueAsDouble { get; }

        /// <summary>
        ///     Gets the value of this expression as string.
        /// </summary>
        /// <returns>The value of this expression as string.</returns>
        string ValueAsString { get; }

        /// <summary>
        ///     Gets the value of this expression as ref to a object.
        ///     If this expression does not refer to an variable, the one passed as parameter is returned.
        /// </summary>
        /// <param name="referenceValue">Value of a reference.</param>
        /// <returns>
        ///     If the expression valued is a VariableReferenceExpression, the value of the variable is returned.
        ///     Otherwise the value of the referenceValue parameter is returned.
        /// </returns>
        object GetValueAsRef(
            object referenceValue
            );
    }

    /// <summary>
    ///     Offers the access to a file selected by a synchronizer
    /// </summary>
    public interface IFileAccessor
    {
        /// <summary>
        ///     the synchronizer owning this file accessor
        /// </summary>
        ISynchronizer Parent { get; }

        /// <summary>
        ///     file accessor is a source or target of an synchronizer
        /// </summary>
        FileAccessorKind Kind { get; }

        /// <summary>
        ///     full name of the file
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     full name including the base directory of the file
        /// </summary>
        string FullName { get; }

        /// <summary>
        ///     relative name of the file within the base directory
        /// </summary>
        string RelativeName { get; }

        /// <summary>
        ///     gets the base directory of the file
        /// </summary>
        string BaseDirectory { get; }

        /// <summary>
        ///     get the directory name of the file
        /// </summary>
        string DirectoryName { get; }

        /// <summary>
        ///     gets the name of the file
        /// </summary>
        string FileName { get; }

        /// <summary>
        ///     gets the name of a file without its extention
        /// </summary>
        string BaseName { get; }

        /// <summary>
        ///     gets the file extention
        /// </summary>
        string Extension { get; }

        /// <summary>
        ///     return true if this file exists, otherwise false.
        /// </summary>
        bool Exists { get; }

        /// <summary>
        ///     return true if this file is writable, otherwise false.
        /// </summary>
        bool IsWritable { get; }

        /// <summary>
        ///     return true if this file is writable, otherwise false.
        /// </summary>
        bool IsWritableElement { get; }

        /// <summary>
        ///     checks if this file exists
        /// </summary>
        /// <returns>true if the file exists and otherwise false</returns>
        bool CheckExists();

        /// <summary>
        ///     checks if the directory of this file exists
        /// </summary>
        /// <returns>true if the directory exists and otherwise false</returns>
        bool CheckDirectoryExists();

        /// <summary>
        ///     checks if this file is writable
        /// </summary>
        /// <returns>true if the file is writable and otherwise false</returns>
        bool CheckIsWritable();

        /// <summary>
        ///     creates the directory of this file
        /// </summary>
        /// <returns>true if the file has successfully been written and otherwise false</returns>
        bool CreateDirectory();

        /// <summary>
        ///     copies this file to the target file accessor
        /// </summary>
        /// <param name="targetFileAccessor">target file accessor</param>
        /// <returns>true if the file has successfully been written and otherwise false</returns>
        bool CopyTo(
            IFileAccessor targetFileAccessor
            );

        /// <summary>
        ///     select a new file name for this file accessor
        /// </summary>
        /// <param name="newFileName">new file name</param>
        /// <returns>true if the file has successfully been written and otherwise false</returns>
        bool Select(
            string newFileName
            );

        /// <summary>
        ///     moves/renames this file accessor to a new target
        /// </summary>
        /// <param name="newFileName">new file name</param>
        /// <returns>true if the file has successfully been written and otherwise false</returns>
        bool MoveTo(
            string newFileName
            );

        /// <summary>
        ///     binary comparison of this file and a target file accessor
        /// </summary>
        /// <param name="otherFileAccessor">other file accessor for binary comparison</param>
        /// <returns>true if both files are identical and otherwise false</returns>
        bool BinaryCompareTo(
            IFileAccessor otherFileAccessor
            );
    }

    /// <summary>
    /// Parent, Children and Root link synchronizers into a tree. Each plain method acts on one
    /// node, and its Deep counterpart also covers the children, as the Analyze and Synchronize docs
    /// state.
    /// </summary>
    public interface ISynchronizer
    {
        ISynchronizer Parent { get; }


        IList<ISynchronizer> Children { get; }

        ISynchronizer Root { get; }

        /// <summary>
        ///     return true if this synchronizer is empty.
        ///     A synchronizer is empty, if it is not responsible for synchronization because no source or target files exist.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Writable from outside as well as through analysis. Until something sets it, it holds
        /// Unchecked, the enum default.
        /// </summary>
        DiffStatusEnum DiffStatus { get; set; }

        /// <summary>
        ///     return true if the target identical to the source
        /// </summary>
        bool TargetIsIdenticalToSource { get; }

        /// <summary>
        ///     return true if the source can be written
        /// </summary>
        bool SourceIsWritable { get; }

        bool TargetIsWritable { get; }

        string TargetOwner { get; }

        /// <summary>
        ///     set or get the synchronization operation
        /// </summary>
        SyncOperationEnum SyncOperation { get; set; }

        /// <summary>
        ///     return true if the synchronization should be performed
        /// </summary>
        bool NeedsSynchronization { get; }

        /// <summary>
        ///     return a list of all possible synchronization operations
        /// </summary>
        /// <returns>list of all possible synchronizations</returns>
        IList<SyncOperationEnum> PossibleSyncOperations { get; }

        WorkflowRule WorkflowRule { get; }

        /// <summary>
        ///     initialize this root synchronizer.
        /// </summary>
        void Initialize();

        /// <summary>
        ///     initalize this synchronizer and all children.
        ///     Please call first <see cref="IN:ISynchronizer" />.Initailze
        ///     in the target root synchronizer with target root
        ///     and then
        ///     in the source root synchronizer with source root.
        /// </summary>
        void DeepInitialize();

        /// <summary>
        ///     analyze the difference status of the source and target file
        ///     See also ISynchronizer.AnalyzeFileDifference
        /// </summary>
        /// <returns>true if the status of this synchronizer has bee changed.</returns>
        bool Analyze();

        /// <summary>
        ///     analyzes the difference status of this synchronizer and its children.
        ///     Only synchronizer with change are manages
        /// </summary>
        /// <returns>true if at least one status of all synchronizer has bee changed.</returns>
        bool DeepAnalyze();

        /// <summary>
        ///     synchronize the source and target file as defined by synchronization operation.
        ///     See also ISynchronizer.SynchronizeFiles
        /// </summary>
        /// <returns>true if the status of this synchronizer has bee changed</returns>
        bool Synchronize();

        /// <summary>
        ///     synchronize this synchronizer and its children.
        ///     Only synchronizer with change are manages
        /// </summary>
        /// <returns>true if at least one status of all synchronizer has bee changed</returns>
        bool DeepSynchronize();

        bool Swap();

        bool DeepSwap();

        /// <summary>
        /// Takes object, so sources and targets of any type can be looked up.
        /// </summary>
        ISynchronizer Find(
            object sourceOrTargetObject
            );

        void ManageSyncOperations();
    }

    /// <summary>
    ///     Offers the access to a variable values within the execution of a workflow
    /// </summary>
    public interface IWorkflowContext
    {
        /// <summary>
        ///     gets the value of a variable
        /// </summary>
        /// <param name="variable">name of the variable</param>
        /// <returns>instance of the value of the variable</returns>
        object GetVariableValue(
            string variable
            );
    }
}
