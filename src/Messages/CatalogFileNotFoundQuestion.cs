/*
 * Builds the yes/no question asked when a container set's catalog file cannot be found. The user
 * either removes the entry from the container set or keeps it and aborts.
 */
using System;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class CatalogFileNotFoundQuestion : RawMessage {
        public CatalogFileNotFoundQuestion(string catalogFile, string containerSetFile) : base(Severity.Error) {
            MessageCode = 19;
            this.DialogFormat = Messages.DialogFormat.YesNo;
            AddFileParameter(catalogFile);
            AddFileParameter(containerSetFile);
            // Each file name sits on its own line, indented by four spaces, between
            // Environment.NewLine breaks. The YES/NO wording matches the YesNo dialog format set
            // above.
            TlMessageText = string.Format(
                "The catalog file" + Environment.NewLine +
                "    {0}" + Environment.NewLine +
                "could not be found." + Environment.NewLine + Environment.NewLine +
                "Do you want to delete the entry from container set" + Environment.NewLine +
                "    {1}?" + Environment.NewLine + Environment.NewLine +
                "Click YES to delete the entry from the container set and to continue." + Environment.NewLine +
                "Click NO to keep the entry and to abort.",
                catalogFile, containerSetFile);
        }
    }
}
