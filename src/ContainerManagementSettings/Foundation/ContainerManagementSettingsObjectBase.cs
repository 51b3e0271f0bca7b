namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation
{
    /// <summary xml:lang="en">
    /// Represents the base for all container management settings objects.
    /// </summary>
    public class ContainerManagementSettingsObjectBase : IContainerManagementSettingsObjectBase
    {
        private IContainerManagementSettingsObjectBase _parentElement;

        /// <summary xml:lang="en">
        /// Creates a container management settings base object.
        /// </summary>
        public ContainerManagementSettingsObjectBase()
        {
        }

        /// <summary xml:lang="en">
        /// Creates a container management settings base object with a given parent element.
        /// </summary>
        /// <param name="parent">The parent element of this object.</param>
        public ContainerManagementSettingsObjectBase(IContainerManagementSettingsObjectBase parent)
        {
            ParentElement = parent;
        }

        /// <summary xml:lang="en">
        /// Gets or sets the parent of this object.
        /// </summary>
        public IContainerManagementSettingsObjectBase ParentElement
        {
            get { return _parentElement; }
            set { _parentElement = value; }
        }

        /// <summary xml:lang="en">
        /// Returns the root of this object all parent objects.
        /// </summary>
        public IContainerManagementSettingsRootElement RootElement
        {
            get
            {
                // Walks up the parents; the result is null when the topmost object is not a root
                // element.
                IContainerManagementSettingsObjectBase settingsObject = this;
                while (settingsObject.ParentElement != null)
                {
                    settingsObject = settingsObject.ParentElement;
                }
                // A cycle in the ParentElement links would make the loop above never end.
                return settingsObject as IContainerManagementSettingsRootElement;
            }
        }

        /// <summary xml:lang="en">
        /// Applies the given visitor to this object.
        /// </summary>
        /// <param name="visitor">The visitor to apply.</param>
        public virtual void AcceptVisitor(IVisitor visitor)
        {
            // The base visits only itself; derived types override this to also visit their
            // children.
            visitor.Visit(this);
        }
    }
}
