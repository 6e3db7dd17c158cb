/*
 * Tests that TracerLogger and Tracer write through System.Diagnostics.Trace under the
 * Receiver_About category, and that SynchronousProgress runs its handler inline. Each tracing test
 * captures output with a listener that is registered only while its action runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using PrefPanel;
using Xunit;

namespace PrefPanel.Tests
{
    public class TracingTests
    {
        /// <summary>
        /// Keeps the lines traced while it is registered.
        /// </summary>
        private class RecordingListener : TraceListener
        {
            public readonly List<string> Lines = new List<string>();
            /// <summary>
            /// Both overrides lock the list because any thread that traces while the listener is
            /// registered can call them.
            /// </summary>
            public override void Write(string message) { lock (Lines) Lines.Add(message); }
            public override void WriteLine(string message) { lock (Lines) Lines.Add(message); }
        }

        /// <summary>
        /// Trace.Listeners is shared across the process, so the listener is removed in finally. The
        /// assertions use Contains because other lines may be recorded too.
        /// </summary>
        private static List<string> Traced(Action action)
        {
            var listener = new RecordingListener();
            Trace.Listeners.Add(listener);
            try
            {
                action();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            return listener.Lines;
        }

        [Fact]
        public void LoggerErrorReachesTheListenerWithLevelAndModuleName()
        {
            var exception = new InvalidOperationException("pipe closed");
            var lines = Traced(() => new TracerLogger().Error("update failed", exception));

            // Trace.WriteLine with a category puts the category and a colon first, giving the
            // expected module name, then the level, the message and the exception's string form.
            Assert.Contains("Receiver_About: [Error] update failed: " + exception, lines);
        }

        [Fact]
        public void WriteLineFillsInTheFormatsArguments()
        {
            var lines = Traced(() => Tracer.WriteLine("{0} of {1} plugins", 2, 3));

            Assert.Contains("Receiver_About: 2 of 3 plugins", lines);
        }

        [Fact]
        public void WriteLineWithoutArgumentsTracesBracesAsTheyAre()
        {
            // With no arguments the text is traced as given, so braces that are not valid format
            // items come through unchanged.
            var lines = Traced(() => Tracer.WriteLine("policy {owner}"));

            Assert.Contains("Receiver_About: policy {owner}", lines);
        }
    }

    public class SynchronousProgressTests
    {
        [Fact]
        public void ReportRunsTheHandlerOnTheCallersThreadBeforeReturning()
        {
            int handlerThread = 0, reported = 0;
            IProgress<int> progress = new SynchronousProgress<int>(value =>
            {
                handlerThread = Thread.CurrentThread.ManagedThreadId;
                reported = value;
            });

            progress.Report(42);

            Assert.Equal(42, reported);
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, handlerThread);
        }
    }
}
