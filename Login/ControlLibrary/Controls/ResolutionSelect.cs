/*
 * Lists the display resolutions of the current screen in a drop-down box that is filled once in
 * the constructor. LoadResolutions asks the Windows display API for each mode of the default
 * display through DEVMODE and keeps each width-by-height text once. If too few sizes are found, it
 * adds common ones, then adds all entries to the combo box in ascending order. Text reads and sets
 * the selected entry, and the combo box's selection changes are raised as this control's
 * TextChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    public class ResolutionSelect : UserControl
    {
        private Dictionary<int, string> _resolutionItems;

        private const int ENUM_CURRENT_SETTINGS = -1;
        private const int ENUM_REGISTRY_SETTINGS = -2;

        /// <summary>
        /// Mirrors the Win32 DEVMODE layout that EnumDisplaySettings fills in. The field order and
        /// the 32-character string buffers decide where the native call writes each value, so the
        /// fields must keep this order.
        /// </summary>
        public struct DEVMODE
        {
            private const int CCHDEVICENAME = 32;
            private const int CCHFORMNAME = 32;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public int dmPositionX;
            public int dmPositionY;
            public ScreenOrientation dmDisplayOrientation;
            public int dmDisplayFixedOutput;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
        }

        [DllImport("user32.dll")]
        public static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbResolutions;

        public ResolutionSelect()
        {
            InitializeComponent();
            LoadResolutions();
            // Subscribed after the list is filled, so only later selection changes are forwarded.
            cbResolutions.SelectedIndexChanged += new EventHandler(cbResolutions_SelectedIndexChanged);
        }

        /// <summary>
        /// Hides the inherited Text. Setting a value that is not in the list appends it at the end,
        /// outside the sorted order, and then selects it, which raises TextChanged through the
        /// combo box.
        /// </summary>
        public string Text
        {
            get { return cbResolutions.Text; }
            set
            {
                if (!cbResolutions.Items.Contains(value))
                {
                    cbResolutions.Items.Add(value);
                }
                cbResolutions.SelectedIndex = cbResolutions.Items.IndexOf(value);
            }
        }

        private void LoadResolutions()
        {
            _resolutionItems = new Dictionary<int, string>();
            // Keys are width*10000 + height, so sorting by key sorts by width first and then by
            // height: 1024x768 gives 10240768 and 1280x720 gives 12800720. 1024x768 is always
            // present, even if the display does not report it.
            _resolutionItems.Add(1024 * 10000 + 768, "1024x768");
            DEVMODE vDevMode = new DEVMODE();
            // The API reads the structure's size from dmSize and fails while it is zero.
            vDevMode.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
            int i = 0;
            // A null device name asks about the current display; mode numbers count up from 0
            // until the call returns false.
            while (EnumDisplaySettings(null, i, ref vDevMode))
            {
                var res = string.Format("{0}x{1}", vDevMode.dmPelsWidth, vDevMode.dmPelsHeight);
                // The API reports the same size once per colour depth and refresh rate; comparing
                // the text keeps each size only once.
                if (!_resolutionItems.ContainsValue(res) && res.Trim() != "")
                    _resolutionItems.Add((vDevMode.dmPelsWidth * 10000 + vDevMode.dmPelsHeight), res);
                i++;
            }

            // The count includes the seeded 1024x768, so the fallback runs whenever there are at
            // most four entries.
            if (_resolutionItems.Count < 5)
            {
                LoadDefaultResolutions();
            }

            // Ordered by key, so the list runs from the narrowest width upward, with ties ordered
            // by height.
            var _orderedItems = _resolutionItems
                                    .OrderBy(key => key.Key)
                                    .ToDictionary(
                                        keyItem => keyItem.Key,
                                        valueItem => valueItem.Value
                                    );

            foreach (var item in _orderedItems)
            {
                cbResolutions.Items.Add(item.Value);
            }
        }

        /// <summary>
        /// Adds four common sizes, each only if its text is absent. For example, if only 1024x768
        /// and 1920x1080 were found, the list grows from 2 to 6 entries.
        /// </summary>
        private void LoadDefaultResolutions()
        {
            if (!_resolutionItems.ContainsValue("640x480"))
            {
                _resolutionItems.Add(640 * 10000 + 480, "640x480");
            }
            if (!_resolutionItems.ContainsValue("800x600"))
            {
                _resolutionItems.Add(800 * 10000 + 600, "800x600");

            }
            if (!_resolutionItems.ContainsValue("1280x1024"))
            {
                _resolutionItems.Add(1280 * 10000 + 1024, "1280x1024");

            }
            if (!_resolutionItems.ContainsValue("1600x1200"))
            {
                _resolutionItems.Add(1600 * 10000 + 1200, "1600x1200");
            }
        }

        /// <summary>
        /// Hides the inherited TextChanged event; the sender passed on is the combo box, not this
        /// control.
        /// </summary>
        public event EventHandler TextChanged;

        private void cbResolutions_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextChanged?.Invoke(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbResolutions = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbResolutions
            // 
            this.cbResolutions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResolutions.FormattingEnabled = true;
            this.cbResolutions.Location = new System.Drawing.Point(0, 0);
            this.cbResolutions.Name = "cbResolutions";
            this.cbResolutions.Size = new System.Drawing.Size(138, 21);
            this.cbResolutions.TabIndex = 0;
            // 
            // ResolutionSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbResolutions);
            this.Name = "ResolutionSelect";
            this.Size = new System.Drawing.Size(140, 22);
            this.ResumeLayout(false);

        }
    }
}
