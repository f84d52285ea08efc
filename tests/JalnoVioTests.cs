/*
 * xUnit tests that drive the data server wizard from JalnoVio.Program.CreateWizard through its
 * welcome, share and install pages by pressing buttons and reading controls. Each test instance
 * makes its own share folder in the constructor. Dispose removes that folder and the old sibling
 * one test adds, after disposing the wizard if one was opened. Open must come first, since the
 * Page, Button and Choose helpers read the wizard it stores.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalnoVio.Forms;
using JalnoVio.Forms.Wizards;
using JalnoVio.Forms.Wizards.JalnoVio;
using Login.ControlLibrary.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The data server setup as JalnoVio.Program puts it together. A share is a folder under
    /// /machine name/, which \\machine name\folder resolves to under MONO_IOMAP=all.
    /// </summary>
    public class JalnoVioTests : IDisposable
    {
        /// <summary>
        /// T plus the first 8 hex digits of a new Guid, so each test instance gets its own share.
        /// </summary>
        readonly string shareName = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string folder;
        readonly string unc;
        frmWizard wizard;

        public JalnoVioTests()
        {
            Ui.UseFormsContext();
            folder = "/" + Environment.MachineName + "/" + shareName;
            unc = @"\\" + Environment.MachineName + @"\" + shareName;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Tests that never call Open leave wizard null, and a wizard that is already disposed
            // is not disposed again.
            if (wizard != null && !wizard.IsDisposed)
                wizard.Dispose();
            Directory.Delete(folder, true);
            if (Directory.Exists(folder + "old"))
                Directory.Delete(folder + "old", true);
        }

        void Open()
        {
            wizard = JalnoVio.Program.CreateWizard();
            wizard.Show();
            Ui.WaitFor(() => Page<wzdJalnoVioStep1>(1).Visible);
        }

        T Page<T>(int step) where T : class
        {
            // Steps count from 1 but WizardSteps from 0; the as cast gives null when that step's
            // page is another type.
            return wizard.WizardSteps[step - 1].LoadForm as T;
        }

        Button Button(string name)
        {
            return Ui.Get<Button>(wizard, name);
        }

        void OpenSharePage()
        {
            Open();
            Button("btnNext").PerformClick();
            Ui.WaitFor(() => Page<wzdJalnoVioStep2>(2).Visible);
            Choose(unc);
        }

        void Choose(string sharedPath)
        {
            ComboBox shares = Ui.Get<ComboBox>(Page<wzdJalnoVioStep2>(2), "txtJALDANIXShare");
            // Single throws unless exactly one listed share has this UNC path, so this also checks
            // that the page listed the test's folder.
            shares.SelectedItem = shares.Items.Cast<Share>().Single(s => s.SharedPath == sharedPath);
        }

        [Fact]
        public void WelcomePageClosesARunningAgent()
        {
            string agent = Path.Combine(Path.GetTempPath(), "Agent");
            // A copy of sleep named Agent gives processes named Agent that wait 60 seconds.
            File.Copy("/bin/sleep", agent, true);
            // Two instances, as in two user sessions: both are listed and both are ended.
            Process running = Process.Start(agent, "60");
            Process second = Process.Start(agent, "60");
            try
            {
                Open();
                var welcome = Page<wzdJalnoVioStep1>(1);
                Assert.True(Ui.Get<GroupBox>(welcome, "gbOpenApps").Visible);
                // There is one Agent line per running instance, and Next is held back while they
                // run.
                Assert.Equal(2, Ui.Get<TextBox>(welcome, "tbOpenApps").Lines.Count(l => l == "Agent"));
                Assert.False(Button("btnNext").Enabled);

                // Force close must end both within 5 seconds, empty the list, disable itself and
                // enable Next.
                Ui.Get<Button>(welcome, "btForceClose").PerformClick();
                Assert.True(running.WaitForExit(5000));
                Assert.True(second.WaitForExit(5000));
                Assert.Equal("", Ui.Get<TextBox>(welcome, "tbOpenApps").Text);
                Assert.False(Ui.Get<Button>(welcome, "btForceClose").Enabled);
                Assert.True(Button("btnNext").Enabled);
            }
            finally
            {
                foreach (Process p in new[] { running, second })
                    if (!p.HasExited)
                        p.Kill();
            }
        }

        [Fact]
        public void SharePageChecksTheChosenShare()
        {
            // A configuration folder inside the old sibling makes it a share that holds an earlier
            // installation.
            Directory.CreateDirectory(folder + "old/_JALDANIX_Configuration");
            OpenSharePage();
            var page = Page<wzdJalnoVioStep2>(2);
            Label description = Ui.Get<Label>(page, "lblErrDescription");

            // The empty share is accepted at once: step 2 is done, Next is enabled, no error is
            // shown and its UNC path is stored on the wizard.
            Assert.True(wizard.GetStep(2).Done);
            Assert.True(Button("btnNext").Enabled);
            Assert.False(description.Visible);
            Assert.Equal(unc, wizard.JALDANIXShare);
            Assert.True(wizard.AddShortcuts);
            Ui.Get<CheckBox>(page, "checkBox1").Checked = false;
            Assert.False(wizard.AddShortcuts);

            // A share holding an earlier installation is kept, with a warning.
            Choose(unc + "old");
            Assert.Equal("Existing VSIshare", description.Text);
            Assert.Equal(System.Drawing.Color.Orange, description.ForeColor);
            Assert.True(wizard.GetStep(2).Done);
            Assert.Equal(unc + "old", wizard.JALDANIXShare);

            // isShareWritable reports failure both by its result and by the page's error label.
            Assert.False(page.isShareWritable(unc + "missing"));
            Assert.Equal("The specified folder does not exist", description.Text);

            Directory.CreateDirectory(folder + "/with space");
            // A subfolder whose name has a space is refused, and the check must leave no file in
            // it.
            Assert.False(page.isShareWritable(unc + @"\with space"));
            Assert.Equal("Cannot select current directory", description.Text);
            Assert.Empty(Directory.GetFiles(folder + "/with space"));
        }

        [Fact]
        public void InstallPageCopiesThePackageOntoTheShare()
        {
            OpenSharePage();
            // Next from the share page starts the install, and Finish turning enabled marks its
            // end.
            Button("btnNext").PerformClick();
            Ui.WaitFor(() => Button("btnFinish").Enabled, 60);

            var page = Page<wzdJalnoVioStep3>(3);
            Assert.Equal("Installation complete", Ui.Get<Label>(page, "lblStatus").Text);
            Assert.Equal("", Ui.Get<TextBox>(page, "txtWarnings").Text);
            foreach (string file in new[] {
                "_JALDANIX_Configuration/README.txt",
                "_JALDANIX_Workloads/Official Workloads/README.txt",
                "_JALDANIX_ManagementConsole/README.txt",
                "_JALDANIX_Binaries/Launcher/README.txt",
                "_JALDANIX_Binaries/Analyzer/README.txt" })
                Assert.True(File.Exists(Path.Combine(folder, file)), file);

            // Shortcuts here are text files, so the target can be read back; slashes are made
            // uniform before matching.
            string shortcut = File.ReadAllText(folder + "/Login JALDANIX Launcher Agent.lnk");
            Assert.Contains(@"_JALDANIX_Binaries\Launcher\Agent.exe", shortcut.Replace('/', '\\'));
            Assert.Equal(4, Directory.GetFiles(folder, "*.lnk").Length);
            // The management console under the share's UNC path is recorded for auto start.
            Assert.Equal(unc + @"\_JALDANIX_ManagementConsole\Login JALDANIX Management Console.exe", wizard.PathToAutoStart);
            Assert.False(Button("btnPrevious").Enabled);
            Assert.False(Button("btnCancel").Enabled);
        }

        [Fact]
        public void NavigationKeepsEachStepsCheckbox()
        {
            Open();
            CheckBox optional = Ui.Get<CheckBox>(wizard, "cbOptionalCheckbox");
            Assert.False(Button("btnPrevious").Enabled);
            Assert.Equal("Welcome", Ui.Get<Label>(wizard, "lblStepHeader").Text);

            // The optional checkbox is kept per step: it is set up and unchecked on Welcome,
            // hidden on the share step and back unchanged on return.
            wizard.EnableCheckbox("Remember me", true);
            optional.Checked = false;
            Button("btnNext").PerformClick();
            Assert.Equal("Select a VSIshare", Ui.Get<Label>(wizard, "lblStepHeader").Text);
            Assert.False(optional.Visible);
            Assert.True(Button("btnPrevious").Enabled);

            Button("btnPrevious").PerformClick();
            Assert.True(optional.Visible);
            Assert.Equal("Remember me", optional.Text);
            Assert.False(optional.Checked);
            Assert.False(Button("btnPrevious").Enabled);

            // A step added after the wizard opened can be shown.
            wizard.AddStep("Extra step", "Extra", new WizardForm(), true, false);
            // Selecting step 4 through the header control shows the added step's title, so that
            // step is numbered after the three from CreateWizard.
            Ui.Get<WizardControl>(wizard, "ctrWizardHeader").ActiveStep = 4;
            Assert.Equal("Extra step", Ui.Get<Label>(wizard, "lblStepHeader").Text);
        }
    }
}
