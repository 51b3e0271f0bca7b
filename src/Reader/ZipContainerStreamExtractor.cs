/*
 * Extracts a container package from a stream into a folder and opens the catalog file found in it.
 * ExtractAll asks a ZipContainerStreamReader whether any part name ends in .ctlg, then extracts
 * every part under the target folder. It passes the catalog file's path to ContainerReader, and
 * hands on the optional error delegate when one is set.
 */
using System.IO;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ZipContainer;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader
{
    public class ZipContainerStreamExtractor
    {
        private readonly Stream _stream;
	    /// <summary>
	    /// Optional; while it is null, path-length failures during extraction are not reported
	    /// anywhere.
	    /// </summary>
	    private ContainerErrorMessageDelegate _errorDelegate = null;

        public ZipContainerStreamExtractor(Stream stream)
        {
            this._stream = stream;
        }

		public ZipContainerStreamExtractor(Stream stream, ContainerErrorMessageDelegate errorDelegate)
        {
            this._stream = stream;
	        this.ErrorDelegate = errorDelegate;
        }

        public Stream Stream
        {
            get { return _stream; }
        }

		public ContainerErrorMessageDelegate ErrorDelegate
		{
			get { return _errorDelegate; }
			set { _errorDelegate = value; }
		}

        public ContainerReader ExtractAll()
        {
            // Each call picks a new random folder name under the system temp directory.
            return ExtractAll(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        }

        public ContainerReader ExtractAll(string extractionPath)
        {
            IZipContainerReader reader = new ZipContainerStreamReader(Stream);

            if (reader.IsZipContainer())
            {
                // Part URIs begin with a slash, which is dropped so Path.Combine does not treat
                // the name as rooted: "/data/main.ctlg" becomes "data/main.ctlg" under
                // extractionPath.
                string catalogFile = Path.Combine(extractionPath, reader.GetContainerNameFromZipContainer().OriginalString.Substring(1));

                try
                {
                    reader.ExtractAll(extractionPath);
                }
				catch (PathTooLongException e)
				{
					if (_errorDelegate != null)
					{
                        var message = new CouldNotCreateDirectoryMessage(extractionPath, e.Message)
						{
							DialogFormat = DialogFormat.LogView
						};
                        _errorDelegate(message);
					}
				}
				
				// Chooses the reader overload without a delegate when no error handler was given.
				if (this.ErrorDelegate == null)
                    return ContainerReader.CreateContainerReaderInstance(catalogFile);
				return ContainerReader.CreateContainerReaderInstance(catalogFile, ErrorDelegate);
            }
            // A stream with no .ctlg part is not treated as a container.
            return null;
        }
    }
}
