using System;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;


using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    /// <summary>
    /// Visitor to validate a container set. The visitor checks various conditions
    /// of the container set to be valid.
    /// </summary>
    public class ValidationVisitor : IVisitor
    {
        #region Private object fields

        int _currentLevel;
        /// <summary>
        /// With no limit set, the whole tree is visited.
        /// </summary>
        int _maxLevel = int.MaxValue;

        readonly string _containerSetFile;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new validation visitor.
        /// </summary>
        public ValidationVisitor()
        {
        }

        /// <summary>
        /// Creates a new validation visitor for a given container set file.
        /// </summary>
        public ValidationVisitor(String containerSetFile)
        {
            _containerSetFile = containerSetFile;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the current hierarchy level of the visitor.
        /// </summary>
        public int CurrentLevel
        {
            get { return _currentLevel; }
            set { _currentLevel = value; }
        }

        /// <summary>
        /// Gets or sets the maximum hierarchy level to visit.
        /// </summary>
        public int MaxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }

        /// <summary>
        /// Gets the container set file which is validated.
        /// </summary>
        public String ContainerSetFile
        {
            get { return _containerSetFile; }
        }
        
        #endregion

        #region Visitor Methods

        /// <summary>
        /// Visitor method implementing the domain type specific actions.
        /// </summary>
        /// <typeparam name="T">Actual domain type to be visited.</typeparam>
        /// <param name="item">Actual domain instance to be visited.</param>
        public void Visit<T>(T item)
        {
            // Only the container set itself is checked; all other visited objects are passed over.
            if (item is ContainerSetType)
            {
                Validate(item as ContainerSetType);
            }
        }
        #endregion

        #region Private Members
        private void Validate(ContainerSetType containerSet)
        {
            if (String.IsNullOrEmpty(containerSet.Owner))
            {
                ContainerSetValidationMessage message = new ContainerSetValidationMessage("The owner of the container set must not be null or empty.", ContainerSetFile);
                message.Submit();
                // With no owner, the tool name check is skipped, so only one message is sent.
                return;
            }

            // The owner is checked as a tool name once it is known not to be empty.
            WorkflowManager.CheckToolName(containerSet.Owner);
        }
        #endregion
    }
}
