/*
 * Checks that Main.Startup boots the Norribex host: it creates one named entity, runs coroutines
 * on it and calls per-frame update callbacks, with EngineLoop stepping frames of fixed length. The
 * second test checks that logging moved the previous run's log into the history folder and sends
 * new warnings to the current log file.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Norribex;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MainTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the environment is started before every
        /// test.
        /// </summary>
        public MainTests() { TestEnvironment.Start(); }

        [Fact]
        public void Startup_MakesHiddenEntity_ThatHostsCoroutinesAndFrameEvents()
        {
            Main.Startup();
            Assert.True(Main.IsBooted);
            Assert.Equal("__norribex__", Main.Entity.name);

            var trace = new List<string>();
            IEnumerator Inner()
            {
                trace.Add("inner");
                yield return null;
                trace.Add("inner-end");
            }
            IEnumerator Outer()
            {
                yield return new WaitForSeconds(0.1f);
                trace.Add("waited");
                yield return Inner();
                trace.Add("outer-end");
            }
            Main.StartCoroutine(Outer());

            var updates = 0;
            System.Action on_update = () => updates++;
            Main.Add_Update(on_update);
            Main.Add_Update(on_update);   // added once only
            // Two frames of 0.04 s make 0.08 s, which is still inside the 0.1 s wait, so nothing
            // has been traced.
            EngineLoop.RunFrames(2, 0.04f);
            Assert.Empty(trace);
            // Five more frames bring the total to 0.28 s, and the wait ends by the third of them.
            // The nested Inner iterator runs inside Outer, so its entries come before outer-end.
            EngineLoop.RunFrames(5, 0.04f);
            Assert.Equal(new[] { "waited", "inner", "inner-end", "outer-end" }, trace);
            // Seven frames ran and there were seven calls, so the callback added a second time was
            // not called twice.
            Assert.Equal(7, updates);

            Main.Remove_Update(on_update);
            EngineLoop.Frame(0.04f);
            // After Remove_Update, one more frame leaves the count at 7.
            Assert.Equal(7, updates);
        }

        [Fact]
        public void LogInitialize_MovesLastLogToHistory_AndWritesNewLog()
        {
            var history = Directory.GetFiles(Log.HistroyDirectory, "log_*.txt");
            Assert.Single(history);
            Assert.Equal(TestEnvironment.PreviousLogText, File.ReadAllText(history[0]));
            // RencentLogFilePath points at the archived copy, not at the file being written now.
            Assert.Equal(history[0], Log.RencentLogFilePath);

            Debug.LogWarning("written to the log file");
            // FileShare.ReadWrite lets this read open a file that another handle holds open for
            // writing.
            using (var reader = new FileStream(Log.CurrentLogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                Assert.Contains("[Warning] written to the log file", new StreamReader(reader).ReadToEnd());
            }
        }
    }
}
