/*
 * Wraps one message parameter value with optional link information. ParameterType reports Link
 * whenever LinkInfo is non-null, so clearing LinkInfo later turns the item back into a plain
 * Parameter.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    public class ParameterListItem:IParameterListItem
    {
        private string linkInfo;

        private object paramValue;

        public ParameterListItem(object value)
        {
            this.paramValue = value;
        }

        //parameter, which is used from a link.
        public ParameterListItem(object value, string linkInfo)
        {
            this.paramValue = value;
            this.linkInfo = linkInfo;
        }

        public string LinkInfo
        {
            get { return this.linkInfo; }
            set { this.linkInfo = value; }
        }

        public ParameterType ParameterType
        {
            // Only null is tested, so an empty LinkInfo still counts as a Link.
            get { return (this.linkInfo != null) ? ParameterType.Link : ParameterType.Parameter; }
        }
        
        public object Value
        {
            get { return this.paramValue; }
            set { this.paramValue = value; }
        }
    }
}
