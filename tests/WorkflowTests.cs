using System;
using System.IO;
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
                typeof(Workflow1).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            });

            Assert.Equal("PropertyString: \nPropertyListString: \nPropertyInt: 0\n", output.Replace(Environment.NewLine, "\n"));
        }
    }
}
