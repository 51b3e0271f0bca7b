/*
 * Declares how to list a zip package's part URIs, detect and name its catalog part, and extract
 * parts to files or streams.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ZipContainer
{
    public interface IZipContainerReader
    {
        IList<Uri> GetIncludingURIs();
        bool IsZipContainer();
        Uri GetContainerNameFromZipContainer();
        void ExtractElement(Uri element, string extractionPath);
        void ExtractAll(string extractionPath);
        Stream ExtractStream(Uri uriPath);
    }
}
