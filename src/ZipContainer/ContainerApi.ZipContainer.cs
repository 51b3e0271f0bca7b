namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ZipContainer
{
    using System.IO.Compression;

    /// <summary>
    /// Callback during file extraction phase.
    /// </summary>
    public delegate void SimpleProcgressMarkerDelegate();
}
