using System;
using System.Runtime.Serialization;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation
{
    /// <summary xml:lang="en">
    /// Defines a common exception class for derived exception classes.
    /// </summary>
    [Serializable]
    public class ContainerManagementSettingsBaseException : System.Exception
    {
        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsBaseException.
        /// </summary>
        public ContainerManagementSettingsBaseException()
        {
        }

        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsBaseException
        /// with the specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public ContainerManagementSettingsBaseException(string message) :
            base(message)
        {
        }

        /// <summary xml:lang="en">
        /// Infrastructure. Initializes a new ContainerManagementSettingsBaseException
        /// with serialized data.
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        protected ContainerManagementSettingsBaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsBaseException
        /// with the specified error message and a reference to the inner exception
        /// that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public ContainerManagementSettingsBaseException(string message, Exception innerException) :
            base(message, innerException)
        {
        }
    }

    /// <summary xml:lang="en">
    /// Defines a exception class which is thrown when an argument
    /// passed to a method is out of range or invalid.
    /// </summary>
    [Serializable]
    public class ContainerManagementSettingsArgumentOutOfRangeException : ContainerManagementSettingsBaseException
    {
        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsArgumentOutOfRangeException.
        /// </summary>
        public ContainerManagementSettingsArgumentOutOfRangeException()
        {
        }

        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsArgumentOutOfRangeException
        /// with the specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public ContainerManagementSettingsArgumentOutOfRangeException(string message) :
            base(message)
        {
        }

        /// <summary xml:lang="en">
        /// Infrastructure. Initializes a new ContainerManagementSettingsArgumentOutOfRangeException
        /// with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        protected ContainerManagementSettingsArgumentOutOfRangeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsArgumentOutOfRangeException
        /// with the specified error message and a reference to the inner exception
        /// that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public ContainerManagementSettingsArgumentOutOfRangeException(string message, Exception innerException) :
            base(message, innerException)
        {
        }
    }

    /// <summary xml:lang="en">
    /// Defines a exception class which is thrown when we try to access
    /// the value of a none value initialized property.
    /// </summary>
    [Serializable]
    public class ContainerManagementSettingsPropertyValueNotSetException : ContainerManagementSettingsBaseException
    {
        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsPropertyValueNotSetException.
        /// </summary>
        public ContainerManagementSettingsPropertyValueNotSetException()
        {
        }

        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsPropertyValueNotSetException
        /// with the specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public ContainerManagementSettingsPropertyValueNotSetException(string message) :
            base(message)
        {
        }

        /// <summary xml:lang="en">
        /// Infrastructure. Initializes a new ContainerManagementSettingsPropertyValueNotSetException
        /// with serialized data.
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        protected ContainerManagementSettingsPropertyValueNotSetException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsPropertyValueNotSetException
        /// with the specified error message and a reference to the inner exception
        /// that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public ContainerManagementSettingsPropertyValueNotSetException(string message, Exception innerException) :
            base(message, innerException)
        {
        }
    }

    /// <summary xml:lang="en">
    /// Defines a exception class which is thrown when an XML format
    /// exception occurs.
    /// </summary>
    [Serializable]
    public class ContainerManagementSettingsXmlFormatException : ContainerManagementSettingsBaseException
    {
        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsXmlFormatException.
        /// </summary>
        public ContainerManagementSettingsXmlFormatException()
        {
        }

        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsXmlFormatException
        /// with the specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public ContainerManagementSettingsXmlFormatException(string message) :
            base(message)
        {
        }

        /// <summary xml:lang="en">
        /// Infrastructure. Initializes a new ContainerManagementSettingsXmlFormatException
        /// with serialized data.
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        protected ContainerManagementSettingsXmlFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary xml:lang="en">
        /// Creates an exception of type ContainerManagementSettingsXmlFormatException
        /// with the specified error message and a reference to the inner exception
        /// that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public ContainerManagementSettingsXmlFormatException(string message, Exception innerException) :
            base(message, innerException)
        {
        }
    }
}
