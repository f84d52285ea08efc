/*
 * Runs the install step of a setup wizard. When the step is shown, a BackgroundWorker extracts an
 * embedded zip into a temp folder, unpacks it through the Windows Shell and hashes every unpacked
 * file. It then copies the tree onto the chosen share, deletes the temp folder and hashes the
 * copies on the share again, turning any mismatch or missing file into a warning. The order
 * matters: hashes must be taken before the temp folder is deleted, and checked after the copy.
 * Back on the UI thread, finishInstall creates shortcuts, shows the warnings, sets the auto-start
 * path and enables Finish. The worker and the UI thread share JALDANIXShare, hashes and warnings,
 * and status text reaches the label through setStatus.
 */
using System;
using System.Text;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Management;
namespace JalnoVio.Forms.Wizards.JalnoVio
{
  public class wzdJalnoVioStep3 : Login.ControlLibrary.Controls.WizardForm {
    public wzdJalnoVioStep3() {
      this.InitializeComponent();
    }
    /// <summary>
    /// Assigned in the Shown handler, so it is null until then; install and finishInstall both
    /// depend on Shown having run first.
    /// </summary>
    public frmWizard parentForm;
    /// <summary>
    /// Holds an unexpanded %temp% and ends in a separator. Every use passes it through
    /// ExpandEnvironmentVariables and appends file names directly, such as "JALDANIXShare.zip".
    /// </summary>
    string JALDANIXTemp = "%temp%\\JALDANIXInstal\\";
    /// <summary>
    /// Empty until InstallShare copies the wizard's share into it and appends a trailing backslash.
    /// Every later join with a hash key relies on that trailing separator.
    /// </summary>
    string JALDANIXShare = "";
    /// <summary>
    /// Maps a path relative to the expanded temp folder, such as
    /// "_JALDANIX_Binaries\Launcher\Agent.exe", to the uppercase hex SHA1 of the unpacked file, or
    /// to "" if hashing failed.
    /// </summary>
    Dictionary<String, String> hashes = new Dictionary<String, string>();
    /// <summary>
    /// Filled only by VerifyHashes, which clears it first, and rendered by DisplayWarnings after
    /// the worker completes.
    /// </summary>
    List<String> warnings = new List<string>();
    BackgroundWorker bw = new BackgroundWorker();

    /// <summary>
    /// The link file is PathWhere + separator + displayName + ".lnk", its target is pathTo + name,
    /// and its working folder is pathTo, so pathTo must end in a separator. Example: PathWhere
    /// "\\srv\share", pathTo "\\srv\share\_JALDANIX_Binaries\Launcher\" and name "Agent.exe" give
    /// "\\srv\share\Login JALDANIX Launcher Agent.lnk", which points to "...\Launcher\Agent.exe".
    /// </summary>
    private void CreateShortcut(string PathWhere, string pathTo, string name, string displayName, string Description) {
      var wsh = new IWshRuntimeLibrary.WshShell();
      var shortcutLocation = string.Concat(PathWhere, Path.DirectorySeparatorChar, displayName, ".lnk");
      IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(shortcutLocation);
      shortcut.Description = Description;
      shortcut.TargetPath = pathTo + name;
      shortcut.WorkingDirectory = pathTo;
      shortcut.Save();
    }

    private void wzdJalnoVioStep3_Shown(object sender, EventArgs e) {
      // The step sits two container levels below the wizard form, so Parent.Parent must be a
      // frmWizard or this cast throws.
      parentForm = (frmWizard)this.Parent.Parent;
      // In minimal setup the user cannot go back, and auto-start is forced off and locked, which
      // leaves PathToAutoStart empty at the end of finishInstall.
      if (parentForm.IsMinimalSetup) {
        parentForm.DisablePrevious();
        checkBox1.Checked = false;
        checkBox1.Enabled = false;
      }
      // The install reports no percentage, so the bar runs as a marquee. install runs on a worker
      // thread, while RunWorkerCompleted is raised back on the UI thread that started the worker.
      this.prgInstallProgress.Style = ProgressBarStyle.Marquee;
      bw.DoWork += install;
      bw.RunWorkerCompleted += this.finishInstall;
      bw.RunWorkerAsync();
    }

    /// <summary>
    /// Runs after InstallShare returns. Because InstallShare catches every exception itself, this
    /// also runs after a failed install, and it does not inspect e.Error.
    /// </summary>
    public void finishInstall(object sender, RunWorkerCompletedEventArgs e) {
      if (parentForm.IsMinimalSetup) {
        this.parentForm.Close();
      }
      parentForm.DisablePrevious();
      frmWizard frm = parentForm;
      // The first four links go into the share root. They are built from parentForm.JALDANIXShare,
      // the value as entered, so a separator is inserted each time: "\\srv\share" becomes
      // "\\srv\share\_JALDANIX_ManagementConsole\".
      if (parentForm.AddShortcuts) {
        CreateShortcut(parentForm.JALDANIXShare, parentForm.JALDANIXShare + Path.DirectorySeparatorChar + "_JALDANIX_ManagementConsole" + Path.DirectorySeparatorChar, "Login JALDANIX Management Console.exe", "Login JALDANIX Management Console", "JALDANIX MC");
        CreateShortcut(parentForm.JALDANIXShare, parentForm.JALDANIXShare + Path.DirectorySeparatorChar + "_JALDANIX_Binaries" + Path.DirectorySeparatorChar + "Analyzer" + Path.DirectorySeparatorChar, "Login JALDANIX Analyzer.exe", "Login JALDANIX Analyzer", "JALDANIX Anlyzer");
        CreateShortcut(parentForm.JALDANIXShare, parentForm.JALDANIXShare + Path.DirectorySeparatorChar + "_JALDANIX_Binaries" + Path.DirectorySeparatorChar + "Launcher" + Path.DirectorySeparatorChar, "Agent.exe", "Login JALDANIX Launcher Agent", "Launcher");
        CreateShortcut(parentForm.JALDANIXShare, parentForm.JALDANIXShare + Path.DirectorySeparatorChar + "_JALDANIX_Binaries" + Path.DirectorySeparatorChar + "Launcher" + Path.DirectorySeparatorChar, "SessionMonitor.exe", "Login JALDANIX SessionMonitor", "JALDANIX Session Monitor");

        // The per-user Start Menu gets a "Login JALDANIX" subfolder, which is created first so the
        // same four links have a folder to go into.
        var StartMenu = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
        if (Directory.Exists(StartMenu + Path.DirectorySeparatorChar + "Login JALDANIX") == false) {
          Directory.CreateDirectory(StartMenu + Path.DirectorySeparatorChar + "Login JALDANIX");
        }

        var StartMenuJALDANIXLocation = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + Path.DirectorySeparatorChar + "Login JALDANIX";
        var JALDANIXShareLocation = parentForm.JALDANIXShare + Path.DirectorySeparatorChar + "_JALDANIX_ManagementConsole" + Path.DirectorySeparatorChar;
        CreateShortcut(StartMenuJALDANIXLocation, JALDANIXShareLocation, "Login JALDANIX Management Console.exe", "Login JALDANIX Management Console", "JALDANIX MC");

        var JALDANIXShareLocation2 = parentForm.JALDANIXShare + Path.DirectorySeparatorChar + "_JALDANIX_Binaries" + Path.DirectorySeparatorChar + "Analyzer" + Path.DirectorySeparatorChar;
        CreateShortcut(StartMenuJALDANIXLocation, JALDANIXShareLocation2, "Login JALDANIX Analyzer.exe", "Login JALDANIX Analyzer", "JALDANIX Anlyzer");

        var JALDANIXShareLocation3 = parentForm.JALDANIXShare + Path.DirectorySeparatorChar + "_JALDANIX_Binaries" + Path.DirectorySeparatorChar + "Launcher" + Path.DirectorySeparatorChar;
        CreateShortcut(StartMenuJALDANIXLocation, JALDANIXShareLocation3, "Agent.exe", "Login JALDANIX Launcher Agent", "Launcher");

        var JALDANIXShareLocation4 = parentForm.JALDANIXShare + Path.DirectorySeparatorChar + "_JALDANIX_Binaries" + Path.DirectorySeparatorChar + "Launcher" + Path.DirectorySeparatorChar;
        CreateShortcut(StartMenuJALDANIXLocation, JALDANIXShareLocation4, "SessionMonitor.exe", "Login JALDANIX SessionMonitor", "JALDANIX Session Monitor");

      }
      // Safe to touch txtWarnings directly here, since this handler runs on the UI thread.
      DisplayWarnings();

      // JALDANIXShare already ends in a backslash from InstallShare, so the console path can be
      // appended directly.
      frm.PathToAutoStart = JALDANIXShare + "_JALDANIX_ManagementConsole\\Login JALDANIX Management Console.exe";
      // An unchecked box overrides the path set just above, so the console is not started when the
      // wizard closes.
      if (checkBox1.Checked == false) {
        frm.PathToAutoStart = "";
      }

      // The bar is set to full whatever the outcome; failures are visible only in lblStatus, the
      // log and the warnings.
      this.prgInstallProgress.Style = ProgressBarStyle.Continuous;
      this.prgInstallProgress.Value = 100;
      frm.EnableFinish();
      this.txtWarnings.Enabled = true;
      this.txtWarnings.Visible = true;
    }

    /// <summary>
    /// Worker entry point. It runs off the UI thread, so every label update inside must go through
    /// setStatus.
    /// </summary>
    public void install(object sender, DoWorkEventArgs e) {
      this.InstallShare();
    }

    /// <summary>
    /// When called from the worker, it re-runs itself on the label's UI thread through Invoke,
    /// which blocks the worker until the label text is set.
    /// </summary>
    void setStatus(string text) {
      if (this.lblStatus.InvokeRequired) {
        MethodInvoker mi = delegate { setStatus(text); };
        this.lblStatus.Invoke(mi);
      }
      else this.lblStatus.Text = text;
    }



    /// <summary>
    /// Deletes depth-first, so each directory is empty by the time Directory.Delete reaches it.
    /// Attributes are reset to Normal first because File.Delete refuses read-only files.
    /// </summary>
    void DeleteRecursiveFolder(string pFolderPath) {

      foreach (string folder in Directory.GetDirectories(pFolderPath)) {
        DeleteRecursiveFolder(folder);
      }

      foreach (string file in Directory.GetFiles(pFolderPath)) {

        // GetFiles already returns full paths, and Path.Combine returns its second argument when
        // that argument is rooted, so pathName equals file.
        string pathName = Path.Combine(pFolderPath, file);
        File.SetAttributes(pathName, FileAttributes.Normal);
        File.Delete(file);

      }

      Directory.Delete(pFolderPath);
    }

    /// <summary>
    /// For each top-level file in the unpacked "Official Workloads" folder that also exists in the
    /// share's folder, clears the share copy's ReadOnly flag and deletes it. The later Shell copy
    /// then meets no read-only file of that name there. Subfolders are not visited.
    /// </summary>
    void CheckForOfficialNonReadOnlyFolder() {
      if (Directory.Exists(JALDANIXShare + "_JALDANIX_Workloads" + Path.DirectorySeparatorChar + "Official Workloads")) {
        string tempDir = Environment.ExpandEnvironmentVariables(JALDANIXTemp);
        if (Directory.Exists(tempDir + "_JALDANIX_Workloads" + Path.DirectorySeparatorChar + "Official Workloads")) {
          DirectoryInfo newDi = new DirectoryInfo(tempDir + "_JALDANIX_Workloads" + Path.DirectorySeparatorChar + "Official Workloads");
          DirectoryInfo oldDi = new DirectoryInfo(JALDANIXShare + "_JALDANIX_Workloads" + Path.DirectorySeparatorChar + "Official Workloads");
          string oldPath = oldDi.FullName;
          // Ensures a separator before file names are appended:
          // "\\srv\share\_JALDANIX_Workloads\Official Workloads" + "\" + "a.xml".
          if (!oldPath.EndsWith(Path.DirectorySeparatorChar.ToString())) {
            oldPath = oldPath + @"\";
          }
          foreach (var file in newDi.GetFiles()) {
            string path = oldPath + file.Name;
            if (File.Exists(path)) {
              FileAttributes attributes1 = File.GetAttributes(path);
              // Masks out only ReadOnly and keeps every other attribute unchanged.
              attributes1 = attributes1 & ~FileAttributes.ReadOnly;
              File.SetAttributes(path, attributes1);
              File.Delete(oldPath + file.Name);
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates the target, recurses into subfolders, then copies files with overwrite. On a copy
    /// error the user chooses: Retry loops on the same file, Ignore moves on, and Abort returns
    /// from this level only, so the caller's loop continues with its remaining folders.
    /// </summary>
    void CopyRecursivly(string from, string to) {
      DirectoryInfo di = new DirectoryInfo(from);
      if (Directory.Exists(to) == false) {
        Directory.CreateDirectory(to);
      }


      DirectoryInfo[] folders = di.GetDirectories();
      foreach (var folder in folders) {
        CopyRecursivly(folder.FullName, to + Path.DirectorySeparatorChar + folder.Name);
      }

      FileInfo[] items = di.GetFiles();

      foreach (var item in items) {
        bool status = false;

        while (!status) {
          try {
            item.CopyTo(to + Path.DirectorySeparatorChar + item.Name, true);
            status = true;
          }
          catch (Exception ex) {
            DialogResult dl = MessageBox.Show(null, "Unable to copy file\n" + item.FullName, "File locked", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
            if (dl == DialogResult.Ignore)
              status = true;
            if (dl == DialogResult.Retry)
              status = false;
            if (dl == DialogResult.Abort)
              return;

          }
        }
      }

    }
    public void InstallShare() {
      try {
        frmWizard frm = this.parentForm;
        JALDANIXShare = frm.JALDANIXShare;

        // Make sure our share ends with a backslash
        frm.LogText("Main installation routine started");
        // Normalises the share to end in a backslash, for example "\\srv\share" becomes
        // "\\srv\share\", so later concatenations such as JALDANIXShare + key form valid paths.
        if (JALDANIXShare.EndsWith(Path.DirectorySeparatorChar.ToString())) {

        }
        else {
          JALDANIXShare += "\\";
        }
        frm.LogText(string.Format("Using JALDANIX Share {0}.", JALDANIXShare));

        // Create temp folder
        frm.LogText(string.Format("Checking if temp folder {0} exists.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        setStatus(string.Format("Checking if temp folder {0} exists.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        // A temp folder left from an earlier run is removed first, so GenerateHashes sees only the
        // files of this run.
        if (Directory.Exists(Environment.ExpandEnvironmentVariables(JALDANIXTemp))) {
          frm.LogText(string.Format("Temp folder {0} exists, trying to delete it.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
          setStatus(string.Format("Temp folder {0} exists, trying to delete it.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
          DeleteRecursiveFolder(Environment.ExpandEnvironmentVariables(JALDANIXTemp));
          frm.LogText(string.Format("Successfully deleted temp folder {0}.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        }
        frm.LogText(string.Format("Creating temp folder {0}.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        setStatus(string.Format("Creating temp folder {0}.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        Directory.CreateDirectory(Environment.ExpandEnvironmentVariables(JALDANIXTemp));
        frm.LogText(string.Format("Successfully created temp folder {0}.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));

        // Extract embedded files
        setStatus(string.Format("Extracting installation resources."));
        // extractResource logs its own errors instead of throwing, so InstallShare carries on to
        // the unpack step even if extraction failed.
        extractResource();

        // Create Shell objects
        frm.LogText(string.Format("Creating Shell objects"));
        Shell32.Shell objShell = new Shell32.Shell();
        Shell32.Shell fl = objShell.Application;
        frm.LogText(string.Format("Successfully created Shell objects"));

        // Unpack embedded resources
        frm.LogText(string.Format("Unpacking installation resources to {0}", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        setStatus(string.Format("Unpacking installation resources to {0}", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        // The Shell namespace of the zip file lists its contents, and CopyHere unpacks them into
        // the same temp folder. The zip therefore sits beside its contents until it is deleted
        // below.
        fl.NameSpace(Environment.ExpandEnvironmentVariables(JALDANIXTemp)).CopyHere(fl.NameSpace(Environment.ExpandEnvironmentVariables(JALDANIXTemp) + "JALDANIXShare.zip").Items(), 1044);
        frm.LogText(string.Format("Successfully unpacked installation resources to {0}.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));

        // Generate Hashes
        frm.LogText(string.Format("Generating file hashes."));
        setStatus(string.Format("Generating file hashes."));
        // These temp-folder hashes are the reference values; they must be taken before the temp
        // folder is copied and then deleted.
        GenerateHashes();
        frm.LogText(string.Format("Done generating file hashes."));

        // Clean up
        frm.LogText(string.Format("Deleting packed installation resources {0}.", Environment.ExpandEnvironmentVariables(JALDANIXTemp) + "JALDANIXShare.zip"));
        // The zip is removed before the bulk copy, so it does not reach the share.
        File.Delete(Environment.ExpandEnvironmentVariables(JALDANIXTemp) + "JALDANIXShare.zip");
        frm.LogText(string.Format("Successfully deleted packed installation resources {0}.", Environment.ExpandEnvironmentVariables(JALDANIXTemp) + "JALDANIXShare.zip"));

        // Must run before the copy below, which writes over the share's "Official Workloads"
        // files.
        CheckForOfficialNonReadOnlyFolder();
        
        // Copy files to JALDANIX_Share directory

        frm.LogText(string.Format("Copying files from {1} to {0}.", JALDANIXShare, Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        setStatus(string.Format("Copying files from {1} to {0}.", JALDANIXShare, Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        // Copies every top-level temp item into the share. Expanding the share path also resolves
        // any %variable% the user typed into it.
        fl.NameSpace(Environment.ExpandEnvironmentVariables(JALDANIXShare)).CopyHere(fl.NameSpace(Environment.ExpandEnvironmentVariables(JALDANIXTemp)).Items(), 20);
        frm.LogText(string.Format("Done copying files from {1} to {0}.", JALDANIXShare, Environment.ExpandEnvironmentVariables(JALDANIXTemp)));

        frm.LogText(string.Format("Deleting temporary directory {0}.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        if (Directory.Exists(Environment.ExpandEnvironmentVariables(JALDANIXTemp))) {
          DeleteRecursiveFolder(Environment.ExpandEnvironmentVariables(JALDANIXTemp));
        }
        frm.LogText(string.Format("Done deleting temporary directory {0}.", Environment.ExpandEnvironmentVariables(JALDANIXTemp)));
        // Runs after the temp folder is deleted, so it relies only on the hashes dictionary built
        // earlier. Each key is rejoined to the share, for example "\\srv\share\" +
        // "_JALDANIX_Binaries\Launcher\Agent.exe".
        this.VerifyHashes();

        // The ini is written only when the share as entered is a UNC path or sits on a network
        // drive, and it is passed the raw value without the added backslash.
        if (wzdJalnoVioStep3.IsUnc(parentForm.JALDANIXShare)) {
          CreateDefaultIni(parentForm.JALDANIXShare);
        }
        parentForm.LogText(string.Format("Installation complete"));
        this.setStatus("Installation complete");
      }
      catch (Exception ex) {
        frmWizard frm = this.parentForm;
        this.setStatus(String.Format("Error occured: {0}. Check the log in %temp%\\JALDANIX", ex.Message));
        frm.LogText(String.Format("Error occured: {0}", ex.Message));
        frm.LogText(String.Format("Stack Trace: {0}", ex.StackTrace));
      }
    }

    /// <summary>
    /// Each entry is prefixed with a zero-based position from IndexOf and the total count, so two
    /// warnings show as "(0/2):..." and "(1/2):...", each followed by a blank line. With no
    /// warnings, the box is emptied and hidden.
    /// </summary>
    void DisplayWarnings() {
      if (warnings.Count > 0) {
        txtWarnings.Show();
        // Put warnings in textbox
        foreach (var warning in warnings) {
          txtWarnings.AppendText(String.Format("({1}):{0}", warning, warnings.IndexOf(warning) + "/" + warnings.Count));
          txtWarnings.AppendText(Environment.NewLine);
          txtWarnings.AppendText(Environment.NewLine);
        }
      }
      else {
        txtWarnings.Clear();
        txtWarnings.Hide();
      }
    }

    /// <summary>
    /// Rehashes each key's file on the share and compares it with the temp-folder hash. A missing
    /// file or a different value adds a warning. GetSHA1Hash returns "" on a read error, so an
    /// unreadable share file counts as a mismatch unless its temp hash was also "".
    /// </summary>
    void VerifyHashes() {
      parentForm.LogText(string.Format("Verifying file hashes."));
      setStatus(string.Format("Verifying file hashes."));
      warnings.Clear();


      // Counts only for the "(n/total)" status text.
      int counter = 1;
      foreach (string key in hashes.Keys) {
        parentForm.LogText(string.Format(""));
        parentForm.LogText(string.Format("***Verifying file {0}***", JALDANIXShare + key));
        setStatus(string.Format("Verifying file {0} ({1}/{2})", JALDANIXShare + key, counter, hashes.Keys.Count));
        parentForm.LogText(string.Format("Verifying file {0} exists.", JALDANIXShare + key));
        if (File.Exists(JALDANIXShare + key)) {
          parentForm.LogText(string.Format("File {0} exists.", JALDANIXShare + key));
          parentForm.LogText(string.Format("Verifying file {0} exists.", JALDANIXShare + key));
          string ch = GetSHA1Hash(JALDANIXShare + key);
          parentForm.LogText(string.Format("Generated hash {1} for file {0}.", JALDANIXShare + key, ch));
          parentForm.LogText(string.Format("Expected hash {1} for file {0}.", key, hashes[key]));
          if (ch != hashes[key]) {
            parentForm.LogWarning(string.Format("Hashes for file {0} do NOT match.", JALDANIXShare + key));
            warnings.Add(string.Format("Warning: Cannot verify file integrity for {2}. Expected hash {1} calculated hash {0}", ch, hashes[key], JALDANIXShare + key));
          }
          else {
            parentForm.LogText(string.Format("Hashes for file {0} match.", JALDANIXShare + key));
          }
        }
        else {
          parentForm.LogWarning(string.Format("Missing file {0}.", JALDANIXShare + key));
          warnings.Add(string.Format("Warning: Missing file {0}", JALDANIXShare + key));
        }
        parentForm.LogText(string.Format("***Done verifying file {0}***", JALDANIXShare + key));
        parentForm.LogText(string.Format(""));

        counter++;
      }
      parentForm.LogText(string.Format("Done verifying file hashes."));
    }

    /// <summary>
    /// Copies the embedded archive into "&lt;temp&gt;JALDANIXShare.zip" by reading the whole
    /// resource into one array sized to its length. FileMode.Create overwrites an existing file.
    /// Failures are logged through LogError and not rethrown.
    /// </summary>
    void extractResource() {
      frmWizard frm = this.parentForm;
      try {
        frm.LogText(string.Format("Extracting installation files."));

        var assembly = Assembly.GetExecutingAssembly();
        frm.LogText(string.Format("Looking for resources."));
        var resources = assembly.GetManifestResourceNames();
        frm.LogText(string.Format("Found {0} resources.", resources.Length));
        frm.LogText(string.Format("Trying to open {0} for writing.", Environment.ExpandEnvironmentVariables(JALDANIXTemp) + "JALDANIXShare.zip"));
        // GetManifestResourceStream returns null for an unknown name. The output file is already
        // created by then, and the BinaryReader constructor then throws into the catch below.
        using (Stream input = assembly.GetManifestResourceStream("JalnoVio.JALDANIXShare.zip")) {
          using (FileStream output = new FileStream(Environment.ExpandEnvironmentVariables(JALDANIXTemp) + "JALDANIXShare.zip", FileMode.Create)) {
            using (var reader = new BinaryReader(input))
            using (var writer = new BinaryWriter(output)) {
              frm.LogText(string.Format("Writing JALDANIX installation resources to {0}", Environment.ExpandEnvironmentVariables(JALDANIXTemp) + "JALDANIXShare.zip"));
              byte[] theBytes = new byte[reader.BaseStream.Length];
              reader.Read(theBytes, 0, (int)reader.BaseStream.Length);
              writer.Write(theBytes);
              frm.LogText(string.Format("Closing file {0}", Environment.ExpandEnvironmentVariables(JALDANIXTemp) + "JALDANIXShare.zip"));
              writer.Close();
            }

          }
        }
        frm.LogText(string.Format("Successfully extracted installation resources"));
      }
      catch (Exception ex) {
        frm.LogError(string.Format("Error while extracting installation resources: {0}", ex.Message));
      }
    }

    /// <summary>
    /// Updates PathToAutoStart as soon as the box is toggled. finishInstall recomputes the same
    /// value from the box state, so both paths must stay in step.
    /// </summary>
    private void checkBox1_CheckedChanged(object sender, EventArgs e) {
      // Keeps the trailing-backslash rule, so the auto-start path built below has a separator
      // before "_JALDANIX_ManagementConsole".
      if (JALDANIXShare.EndsWith(Path.DirectorySeparatorChar.ToString())) {

      }
      else {
        JALDANIXShare += "\\";
      }

      frmWizard form = this.parentForm;
      if (checkBox1.Checked) {
        form.PathToAutoStart = JALDANIXShare + "_JALDANIX_ManagementConsole\\Login JALDANIX Management Console.exe";
      }
      else {
        form.PathToAutoStart = "";

      }
    }

    /// <summary>
    /// Walks every file under the temp folder at any depth. The key is the full path with the temp
    /// folder's full path cut off the front, for example "...\Temp\JALDANIXInstal\" +
    /// "_JALDANIX_Binaries\Launcher\Agent.exe" gives "_JALDANIX_Binaries\Launcher\Agent.exe".
    /// </summary>
    void GenerateHashes() {
      DirectoryInfo tempFolder = new DirectoryInfo(Environment.ExpandEnvironmentVariables(JALDANIXTemp));
      FileInfo[] FileArry;
      FileArry = tempFolder.GetFiles("*", SearchOption.AllDirectories);

      int max = FileArry.Length;
      int counter = 1;

      this.setStatus(String.Format("Generating hash for {0} files", max));

      foreach (FileInfo item in FileArry) {
        parentForm.LogText(string.Format("Generating hash for file: {0} ({1}/{2})", item, counter, max));
        setStatus(string.Format("Generating hash for file: {0} ({1}/{2})", item, counter, max));
        //loop through the files to process them
        parentForm.LogText(String.Format(" item.FullName: {0}", item.FullName));
        parentForm.LogText(String.Format(" JALDANIXTemp: {0}", JALDANIXTemp));
        parentForm.LogText(String.Format(" tempFolder.FullName: {0}", tempFolder.FullName));
        string relativePath = item.FullName.Substring(tempFolder.FullName.Length);
        parentForm.LogText(String.Format(" relativePath: {0}", relativePath));

        // Ignore ZIP file
        if (item.Name != "JALDANIXShare.zip" && File.Exists(item.FullName)) {
          hashes.Add(relativePath, wzdJalnoVioStep3.GetSHA1Hash(item.FullName));

        }
        counter++;
      }
    }

    /// <summary>
    /// FileShare.ReadWrite lets the hash be read even while another process holds the file open for
    /// writing.
    /// </summary>
    static System.IO.FileStream GetFileStream(string pathName) {
      return new System.IO.FileStream(pathName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
    }

    /// <summary>
    /// Hashes the whole file with SHA1 and returns 40 uppercase hex characters without dashes, as
    /// BitConverter gives "0A-1B-..." and the dashes are stripped to "0A1B...". On any error it
    /// writes a trace message and returns "".
    /// </summary>
    public static string GetSHA1Hash(string pathName) {
      string sha1ReturnValue = "";  //Holds the SHA1 hash we generate
      string strResult = "";  //Holds the temporary hash result for each iteration of the block copy
      System.IO.FileStream objFileStream = null;
      //Create an instance of the Sha1 class
      System.Security.Cryptography.SHA1CryptoServiceProvider objSHA1 =
          new System.Security.Cryptography.SHA1CryptoServiceProvider();
      try {
        objFileStream = GetFileStream(pathName);
        byte[] bytHash = objSHA1.ComputeHash(objFileStream);
        objFileStream.Close();
        //Convert the hashed bytes to a string
        strResult = System.BitConverter.ToString(bytHash);
        //Remove dashes from the result
        strResult = strResult.Replace("-", "");
        sha1ReturnValue = strResult;
      }
      catch (Exception e) {
        System.Diagnostics.Trace.TraceError(e.Message);
        if (objFileStream != null) objFileStream.Close();
      }
      return sha1ReturnValue;
    }

    /// <summary>
    /// Any existing JALDANIX.ini is replaced. Its JALDANIXShare value is the share exactly as
    /// chosen in the wizard, without the added backslash.
    /// </summary>
    void CreateDefaultIni(string share) {
      // For the share "\\srv\share" this gives
      // "\\srv\share\_JALDANIX_ManagementConsole\JALDANIX.ini", and the file holds two lines:
      // "[JALDANIX]" and "JALDANIXShare=\\srv\share".
      var iniPath = share + Path.DirectorySeparatorChar + "_JALDANIX_ManagementConsole" + Path.DirectorySeparatorChar + "JALDANIX.ini";
      if (File.Exists(iniPath)) {
        File.Delete(iniPath);
      }
      if (Directory.Exists(share + Path.DirectorySeparatorChar + "_JALDANIX_ManagementConsole") == false) {
        Directory.CreateDirectory(share + Path.DirectorySeparatorChar + "_JALDANIX_ManagementConsole");
      }
      using (FileStream fs = File.Create(iniPath)) {
        var text = "[JALDANIX]" + Environment.NewLine + "JALDANIXShare=" + share;

        byte[] info = new UTF8Encoding(true).GetBytes(text);
        fs.Write(info, 0, info.Length);
      }
    }

    /// <summary>
    /// Returns true when the path root starts with two backslashes, as in "\\srv\share\x", or when
    /// the root is a drive of type Network, such as a mapped "Z:\". Local drives return false.
    /// </summary>
    public static bool IsUnc(string path) {
      var pathRoot = Path.GetPathRoot(path);
      if (pathRoot.StartsWith(@"\\"))
        return true;
      var pathDrive = new DriveInfo(pathRoot);
      if (pathDrive.DriveType == DriveType.Network)
        return true;
      return false;
    }

    private Label lblWelcome;
    private Label lblHdr1;
    private System.Windows.Forms.CheckBox checkBox1;
    private TextBox txtWarnings;
    private System.Windows.Forms.ProgressBar prgInstallProgress;
    private Label lblStatus;
    private Label lblHint;
    IContainer components = null;

    private void lblHint_Click(object sender, EventArgs e) {
      System.Diagnostics.Process.Start("http://www.setupvendor.example");
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the step and wires the CheckedChanged, Click and Shown handlers. The checkbox
    /// starts checked and the bar starts as a marquee, and lblStatus has no text until setStatus
    /// fills it.
    /// </summary>
    void InitializeComponent() {
      this.lblWelcome = new System.Windows.Forms.Label();
      this.lblHdr1 = new System.Windows.Forms.Label();
      this.checkBox1 = new System.Windows.Forms.CheckBox();
      this.txtWarnings = new System.Windows.Forms.TextBox();
      this.prgInstallProgress = new System.Windows.Forms.ProgressBar();
      this.lblStatus = new System.Windows.Forms.Label();
      this.lblHint = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // lblWelcome
      this.lblWelcome.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblWelcome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
      this.lblWelcome.Location = new System.Drawing.Point(12, 32);
      this.lblWelcome.Name = "lblWelcome";
      this.lblWelcome.Size = new System.Drawing.Size(489, 314);
      this.lblWelcome.TabIndex = 3;
      this.lblWelcome.Text = "The Login JALDANIX installation has been started. Leaving the checkbox below checked w" +
    "ill start the Login JALDANIX Management Console (MMC) once the wizard is closed.";
      // lblHdr1
      this.lblHdr1.AutoSize = true;
      this.lblHdr1.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblHdr1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
      this.lblHdr1.Location = new System.Drawing.Point(12, 9);
      this.lblHdr1.Name = "lblHdr1";
      this.lblHdr1.Size = new System.Drawing.Size(228, 13);
      this.lblHdr1.TabIndex = 2;
      this.lblHdr1.Text = "The Login JALDANIX installation has been started";
      // checkBox1
      this.checkBox1.AutoSize = true;
      this.checkBox1.Checked = true;
      this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBox1.Location = new System.Drawing.Point(15, 169);
      this.checkBox1.Name = "checkBox1";
      this.checkBox1.Size = new System.Drawing.Size(203, 17);
      this.checkBox1.TabIndex = 4;
      this.checkBox1.Text = "Start Login JALDANIX Management Console";
      this.checkBox1.UseVisualStyleBackColor = true;
      this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
      // txtWarnings
      this.txtWarnings.BackColor = System.Drawing.SystemColors.Window;
      this.txtWarnings.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtWarnings.Cursor = System.Windows.Forms.Cursors.IBeam;
      this.txtWarnings.Location = new System.Drawing.Point(15, 192);
      this.txtWarnings.Multiline = true;
      this.txtWarnings.Name = "txtWarnings";
      this.txtWarnings.ReadOnly = true;
      this.txtWarnings.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtWarnings.Size = new System.Drawing.Size(486, 123);
      this.txtWarnings.TabIndex = 5;
      // prgInstallProgress
      this.prgInstallProgress.Location = new System.Drawing.Point(13, 140);
      this.prgInstallProgress.Name = "prgInstallProgress";
      this.prgInstallProgress.Size = new System.Drawing.Size(488, 23);
      this.prgInstallProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      this.prgInstallProgress.TabIndex = 6;
      // lblStatus
      this.lblStatus.Location = new System.Drawing.Point(12, 77);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(489, 60);
      this.lblStatus.TabIndex = 7;
      // lblHint
      this.lblHint.Location = new System.Drawing.Point(10, 318);
      this.lblHint.Name = "lblHint";
      this.lblHint.Size = new System.Drawing.Size(489, 28);
      this.lblHint.TabIndex = 8;
      this.lblHint.Text = "This setup might take a while to complete. In the Meanwhile go grab a coffee or" +
    " check the getting started video at www.setupvendor.example";
      this.lblHint.Click += new System.EventHandler(this.lblHint_Click);
      // wzdJalnoVioStep3
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(513, 355);
      this.Controls.Add(this.lblHint);
      this.Controls.Add(this.txtWarnings);
      this.Controls.Add(this.lblStatus);
      this.Controls.Add(this.prgInstallProgress);
      this.Controls.Add(this.checkBox1);
      this.Controls.Add(this.lblWelcome);
      this.Controls.Add(this.lblHdr1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "wzdJalnoVioStep3";
      this.Text = "wzdALStep3";
      this.Shown += new System.EventHandler(this.wzdJalnoVioStep3_Shown);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

  }
}
