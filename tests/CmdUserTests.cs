/*
 * Tests the support tool's command line and its FeatureFixForm options form, which both live in
 * one assembly. Run starts the program under mono inside script so that it has a terminal, types
 * keys one at a time with pauses and returns everything it printed. ViewFileSecurity and the
 * form's private controls are reached by reflection. The form tests check which values end up
 * under the Options registry key. The constructor and Dispose both delete that key, so each test
 * starts and ends with no options set.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Connect.Common.Cmd.Admin;
using Microsoft.Win32;
using Xunit;

namespace Connect.Tests
{
    /// <summary>
    /// Test classes in the same xunit collection never run in parallel, and DalTests is also in
    /// "Registry".
    /// </summary>
    [Collection("Registry")]
    public class CmdUserTests : IDisposable
    {
        const string Options = "Software\\Connect4Windows\\Options";

        public CmdUserTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Options, false);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Options, false);
        }

        static string Exe => typeof(FeatureFixForm).Assembly.Location;

        // Mono reads no key from a pipe, so the program gets a terminal through script(1).
        static string Run(string args, string keys)
        {
            // The script flags are -q for quiet, -f to flush output at once, -e to return the
            // child's exit code and -c for the command. /dev/null as the log file keeps no
            // typescript. Args are left unquoted, so they split into words.
            var psi = new ProcessStartInfo("script", "-qfec \"mono '" + Exe + "' " + args + "\" /dev/null")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (var p = Process.Start(psi))
            {
                foreach (char key in keys)
                {
                    // The pause before each key gives the program time to reach its prompt, so
                    // these tests depend on timing: a key sent too early may be read at the wrong
                    // point.
                    System.Threading.Thread.Sleep(1500);
                    p.StandardInput.Write(key);
                    p.StandardInput.Flush();
                }
                // Reading all output before waiting keeps a full pipe from blocking the child
                // while the test waits; the child then has 20 seconds to exit.
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(20000));
                return output;
            }
        }

        static string ViewFileSecurity(string file) =>
            (string)typeof(FeatureFixForm).Assembly.GetType("Connect.Common.Cmd.User.Program")
                .GetMethod("ViewFileSecurity").Invoke(null, new object[] { file });

        /// <summary>
        /// Reads a private instance field of the object's own runtime type. A misspelt name gives a
        /// NullReferenceException rather than a clear failure.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        static object Read(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(Options))
            {
                // Gives null both when the Options key is missing and when the value is missing.
                return key?.GetValue(name);
            }
        }

        /// <summary>What ODB-VIEW reports for the catalogue, its shared memory and its log, in order.</summary>
        static string[] OdbReports()
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\t4w\.db\";
            // Each report is trimmed, so surrounding line breaks from the terminal don't affect
            // the search in the output.
            return new[] { "tagging.odb", "tagging.odb-shm", "tagging.odb-wal" }.Select(f => ViewFileSecurity(dir + f).Trim()).ToArray();
        }

        static void AssertReports(string output)
        {
            int at = 0;
            foreach (string report in OdbReports())
            {
                // Each search starts after the end of the previous match, so the three reports
                // must appear in catalogue, shared memory, log order; the output is passed as the
                // failure message.
                at = output.IndexOf(report, at, StringComparison.Ordinal);
                Assert.True(at >= 0, output);
                at += report.Length;
            }
        }

        [Fact]
        public void OdbViewReportsTheThreeCatalogueFiles()
        {
            AssertReports(Run("ODB-VIEW", "x"));
        }

        [Fact]
        public void KeyDispatchRunsOdbViewOnPAndNothingOnOtherKeys()
        {
            string withP = Run("", "px");
            Assert.Contains("Enter support key: ", withP);
            AssertReports(withP);

            // "q" is not a support key, so the prompt appears but no report is printed.
            string withOther = Run("", "q");
            Assert.Contains("Enter support key: ", withOther);
            Assert.DoesNotContain(OdbReports()[0], withOther);
        }

        [Fact]
        public void UnknownSingleArgumentDoesNothing()
        {
            // Trimming drops the line endings that the terminal may add, so any real text fails
            // the test.
            Assert.Equal("", Run("UNKNOWN", "").Trim());
        }

        [Fact]
        public void ViewFileSecurityReturnsTheMessageOfWhatStoppedIt()
        {
            string report = ViewFileSecurity("/nonexistent/tagging.odb");
            Assert.False(string.IsNullOrEmpty(report));
            // Trailing line breaks are allowed, but the message itself must be one line.
            Assert.DoesNotContain("\n", report.Trim());
        }

        [Fact]
        public void FormShowsMissingOptionsIndeterminateAndWritesTickedBoxes()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(Options))
            {
                // Written as DWORDs, so they read back as boxed ints and compare equal to the int
                // literals below.
                key.SetValue("ShowIncluded", 1, RegistryValueKind.DWord);
                key.SetValue("X_NoDBLoad", 0, RegistryValueKind.DWord);
            }
            using (var form = new FeatureFixForm())
            {
                Assert.Equal(CheckState.Checked, Field<CheckBox>(form, "checkBoxShowIncluded").CheckState);
                Assert.Equal(CheckState.Unchecked, Field<CheckBox>(form, "checkBoxNoDBLoad").CheckState);
                // ShowMergeTags has no value, so its box shows the third state rather than
                // unchecked.
                Assert.Equal(CheckState.Indeterminate, Field<CheckBox>(form, "checkBoxShowMergeTags").CheckState);
                // Loading wrote nothing back.
                Assert.Null(Read("ShowMergeTags"));
                Assert.Null(Read("LOG_Settings"));

                Field<CheckBox>(form, "checkBoxShowMergeTags").Checked = false;
                Field<CheckBox>(form, "checkBoxNoDBLoad").Checked = true;
            }
            // Read only after the form is disposed, so this passes whether the form writes on
            // change or on close.
            Assert.Equal(0, Read("ShowMergeTags"));
            Assert.Equal(1, Read("X_NoDBLoad"));
            using (var form = new FeatureFixForm())
            {
                Assert.Equal(CheckState.Unchecked, Field<CheckBox>(form, "checkBoxShowMergeTags").CheckState);
                Assert.Equal(CheckState.Checked, Field<CheckBox>(form, "checkBoxNoDBLoad").CheckState);
            }
        }

        [Fact]
        public void LogLevelsDefaultToErrorAndAreWrittenAsTheSumOfNibbles()
        {
            using (var form = new FeatureFixForm())
            {
                // Default 0x22222: Error in Basic (2) and Sql (32).
                Assert.True(Field<RadioButton>(form, "radioButton3").Checked);
                Assert.True(Field<RadioButton>(form, "radioButton12").Checked);

                // Sql Info instead of Sql Error.
                Field<RadioButton>(form, "radioButton10").Checked = true;
                Assert.True(!Field<RadioButton>(form, "radioButton12").Checked);
            }
            // 0x22222 − 0x20 + 0x40 = 0x22242: the Sql digit goes from 2 to 4 and the others stay.
            // The expected values are longs, so both must be stored as QWORDs; a DWORD would read
            // back as an int and fail.
            Assert.Equal(0x22222L - 0x20 + 0x40, Read("LOG_Settings"));
            Assert.Equal(long.MaxValue, Read("LOG_Kind"));
            using (var form = new FeatureFixForm())
            {
                Assert.True(Field<RadioButton>(form, "radioButton10").Checked);
                Assert.False(Field<RadioButton>(form, "radioButton12").Checked);
            }
        }
    }
}
