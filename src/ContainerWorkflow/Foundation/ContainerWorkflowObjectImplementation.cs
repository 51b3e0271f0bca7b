using System;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation
{
    /// <summary>
    /// Base class for object implementations.
    /// </summary>
    public class ContainerWorkflowObjectBase : IContainerWorkflowObjectBase
    {
        #region Private object fields

        private IContainerWorkflowObjectBase _parentElement;

        #endregion

        /// <summary>
        /// Creates a container workflow object with no parent.
        /// </summary>
        public ContainerWorkflowObjectBase()
        {
        }

        /// <summary>
        /// Creates a container workflow object for a given parent.
        /// </summary>
        /// <param name="parent">Parent of the container workflow object.</param>
        public ContainerWorkflowObjectBase(IContainerWorkflowObjectBase parent)
        {
            ParentElement = parent;
        }

        #region IContainerWorkflowObjectBase Member

        /// <summary>
        /// Gets or sets the parent object of the container workflow element.
        /// </summary>
        public IContainerWorkflowObjectBase ParentElement
        {
            get
            {
                return _parentElement;
            }
            set
            {
                _parentElement = value;
            }
        }

        /// <summary>
        /// Gets the container workflow element that is a root element of the container workflow
        /// element by navigation the parents up to a root element.
        /// </summary>
        /// <returns>Root element of a container workflow or null.</returns>
        public IContainerWorkflowRootElement RootElement
        {
            get
            {
                // The walk starts at this object and follows parents to the top; the result is
                // null if the top object is not a root element.
                IContainerWorkflowObjectBase current = this;
                while (current.ParentElement != null)
                {
                    current = current.ParentElement;
                }

                return current as IContainerWorkflowRootElement;
            }
        }

        #endregion

        #region IVisitorAcceptance Members

        /// <summary>
        /// Accepts a visitor instance by passing it to the visit method on the
        /// current element.
        /// </summary>
        /// <param name="visitor">Visitor instance.</param>
        public virtual void AcceptVisitor(IVisitor visitor)
        {
            // Only this object is visited; subclasses that have children override this to visit
            // them.
            visitor.Visit(this);
        }

        #endregion
    }

    /// <summary>
    /// Base class for container workflow object implementations.
    /// </summary>
    public abstract class ContainerWorkflowObject : ContainerWorkflowObjectBase, IComparable, IContainerWorkflowObject, IXmlFormat
    {
        /// <summary>
        /// Creates a container workflow object with no parent.
        /// </summary>
        public ContainerWorkflowObject()
        {
        }

        /// <summary>
        /// Creates a container workflow object for a given parent.
        /// </summary>
        /// <param name="parent">Parent of the container workflow object.</param>
        public ContainerWorkflowObject(IContainerWorkflowObjectBase parent) : base(parent)
        {
        }

        #region IComparable Member

        /// <summary>
        /// Compares element with a given element.
        /// </summary>
        /// <param name="obj">Oobject to compare with.</param>
        /// <returns>
        /// Result of comparing the type name of this object with the type name
        /// of the specified object.
        /// </returns>
        public virtual int CompareTo(object obj)
        {
            // Objects are ordered only by type name, so two objects of the same type compare as
            // equal; a null argument throws.
            return GetType().Name.CompareTo(obj.GetType().Name);
        }

        #endregion

        #region IContainerWorkflowObject Member

        /// <summary>
        /// Writes the XML element as XML element.
        /// </summary>
        /// <param name="xmlWriter">XML writer to write to.</param>
        public virtual void WriteAsXml(XmlWriter xmlWriter)
        {
            // do nothing if basic domain class hasn't overwritten this method
        }

        /// <summary>
        /// Reads the XML element from an XML element.
        /// </summary>
        /// <param name="xmlReader">XML reader to read from.</param>
        public virtual void ReadFromXml(XmlReader xmlReader)
        {
            // do nothing if basic domain class hasn't overwritten this method
        }
        #endregion
    }

    /// <summary>
    /// Base class for exceptions.
    /// </summary>
    [Serializable()]
    public class ContainerWorkflowBaseException : System.Exception
    {
        /// <summary>
        /// Creates an exception instance.
        /// </summary>
        public ContainerWorkflowBaseException() : base()
        {
        }

        /// <summary>
        /// Creates an exception instance with a given message.
        /// </summary>
        /// <param name="message">Message of the exception.</param>
        public ContainerWorkflowBaseException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates an exception instance form a serialization instance.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected ContainerWorkflowBaseException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Creates an exception instances with a given message and an inner exception.
        /// </summary>
        /// <param name="message">Message of the exception.</param>
        /// <param name="innerException">Inner exception of this exception.</param>
        public ContainerWorkflowBaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception for property values that are out of range.
    /// </summary>
    [Serializable()]
    public class ContainerWorkflowArgumentOutOfRangeException : ContainerWorkflowBaseException
    {
        /// <summary>
        /// Creates an exception instance.
        /// </summary>
        public ContainerWorkflowArgumentOutOfRangeException() : base()
        {
        }

        /// <summary>
        /// Creates an exception instance with a given message.
        /// </summary>
        /// <param name="message">Message of the exception.</param>
        public ContainerWorkflowArgumentOutOfRangeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an exception instance form a serialization instance.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected ContainerWorkflowArgumentOutOfRangeException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Creates an exception instances with a given message and an inner exception.
        /// </summary>
        /// <param name="message">Message of the exception.</param>
        /// <param name="innerException">Inner exception of this exception.</param>
        public ContainerWorkflowArgumentOutOfRangeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception to signal, that a property with initialization is not initialized.
    /// </summary>
    [Serializable()]
    public class ContainerWorkflowPropertyValueNotSetException : ContainerWorkflowBaseException
    {
        /// <summary>
        /// Creates an exception instance.
        /// </summary>
        public ContainerWorkflowPropertyValueNotSetException()
            : base()
        {
        }

        /// <summary>
        /// Creates an exception instance with a given message.
        /// </summary>
        /// <param name="message">Message of the exception.</param>
        public ContainerWorkflowPropertyValueNotSetException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an exception instance form a serialization instance.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected ContainerWorkflowPropertyValueNotSetException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Creates an exception instances with a given message and an inner exception.
        /// </summary>
        /// <param name="message">Message of the exception.</param>
        /// <param name="innerException">Inner exception of this exception.</param>
        public ContainerWorkflowPropertyValueNotSetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception for exceptions of the container workflow XML format.
    /// </summary>
    [Serializable()]
    public class ContainerWorkflowXmlFormatException : ContainerWorkflowBaseException
    {
        /// <summary>
        /// Creates an exception instance.
        /// </summary>
        public ContainerWorkflowXmlFormatException():base()
        {
        }

        /// <summary>
        /// Creates an exception instance with a given message.
        /// </summary>
        /// <param name="message">Message of the exception.</param>
        public ContainerWorkflowXmlFormatException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an exception instance form a serialization instance.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected ContainerWorkflowXmlFormatException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Creates an exception instances with a given message and an inner exception.
        /// </summary>
        /// <param name="message">Message of the exception.</param>
        /// <param name="innerException">Inner exception of this exception.</param>
        public ContainerWorkflowXmlFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
