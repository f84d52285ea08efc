/*
 * Wizard page that collects the optional install choices (four install checkboxes, an RDP-group
 * checkbox and a group name) and offers checks on a share path. When shown, it finds the hosting
 * wizard two controls up, stores it in parentForm and reports the step done. The share checks log
 * through that reference, so they can only run after Shown. isShareWritable proves a directory
 * writable by creating and deleting a scratch file, verifyVSIshare checks the path form, and
 * IsExistingJALDANIXShare looks for known subfolders. Failures appear through the two designer
 * labels that start hidden.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Drawing;


namespace JALDANIXTargetSetup.Forms.Wizards.VSItargetSetup
{
    public partial class wzdJalnoVioStep2 : Login.ControlLibrary.Controls.WizardForm
    {
        /// <summary>
        /// Null until the Shown handler runs; isShareWritable and IsExistingJALDANIXShare
        /// dereference it, so calling either earlier throws a NullReferenceException.
        /// </summary>
        public frmWizard parentForm;
        /// <summary>
        /// Initial text for txtGroup; the install step passes the group text to its script only
        /// while chkRDPGROUP is checked.
        /// </summary>
        public const string DEFAULT_GROUP = "MideZa";

        public wzdJalnoVioStep2()
        {
            InitializeComponent();

            txtGroup.Text = DEFAULT_GROUP;
            
        }

        /// <summary>
        /// Parent.Parent is cast to frmWizard, so this page must be hosted exactly one control
        /// below the wizard; any other nesting makes the cast throw when the page is shown.
        /// </summary>
        private void wzdJalnoVioStep2_Shown(object sender, EventArgs e)
        {
            //Set a reference to the current parent form
            parentForm = (frmWizard)this.Parent.Parent;

            // The step is reported done at once, with no input validated first, because every
            // checkbox already has a default.
            parentForm.StepDone();
        }

        /// <summary>
        /// Returns true only when item is an existing directory in which a file can be both created
        /// and deleted. For example, "\\srv\share" gives the scratch path
        /// "\\srv\share\&lt;guid&gt;", and a trailing separator is not doubled. A file path or a
        /// missing path hides the labels, then sets a specific error and returns false.
        /// </summary>
        public bool isShareWritable(string item)
        {
            frmWizard fP = parentForm;
            //Write a file to this folder and exception handling on failure. Then delete the file again.
            fP.LogText(String.Format("Checking if location {0} is a valid JALDANIX share.", item));

            //Check if it's a directory?
            fP.LogText(String.Format("Checking if location {0} is a directory.", item));
            if (Directory.Exists(item))
            {
                fP.LogText(String.Format("Location {0} is a directory.",item));

                bool fileWritten = false;
                // Declared outside the try so the catch block can report which path it failed to
                // write.
                string tmpFilePath = "";

                //Check if we can write to it
                fP.LogText(String.Format("Generating an unique filename to check if location {0} is writeable.", item));
                //Create a random filename with guid;
                string filename = Guid.NewGuid().ToString();
                fP.LogText(String.Format("Generated filename {0}.", filename));
                try
                {
                    //Create 100 bytes of data
                    fP.LogText(String.Format("Generating a 100 byte file.", item));
                    var bytes = new byte[100];
                    
                    if (item.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        tmpFilePath = item + filename;
                    }
                    else
                    {
                        tmpFilePath = item + '\\' + filename;
                    }

                    fP.LogText(String.Format("Writing 100 bytes to {0}.", tmpFilePath));
                    // Any IO or permission error here lands in the catch, which shows the
                    // exception message and returns false before any delete is tried.
                    File.WriteAllBytes(tmpFilePath, bytes);
                    bytes = null;
                    GC.Collect();
                    fileWritten = true;
                    fP.LogText(String.Format("Successfully written 100 bytes to {0}.", tmpFilePath));
                }
                catch (Exception e)
                {
                    // We could not write to this file, so abort
                    fP.LogError(String.Format("Cannot write to {0}. Error: {1}.",tmpFilePath,e.Message));
                    setError("Cannot create a file in the VSIshare", e.Message);
                    return false;
                }

                // The delete rebuilds the same path as tmpFilePath from item and filename, so on
                // success no scratch file is left in the share.
                if (fileWritten)
                {
                    try
                    {
                        fP.LogText(String.Format("Trying to delete file {0}.",filename));
                        if (item.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            File.Delete(item + filename);
                        }
                        else
                        {
                            File.Delete(item + '\\' + filename);
                        }
                        fP.LogText(String.Format("Successfully deleted file {0}.", filename));
                    }
                    catch (Exception e)
                    {
                        fP.LogError(String.Format("Cannot delete file {0}. Error: {1}.", filename,e.Message));
                        // A share that accepts writes but refuses deletes is still rejected.
                        setError("Cannot remove a file from the VSIshare", e.Message);
                        return false;
                    }
                }

                fP.LogText(String.Format("JALDANIX Share {0} is a valid JALDANIX Share.", item));
                return true;
            }
            else
            {
                // Hides any earlier message before the file-or-missing branch below sets a new
                // one.
                unset();

                //Check if it's a file and display a nice warning
                if (File.Exists(item))
                {
                    fP.LogWarning(String.Format("{0} is a file not a directory. Please specify a directory.",item));
                    setError("Please specify a folder", "You seem to have specified a file. Please specify the VSIshare location.");
                }
                else //Just tell them that the directory does not exist
                {
                    fP.LogWarning(String.Format("Directory {0} does not exist.", item));
                    setError("The specified folder does not exist", "The folder you specified does not exist. Please specify a valid folder.");
                }
            }

            return false;
        }

        /// <summary>
        /// Accepts only UNC paths, meaning text starting with two backslashes. The "\\localhost"
        /// prefix, in any letter case, is rejected so the share is named by a path other machines
        /// can reach. An empty or null value fails first.
        /// </summary>
        bool verifyVSIshare(string ValueToCheck)
        {
            bool jaldanixShareCorrect = false;

            if (!String.IsNullOrEmpty(ValueToCheck))
            {
                if (ValueToCheck.StartsWith("\\\\"))
                {
                    if (ValueToCheck.StartsWith("\\\\localhost", StringComparison.OrdinalIgnoreCase))
                    {
                        // VSIshare reference by localhost	
                        setError("VSIshare reference by localhost", "Please reference VSIshare by its actual network path, not localhost");
                        jaldanixShareCorrect = false;
                    }
                    else
                    {
                        jaldanixShareCorrect = true;
                    }
                }
                else
                {
                    setError("VSIshare needs to be a network path", "");
                    jaldanixShareCorrect = false;
                }
            }
            else
            {
                setError("JALDANIXShare field cannot be empty", "");
                jaldanixShareCorrect = false;
            }

            return jaldanixShareCorrect;
        }

        /// <summary>
        /// Shows both labels in red with the given texts; an empty message leaves the second label
        /// visible but blank.
        /// </summary>
        void setError(string description, string message)
        {
            lblErrDescription.ForeColor = Color.Red;
            lblErrDescription.Text = description;
            lblErrDescription.Visible = true;

            lblErrMessage.ForeColor = Color.Red;
            lblErrMessage.Text = message;
            lblErrMessage.Visible = true;
        }

        void setWarning(string description, string message)
        {
            lblErrDescription.ForeColor = Color.Orange;
            lblErrDescription.Text = description;
            lblErrDescription.Visible = true;

            lblErrMessage.ForeColor = Color.Orange;
            lblErrMessage.Text = message;
            lblErrMessage.Visible = true;
        }

        /// <summary>
        /// Hides both labels without clearing their text, so the next setError call overwrites it.
        /// </summary>
        void unset()
        {
            lblErrDescription.Visible = false;
            lblErrMessage.Visible = false;
        }
       

        /// <summary>
        /// Returns true as soon as one of the three marker folders exists under item. A null item
        /// throws inside the try and is reported as no share, as is any other exception during the
        /// checks.
        /// </summary>
        public bool IsExistingJALDANIXShare(string item)
        {
            frmWizard fP = parentForm;
            fP.LogText(String.Format("Checking if {0} is an existing JALDANIX Share.",item));

            List<string> items = new List<string>();
            items.Add("_JALDANIX_Configuration");
            items.Add("_JALDANIX_Profiles");
            items.Add("_JALDANIX_LogFiles");

            string cItem = "";
            try
            {
                // Appends a backslash only when it is missing, so "\\srv\share" and "\\srv\share\"
                // both probe "\\srv\share\_JALDANIX_Profiles".
                if (!item.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    cItem = item + '\\';
                }
                else
                {
                    cItem = item;
                }

                foreach (string foldercheck in items)
                {
                    if (Directory.Exists(cItem + foldercheck))
                    {
                        fP.LogWarning(String.Format("Folder {0} found in. Assuming it is an existing share",foldercheck));
                        return true;
                    }
                }
            }
            catch
            {
                fP.LogText(String.Format("No existing JALDANIX Share found at {0}.", cItem));
                return false;
            }

            fP.LogText(String.Format("No existing JALDANIX Share found at {0}.", cItem));
            return false;
        }

        private void btnPrepBrowse_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The group name box is editable only while the RDP-group option is on; both start enabled
        /// because the designer checks the box.
        /// </summary>
        private void chkRDPGROUP_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRDPGROUP.Checked)
            {
                txtGroup.Enabled = true;
            }
            else
            {
                txtGroup.Enabled = false;
            }
            
        }
    }
}
