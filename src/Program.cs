/*
 * Runs one Workflow1 instance to its end from the console. The runtime's completed and terminated
 * events both set one wait handle, and the main thread blocks on that handle after starting the
 * instance.
 */
using System;
using System.Workflow.Activities;
using WFProjectCustomPropertyBindingEditor;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Threading;

namespace WFConsumer
{
    class Program
    {
        static void Main(string[] args)
        {
            using (WorkflowRuntime wfRuntime = new WorkflowRuntime())
            {
                AutoResetEvent _waitHandle = new AutoResetEvent(false);

                wfRuntime.WorkflowCompleted +=
                    delegate(object sender, WorkflowCompletedEventArgs e)
                    {
                        _waitHandle.Set();
                    };

                wfRuntime.WorkflowTerminated +=
                    delegate(object sender, WorkflowTerminatedEventArgs e)
                    {
                        // Termination also sets the handle, after printing the reason, so a failed
                        // run releases Main instead of leaving it blocked.
                        Console.WriteLine(e.Exception.Message);
                        _waitHandle.Set();
                    };


                WorkflowInstance wfInstance = wfRuntime.CreateWorkflow(typeof(Workflow1));
                wfInstance.Start();
                _waitHandle.WaitOne();
            }
        }
    }
}
