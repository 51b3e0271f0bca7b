namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation
{
    /// <summary xml:lang="en">
    /// Represents a container management settings object with the ability to read/write the XML format
    /// and to be sorted in collections.
    /// </summary>
    abstract public class ContainerManagementSettingsObject : ContainerManagementSettingsObjectBase, IContainerManagementSettingsObject
    {
        /// <summary xml:lang="en">
        /// Creates a container management settings object.
        /// </summary>
        public ContainerManagementSettingsObject()
        {
        }

        /// <summary xml:lang="en">
        /// Creates a container management settings object with a given parent element.
        /// </summary>
        /// <param name="parent">The parent element of this object.</param>
        public ContainerManagementSettingsObject(IContainerManagementSettingsObjectBase parent) :
            base(parent)
        {
        }

        /// <summary xml:lang="en">
        /// Compares the current instance with another containerManagementSettings object and returns an integer
        /// that indicates whether the current instance precedes, follows, or is in the same position
        /// in the sort order as the other containerManagementSettings object.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            // The default order is by type name only, so two objects of the same type compare
            // equal; obj must not be null.
            return GetType().Name.CompareTo(obj.GetType().Name);
        }

        /// <summary xml:lang="en">
        /// Writes a container management settings object to XML output.
        /// </summary>
        /// <param name="xmlWriter">XmlWriter to write to xml format to.</param>
        public virtual void WriteAsXml(System.Xml.XmlWriter xmlWriter)
        {
        }

        /// <summary xml:lang="en">
        /// Reads a container management settings object from XML.
        /// </summary>
        /// <param name="xmlReader">XmlReader to read the xml format from.</param>
        public virtual void ReadFromXml(System.Xml.XmlReader xmlReader)
        {

        }
    }
}
