using System;
using System.IO;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using Xunit;

// The library keeps its workflow, settings and messages in static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Tests
{
    /// <summary>
    /// Runs every test in batch mode, with a local application data folder of this test run, and
    /// gives each test folders of its own.
    /// </summary>
    public abstract class TestBase
    {
        protected static readonly string LocalApplicationData = Path.Combine(Path.GetTempPath(), "ContainerApiTests", Guid.NewGuid().ToString());

        static TestBase()
        {
            // Mono takes the local application data folder from XDG_DATA_HOME.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", LocalApplicationData);
            MessagePool.BatchMode = true;
        }

        protected TestBase()
        {
            MessagePool.Clear();
        }

        /// <summary>Makes a new empty folder.</summary>
        protected static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ContainerApiTests", Guid.NewGuid().ToString())).FullName;
        }

        /// <summary>Copies the folder Data/<paramref name="name"/> into a new folder and returns that copy.</summary>
        protected static string CopyData(string name)
        {
            string target = Path.Combine(NewFolder(), name);
            ContainerApiHelpers.CopyDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name), target);
            return target;
        }

        /// <summary>Starts the workflow manager with the shipped default workflow definition.</summary>
        protected static void InitializeDefaultWorkflow()
        {
            WorkflowManager.SetNewWorkflowDefinitionFile(WorkflowManager.DefaultWorkflowDefinitionFile, true);
            Assert.False(MessagePool.RootMessageContext.AnyError, MessagePool.GetMessageText());
        }
    }
}
