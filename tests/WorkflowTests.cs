/*
 * Runs the program's workflow end to end and checks the exact console text the step writes.
 * CaptureConsole swaps Console.Out for a StringWriter around an action and restores the original
 * even if the action throws. Both tests replace Environment.NewLine with "\n" before comparing, so
 * the expected strings hold whatever the platform's line ending is. One test invokes the
 * assembly's entry point with no arguments. The other builds the workflow through WorkflowRuntime
 * with named arguments and blocks until WorkflowCompleted, because Start returns before the run
 * ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Workflow.Runtime;
using WFConsumer;
using Xunit;

namespace WFConsumer.Tests
{
    // Every test that captures Console stays in this class, so that xunit doesn't run them side by side.
    public class WorkflowTests
    {
        private static string CaptureConsole(Action action)
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return output.ToString();
        }

        [Fact]
        public void ProgramWritesTheStepsLinesForAnUnsetWorkflow()
        {
            string output = CaptureConsole(delegate
            {
                // Calls the entry point through reflection with an empty argument array. The
                // output is only captured if the program finishes the workflow before it returns.
                typeof(Workflow1).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            });

            Assert.Equal("PropertyString: \nPropertyListString: \nPropertyInt: 0\n", output.Replace(Environment.NewLine, "\n"));
        }

        [Fact]
        public void WorkflowHandsItsNamedArgumentsToTheStep()
        {
            Dictionary<string, object> arguments = new Dictionary<string, object>();
            // The keys name the workflow's own public properties, not the step's. The workflow's
            // bindings carry the values on to PropertyString, PropertyListString and PropertyInt.
            arguments.Add("StringProperty", "two words");
            arguments.Add("ListStringProperty", new List<string> { "a", "b" });
            arguments.Add("IntProperty", -7);

            string output = CaptureConsole(delegate
            {
                using (WorkflowRuntime wfRuntime = new WorkflowRuntime())
                {
                    AutoResetEvent completed = new AutoResetEvent(false);
                    wfRuntime.WorkflowCompleted += delegate { completed.Set(); };
                    wfRuntime.CreateWorkflow(typeof(Workflow1), arguments).Start();
                    // The wait must sit inside the capture and before Dispose, because the step
                    // writes from a thread-pool thread. The 10-second limit turns a run that
                    // terminates instead of completing into a failed assertion rather than a hang.
                    Assert.True(completed.WaitOne(TimeSpan.FromSeconds(10)));
                }
            });

            // The list arrives joined by ", ", and the negative int comes through with its sign,
            // as "-7".
            Assert.Equal("PropertyString: two words\nPropertyListString: a, b\nPropertyInt: -7\n", output.Replace(Environment.NewLine, "\n"));
        }
    }
}
