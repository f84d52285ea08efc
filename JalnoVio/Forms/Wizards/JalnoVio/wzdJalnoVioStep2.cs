/*
 * Offers this machine's disk shares as UNC paths and checks the chosen one before the wizard may
 * continue. The constructor fills the drop-down from WMI, and every selection change runs
 * _validateShare. That method does nothing until Shown has linked parentForm to the hosting
 * wizard. The check writes and deletes a probe file and rejects paths with spaces. It then either
 * warns about an existing installation or checks free disk space, and calls StepDone or
 * StepNotDone on the wizard. setError, setWarning and unset all drive the same two message labels.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JalnoVio.Forms.Wizards;
using System.Management;
using System.Collections.Generic;

namespace JalnoVio.Forms.Wizards.JalnoVio
{
    public partial class wzdJalnoVioStep2 : Login.ControlLibrary.Controls.WizardForm
    {
        /// <summary>
        /// Null until Shown; isShareWritable and _validateShare treat null as not yet attached and
        /// skip their checks.
        /// </summary>
        public frmWizard parentForm;

        public wzdJalnoVioStep2()
        {
            InitializeComponent();

            List<Share> shares = GetLocalShares();

            txtJALDANIXShare.DisplayMember = "SharedPath";
            // DisplayMember is set before DataSource so each entry shows its SharedPath. Binding
            // selects the first share, which can raise SelectedValueChanged while parentForm is
            // still null.
            txtJALDANIXShare.DataSource = shares;
        }

        private List<Share> GetLocalShares()
        {
            // Maak een ManagementObjectSearcher voor Win32_Share class
            List<Share> shares = new List<Share>();

            try
            {
                // The local machine's default WMI namespace.
                ManagementScope theScope = new ManagementScope("\\\\.\\root\\cimv2");
                theScope.Connect();
                ObjectQuery theQuery = new ObjectQuery("SELECT * FROM Win32_Share");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(theScope, theQuery);

                //Win32_Share is a WMI class     
                ManagementObjectCollection theCollectionOfResults = searcher.Get();


                // Doorloop elke query succes
                foreach (ManagementObject result in theCollectionOfResults)
                {

                    // Kijk of dit het type Diskdrive is
                    if ((uint)result["Type"] == 0)
                    {
                        Share newShare = new Share();
                        // A share named Data on machine SRV1 becomes \\SRV1\Data; Path holds its
                        // local folder, such as D:\Data.
                        newShare.SharedPath = @"\\" + Environment.MachineName + "\\" + (string)result["Name"];
                        newShare.Path = (string)result["Path"];

                        shares.Add(newShare);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On any WMI error the stack trace is shown, and the shares collected so far,
                // possibly none, are still returned.
                MessageBox.Show(ex.StackTrace, ex.Message);
            }

            return shares;
        }

        private void wzdJalnoVioStep2_Shown(object sender, EventArgs e)
        {
            parentForm = (frmWizard)this.Parent.Parent;
            // Starts as true to match the check box, which the designer sets Checked; later
            // toggles go through checkBox1_CheckedChanged.
            parentForm.AddShortcuts = true;
            if (txtJALDANIXShare.SelectedItem != null)
            {
                Share item = txtJALDANIXShare.SelectedItem as Share;
                // The first item was bound before parentForm existed, so it is checked here.
                // _validateShare then runs the writability test once more and records the share.
                if(txtJALDANIXShare.SelectedItem.ToString() != "" && isShareWritable(item.SharedPath))
                {               
                    _validateShare();
                }
        }
        }

        public bool isShareWritable(string item)
        {
            // Returns true silently so _validateShare reaches its own null check and stops.
            if (parentForm == null)
                return true;

            parentForm.LogText(string.Format("Checking if location {0} is a valid JALDANIX share.", item));

            // Eerste ken we een variabele toe om te kijken of het item een directory is en bestaat
            parentForm.LogText(string.Format("Checking if location {0} is a directory.", item));
            // Directory.Exists returns false both for missing paths and for paths the process
            // cannot reach, and both land in the else branch.
            bool isDir = Directory.Exists(item);
            
            if (isDir == true)
            {
                parentForm.LogText(string.Format("Location {0} is a directory.", item));
                // Eerst kijk of we schrijf en leesrechten hebben in deze map
                string unqFilename = "";
                bool fileCreated = false;

                parentForm.LogText(string.Format("Generating an unique filename to check if location {0} is writeable.", item));
                // Maak een unieke filename die we wegschrijven
                string unqGUIDString = Guid.NewGuid().ToString();

                parentForm.LogText(string.Format("Generated filename {0}.", unqGUIDString));

                // Set byte array
                byte[] bytes = null;

                try
                {
                    parentForm.LogText(string.Format("Generating a 100 byte file."));
                    // A zeroed buffer; only whether the file can be created matters.
                    bytes = new byte[100];

                    // 100 bytes. Niets om je druk om te maken toch?
                    if (!item.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        // Adds a separator when needed: \\SRV1\Data becomes \\SRV1\Data\ followed
                        // by the GUID.
                        unqFilename = item + @"\" + unqGUIDString;
                    }
                    else
                    {
                        unqFilename = item + unqGUIDString;
                    }

                    parentForm.LogText(string.Format(@"Writing 100 bytes to {0}.", unqFilename));
                    File.WriteAllBytes(unqFilename, bytes);
                    bytes = null;
                    GC.Collect();
                    fileCreated = true;
                    parentForm.LogText(string.Format(@"Successfully written 100 bytes to {0}.", unqFilename));

                }
                catch (Exception ex)
                {
                    // Any failure to write, such as access denied or an unreachable path, is
                    // logged, shown in the labels, and makes the share invalid.
                    parentForm.LogError(string.Format("Cannot write to {0}. Error: {1}.", unqFilename, ex.Message));
                    setError("Cannot create a file in the VSIshare", ex.Message);
                    return false;
                }

                if (fileCreated == true)
                {
                    try
                    {
                        parentForm.LogText(string.Format("Trying to delete file {0}.", unqGUIDString));
                        //Dan maar delete
                        if (!item.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            // Deletes the same path built above; a share where the probe file
                            // cannot be removed is rejected the same way.
                            File.Delete(item + @"\" + unqGUIDString);
                        }
                        else
                        {
                            File.Delete(item + unqGUIDString);
                        }

                        parentForm.LogText(string.Format("Successfully deleted file {0}.", unqGUIDString));
                    }
                    catch (Exception ex)
                    {
                        parentForm.LogError(string.Format("Cannot delete file {0}. Error: {1}.", unqGUIDString, ex.Message));
                        setError("Cannot remove a file from the VSIshare", ex.Message);
                        return false;
                    }
                }


                parentForm.LogText(string.Format("JALDANIX Share {0} is a valid JALDANIX Share.", item));

                // This test runs after the probe. A writable path such as \\SRV1\My Share still
                // has its probe file written and removed before it is rejected.
                if(item.Contains(" "))
                {
                    string message = string.Format(@"Please use a UNC path that does not contain spaces: {0} is invalid.", item);
                    parentForm.LogError(message);
                    setError("Cannot select current directory", message);
                    return false;
                }

                return true;
            }
            else
            {
                // Clears any earlier message before one of the two errors below is set.
                unset();
                // Check of we aan een file aankijken?
                if (File.Exists(item))
                {
                    parentForm.LogWarning(string.Format("{0} is a file not a directory. Please specify a directory.", item));
                    setError("Please specify a folder", "You seem to have specified a file. Please specify a folder where to install the VSIshare to.");
                }
                else
                {
                    parentForm.LogWarning(string.Format("Directory {0} does not exist.", item));
                    setError("The specified folder does not exist", "The folder you specified does not exist. Please specify a valid folder.");
                }
                return false;
            }
        }
        private void txtJALDANIXShare_Leave(object sender, EventArgs e)
        {
        }

        private void _validateShare()
        {
             
             Share item = txtJALDANIXShare.SelectedItem as Share;
            // The reason has already been shown by isShareWritable; only the step state changes
            // here.
            if (!isShareWritable(item.SharedPath))
            {
                parentForm.StepNotDone();
            }
            else
            {
                unset();
                if (parentForm == null)
                    return;
                String validShare = item.SharedPath;
                // Both wizard properties get the same UNC path.
                parentForm.JALDANIXShare = validShare;
                parentForm.LocalJALDANIXShare = validShare;
                
                parentForm.LogText(string.Format("Setting LocalJALDANIXShare to {0}", validShare));
                // Marked done before the space check. EnoughDiskSpace can still revert this with
                // StepNotDone, while an existing share keeps it done.
                parentForm.StepDone();

                // An existing installation skips the disk check and only gets an orange warning.
                if (IsExistingJALDANIXShare(validShare))
                {
                    setWarning("Existing VSIshare", "The VSIshare specified contains a Login JALDANIX configuration and will not be overwritten. " + System.Environment.NewLine +
                    "Please note that the language file will be updated.");
                }
                else
                {
                    // item.Path is the local folder from WMI, so its drive root can be matched
                    // against DriveInfo.
                    EnoughDiskSpace(item.Path);
                }
            }
               
        }

        private void EnoughDiskSpace(string sharePath)
        {

            // Bereken wat de minimale size van een share is
            long needed = 2;

            long free = 0;
            string drive = Path.GetPathRoot(sharePath);

            // Vraag default temp directory van de gebruikte user!
            string userTempDir = Environment.ExpandEnvironmentVariables(@"%temp%\JALDANIXInstal\");
            // GetPathRoot gives roots such as C:\ for both paths. If the temp directory is on the
            // share's drive, the need doubles to 4 GB.
            string tempDir = Path.GetPathRoot(userTempDir);
                        
            if (tempDir == drive)
                needed = 4;
            

            foreach (DriveInfo dInfo in DriveInfo.GetDrives())
            {
                if (dInfo.IsReady == true)
                {                   
                    // Free space is read from the share's drive; if no ready drive matches,
                    // free stays 0 and the check fails.
                    if (dInfo.Name == drive)
                    {
                        // Vraag hoeveel GB ruimte er vrij is. We rekenen met GB
                        free = dInfo.AvailableFreeSpace / 1073741824;
                    }
                }
            }

            if (free < needed)
            {
                // Only the need is shown, not the free space found.
                setError("Not Enough Space", string.Format("Disk space needed to install JALDANIX Share in this location is {0} GB",needed) + System.Environment.NewLine);
                parentForm.StepNotDone();
            }
            else
            {
                parentForm.StepDone();
            }
        }

        private bool HasEnoughDiskSpaceInSharedFolder(string sharePath)
        {
            return true;
        }
        /// <summary>
        /// setError and setWarning write the same two labels and differ only in colour, so the last
        /// call wins.
        /// </summary>
        private void setError(string description, string message)
        {
            lblErrDescription.ForeColor = System.Drawing.Color.Red;
            lblErrDescription.Text = description;
            lblErrDescription.Visible = true;

            lblErrMessage.ForeColor = System.Drawing.Color.Red;
            lblErrMessage.Text = message;
            lblErrMessage.Visible = true;
        }

        private void setWarning(string description, string message)
        {
            lblErrDescription.ForeColor = System.Drawing.Color.Orange;
            lblErrDescription.Text = description;
            lblErrDescription.Visible = true;

            lblErrMessage.ForeColor = System.Drawing.Color.Orange;
            lblErrMessage.Text = message;
            lblErrMessage.Visible = true;
        }
        /// <summary>
        /// Hides both labels without clearing their text.
        /// </summary>
        private void unset()
        {
            lblErrDescription.Visible = false;
            lblErrMessage.Visible = false;
        }

        public bool IsExistingJALDANIXShare(string item)
        {

            // Requires parentForm to be set; the logging below throws a NullReferenceException
            // otherwise.
            // Eerst kijken we of dit een bestaande VSIshare is...
            parentForm.LogText(string.Format("Checking if {0} is an existing JALDANIX Share.", item));

            List<string> list = new List<string>();
            // Any one of these three folders is enough to treat the location as an existing
            // installation.
            list.Add("_JALDANIX_Configuration");
            list.Add("_JALDANIX_Profiles");
            list.Add("_JALDANIX_LogFiles");

            string testPath = "";

            // Return true / false of een directory bestaat. Als bij 1 het geval is dan wordt gecanceled.
            try
            {
                if (!item.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    // \\SRV1\Data becomes \\SRV1\Data\ before each folder name is appended.
                    testPath = item + @"\";
                }
                else
                {
                    testPath = item;
                }

                foreach (string s in list)
                {
                    if (Directory.Exists(testPath + s))
                    {
                        parentForm.LogWarning(string.Format("Folder {0} found in. Assuming it is an existing share", s));
                        return true;
                    }
                }

            }
            catch
            {
                // Any exception counts as no existing share, which sends _validateShare on to the
                // disk check.
                parentForm.LogText(string.Format("No existing JALDANIX Share found at {0}.", testPath));
                return false;
            }

            parentForm.LogText(string.Format("No existing JALDANIX Share found at {0}.", testPath));
            return false;
        }

        private void txtJALDANIXShare_SelectedValueChanged(object sender, EventArgs e)
        {
            _validateShare();
        }

        private void btnPrepBrowse_Click(object sender, EventArgs e)
        {

        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Written straight to the wizard, so parentForm must already be set when the box is
            // toggled.
            parentForm.AddShortcuts = checkBox1.Checked;
        }
    }
}
