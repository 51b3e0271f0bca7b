using System;
using System.Runtime.Serialization;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation
{
    /// <summary>
    /// Exception class inherited by all exceptions of the container set API.
    /// </summary>
    public class ContainerSetBaseException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetBaseException"/> class.
        /// </summary>
        public ContainerSetBaseException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetBaseException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ContainerSetBaseException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetBaseException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected ContainerSetBaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetBaseException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ContainerSetBaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// ContainerSetArgumentOutOfRangeException class.
    /// </summary>
    public class ContainerSetArgumentOutOfRangeException : ContainerSetBaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetArgumentOutOfRangeException"/> class.
        /// </summary>
        public ContainerSetArgumentOutOfRangeException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetArgumentOutOfRangeException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ContainerSetArgumentOutOfRangeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetArgumentOutOfRangeException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected ContainerSetArgumentOutOfRangeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetArgumentOutOfRangeException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ContainerSetArgumentOutOfRangeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }

    /// <summary>
    /// ContainerSetPropertyValueNotSetException class.
    /// </summary>
    public class ContainerSetPropertyValueNotSetException : ContainerSetBaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetPropertyValueNotSetException"/> class.
        /// </summary>
        public ContainerSetPropertyValueNotSetException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetPropertyValueNotSetException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ContainerSetPropertyValueNotSetException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetPropertyValueNotSetException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected ContainerSetPropertyValueNotSetException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetPropertyValueNotSetException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ContainerSetPropertyValueNotSetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// ContainerSetXmlFormatException class.
    /// </summary>
    public class ContainerSetXmlFormatException : ContainerSetBaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetXmlFormatException"/> class.
        /// </summary>
        public ContainerSetXmlFormatException()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetXmlFormatException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>

        public ContainerSetXmlFormatException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetXmlFormatException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected ContainerSetXmlFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerSetXmlFormatException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ContainerSetXmlFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
