/*
 * Copies one stream into another in chunks of at most 4096 bytes, until Read returns zero.
 */
using System.IO;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ZipContainer
{
    internal static class StreamOperations
    {
        // fields
        private const long BUFFER_SIZE = 4096;

        // methods
        public static void CopyStream(
            Stream inputStream,
            Stream outputStream)
        {
            // Small inputs get a buffer sized to their length. Reading Length needs a stream that
            // supports it. An empty input gives a zero-length buffer whose first Read returns 0.
            long bufferSize = inputStream.Length < BUFFER_SIZE ? inputStream.Length : BUFFER_SIZE;
            var buffer = new byte[bufferSize];
            int bytesRead = 0;
            long bytesWritten = 0;

            while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                outputStream.Write(buffer, 0, bytesRead);
                bytesWritten += bufferSize;
            }
        }
    }
}
