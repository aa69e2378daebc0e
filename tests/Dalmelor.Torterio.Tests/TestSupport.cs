using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// What several test classes share: a new folder for their files, and waiting on a dialog.
    /// </summary>
    internal static class TestSupport
    {
        /// <summary>
        /// A new empty folder under the temp folder.
        /// </summary>
        internal static string NewFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "torterio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }

        /// <summary>
        /// Pumps window messages until the condition holds or the seconds run out, then asserts it.
        /// </summary>
        internal static void WaitFor(int intSeconds, Func<bool> udtCondition)
        {
            DateTime udtEnd = DateTime.Now.AddSeconds(intSeconds);
            while (!udtCondition() && DateTime.Now < udtEnd)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(udtCondition());
        }
    }
}
