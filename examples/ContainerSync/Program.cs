/*
 * Command-line entry point that synchronizes a source container set into a target one. It resolves
 * both paths, then turns on batch mode and the default workflow definition before creating the
 * controller. It runs Initialize, Analyze, Synchronize and the write step in that order. Last it
 * prints each modified target file with its sync operation, followed by the collected messages.
 */
using System;
using System.IO;
using torneTec.SystemDesk.ContainerManager.ContainerApi;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using File = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.File;

namespace ContainerSync
{
    /// <summary>
    /// Synchronizes a source container set into a target container set, as a host program does.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Wrong usage gives exit code 2, which keeps it apart from 1 for a run that ends with
            // errors.
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono ContainerSync.exe <source container set .cts> <target container set .cts>");
                return 2;
            }
            string sourceContainerSetFile = Path.GetFullPath(args[0]);
            string targetContainerSetFile = Path.GetFullPath(args[1]);
            // Creates the target's folder up front so the final write step has a folder to write
            // into.
            Directory.CreateDirectory(Path.GetDirectoryName(targetContainerSetFile));

            MessagePool.BatchMode = true;
            WorkflowManager.SetNewWorkflowDefinitionFile(WorkflowManager.DefaultWorkflowDefinitionFile, false);

            var controller = new ContainerSynchronizationController();
            controller.Initialize(sourceContainerSetFile, targetContainerSetFile);
            controller.Analyze();
            controller.Synchronize();
            controller.WriteTargetContainerSetAndTargetCatalogs();

            Console.WriteLine("Modified target files:");
            foreach (File file in controller.ModifiedTargetFiles)
            {
                Console.WriteLine("  " + file.SyncOperation + " " + file.Value);
            }
            Console.WriteLine();
            Console.WriteLine(MessagePool.GetMessageText());
            // An error anywhere in the message tree makes the exit code 1.
            return MessagePool.RootMessageContext.AnyError ? 1 : 0;
        }
    }
}
