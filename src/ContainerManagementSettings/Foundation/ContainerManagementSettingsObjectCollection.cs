namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation
{
    using System.Collections.Generic;

    /// <summary xml:lang="en">
    /// Represents a collection of container management settings objects.
    /// </summary>
    public class ContainerManagementSettingsObjectCollection<TT> : List<IContainerManagementSettingsObjectBase>, IContainerManagementSettingsObjectCollection<TT>
        where TT : class, IContainerManagementSettingsObjectBase
    {
        private IContainerManagementSettingsObjectBase _parentElement;

        /// <summary xml:lang="en">
        /// Creates a collection of container management settings objects.
        /// </summary>
        public ContainerManagementSettingsObjectCollection()
        {
        }

        /// <summary xml:lang="en">
        /// Creates a collection of container management settings objects
        /// with a given parent element.
        /// </summary>
        /// <param name="parent">The parent element of this object.</param>
        public ContainerManagementSettingsObjectCollection(IContainerManagementSettingsObjectBase parent)
        {
            ParentElement = parent;
        }

        /// <summary xml:lang="en">
        /// Gets or sets the parent of the object.
        /// </summary>
        public IContainerManagementSettingsObjectBase ParentElement
        {
            get { return _parentElement; }
            set { _parentElement = value; }
        }

        /// <summary xml:lang="en">
        /// Returns the root of this object.
        /// </summary>
        public IContainerManagementSettingsRootElement RootElement
        {
            get
            {
                // The collection itself takes part in the parent chain, so the walk starts from
                // it.
                var settingsObject = this as IContainerManagementSettingsObjectBase;
                while (settingsObject.ParentElement != null)
                {
                    settingsObject = settingsObject.ParentElement;
                }
                return settingsObject as IContainerManagementSettingsRootElement;
            }
        }

        /// <summary xml:lang="en">
        /// Gets or sets a settings object at a given position within the list.
        /// </summary>
        public new virtual TT this[int index]
        {
            get
            {
                // The cast throws when an item of another type was added through the base list
                // methods.
                return (TT)base[index];
            }

            set
            {
                // Assigning null removes the entry, shifting later items down by one instead of
                // storing a null.
                if (value != null)
                {
                    base[index] = value;
                    // Replacing an item re-parents the new one to this collection.
                    value.ParentElement = this;
                }
                else
                {
                    RemoveAt(index);
                }
            }
        }

        /// <summary xml:lang="en">
        /// Applies the given visitor to this object and to all sub-objects.
        /// </summary>
        /// <param name="visitor">The visitor to apply.</param>
        public virtual void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            // Children are visited one level deeper, and the level is restored afterwards so
            // sibling walks see the same depth.
            visitor.CurrentLevel++;
            System.Collections.IEnumerator enumerator = GetEnumerator();
            // With CurrentLevel 3 after the increment and MaxLevel 2, no children are visited at
            // all.
            while (visitor.CurrentLevel <= visitor.MaxLevel && enumerator.MoveNext())
            {
                TT item = (TT)enumerator.Current;
                item.AcceptVisitor(visitor);
            }
            visitor.CurrentLevel--;
        }
    }
}
