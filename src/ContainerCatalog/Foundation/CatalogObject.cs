/*
 * Abstract base for catalog elements that carries six optional string attributes, orders instances
 * by their runtime type name, and writes those attributes to XML. WriteAsXml emits only non-null
 * values and must run while the writer is still on an element's start tag, which is why Catalog
 * calls it before adding its own attributes and child elements. Reading is left to derived types:
 * the base ReadFromXml consumes nothing, and Catalog reads these same six attributes itself by
 * name.
 */
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation
{
    public abstract class CatalogObject : CatalogObjectBase, ICatalogObject
    {
        #region Variables

        /// <summary>
        /// Each attribute stays null until assigned; null means absent to WriteAsXml, while an
        /// empty string is still written as an attribute.
        /// </summary>
        private string _s = null;
        private string _si = null;
        private string _syscond = null;
        private string _t = null;
        private string _ti = null;
        private string _view = null;

        #endregion

        public CatalogObject()
            : base()
        {
        }

        public CatalogObject(ICatalogObjectBase parent)
            : base(parent)
        {
        }
        #region ICatalogObject Members

        public string S
        {
            get { return _s; }
            set { _s = value; }
        }

        public string Si
        {
            get { return _si; }
            set { _si = value; }
        }

        public string Syscond
        {
            get { return _syscond; }
            set { _syscond = value; }
        }

        public string T
        {
            get { return _t; }
            set { _t = value; }
        }

        public string Ti
        {
            get { return _ti; }
            set { _ti = value; }
        }

        public string View
        {
            get { return _view; }
            set { _view = value; }
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares only the simple type names, with culture-sensitive string comparison, so two
        /// objects of the same type always compare as 0 whatever their attributes; obj must not be
        /// null.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            return this.GetType().Name.CompareTo(obj.GetType().Name);
        }

        #endregion

        #region IXmlFormat Members

        public virtual void WriteAsXml(XmlWriter xmlWriter)
        {
            if (this.S != null)
            {
                xmlWriter.WriteStartAttribute("S");
                xmlWriter.WriteString(this.S);
                xmlWriter.WriteEndAttribute();
            }
            if (this.Si != null)
            {
                xmlWriter.WriteStartAttribute("SI");
                xmlWriter.WriteString(this.Si);
                xmlWriter.WriteEndAttribute();
            }
            if (this.Syscond != null)
            {
                xmlWriter.WriteStartAttribute("SYSCOND");
                xmlWriter.WriteString(this.Syscond);
                xmlWriter.WriteEndAttribute();
            }
            if (this.T != null)
            {
                xmlWriter.WriteStartAttribute("T");
                xmlWriter.WriteString(this.T);
                xmlWriter.WriteEndAttribute();
            }
            if (this.Ti != null)
            {
                xmlWriter.WriteStartAttribute("TI");
                xmlWriter.WriteString(this.Ti);
                xmlWriter.WriteEndAttribute();
            }
            if (this.View != null)
            {
                xmlWriter.WriteStartAttribute("VIEW");
                xmlWriter.WriteString(this.View);
                xmlWriter.WriteEndAttribute();
            }
        }

        /// <summary>
        /// Consumes nothing and sets nothing, so a derived type that does not override this keeps
        /// its attributes unset and leaves the reader where it was.
        /// </summary>
        public virtual void ReadFromXml(XmlReader xmlReader)
        {
        }
        #endregion

    }
}
