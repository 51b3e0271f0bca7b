/*
 * Defines a serializable exception hierarchy: CatalogBaseException and three subclasses for
 * out-of-range arguments, unset property values and XML format errors. Each type has the four
 * usual exception constructors, and each passes its arguments unchanged to its base. A handler
 * that catches CatalogBaseException therefore also receives any of the three subclasses.
 */
using System;
using System.Runtime.Serialization;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation
{
    /// <summary>
    /// The attribute and the protected (SerializationInfo, StreamingContext) constructor together
    /// let formatter-based serialization rebuild the exception. Each subclass repeats both, because
    /// neither is inherited.
    /// </summary>
    [Serializable]
    public class CatalogBaseException : Exception
    {
        #region constructors
        public CatalogBaseException()
            : base()
        {
        }
        public CatalogBaseException(String message)
            : base(message)
        {
        }
        /// <summary>
        /// Called by the runtime during deserialization to restore the message and inner exception
        /// stored by the base Exception.
        /// </summary>
        protected CatalogBaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public CatalogBaseException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }

    /// <summary>
    /// Derives from CatalogBaseException, not from System.ArgumentOutOfRangeException, so a catch
    /// clause for the system type will not receive it.
    /// </summary>
    [Serializable]
    public class CatalogArgumentOutOfRangeException : CatalogBaseException
    {
        #region constructors
        public CatalogArgumentOutOfRangeException()
            : base()
        {
        }
        public CatalogArgumentOutOfRangeException(String message)
            : base(message)
        {
        }
        protected CatalogArgumentOutOfRangeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public CatalogArgumentOutOfRangeException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }

    /// <summary>
    /// Carries only a message and an optional inner exception; it has no field recording which
    /// property was unset.
    /// </summary>
    [Serializable]
    public class CatalogPropertyValueNotSetException : CatalogBaseException
    {
        #region constructors
        public CatalogPropertyValueNotSetException()
            : base()
        {
        }
        public CatalogPropertyValueNotSetException(String message)
            : base(message)
        {
        }
        protected CatalogPropertyValueNotSetException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public CatalogPropertyValueNotSetException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }

    /// <summary>
    /// Derives from CatalogBaseException, not from System.Xml.XmlException, so catching the XML
    /// library's exception type does not receive it.
    /// </summary>
    [Serializable]
    public class CatalogXmlFormatException : CatalogBaseException
    {
        #region constructors
        public CatalogXmlFormatException()
            : base()
        {
        }
        /// <summary>
        /// Generic constructor allowing description.
        /// </summary>
        /// <param name="message">Description</param>
        public CatalogXmlFormatException(String message)
            : base(message)
        {
        }
        protected CatalogXmlFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public CatalogXmlFormatException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }
}
