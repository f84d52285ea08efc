/*
 * xUnit tests of Login.ControlLibrary's controls, each built alone or in a plain Form and checked
 * through what it exposes. They cover FormMain's selection and events, WizardControl's stepping,
 * the progress bars' clamping and repainting, chart and header data, drawn pixels and the
 * resolution list. Helpers raise clicks without a mouse, build one standard menu and sample a
 * rendered pixel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Login.ControlLibrary;
using Login.ControlLibrary.Controls;
using Xunit;

namespace Tests
{
    public class ControlLibraryTests
    {
        /// <summary>
        /// A page whose IsFormValid answer the test switches through Valid; the menu test expects
        /// navigation to be refused while it is false.
        /// </summary>
        class Page : AbstractSubForm
        {
            public bool Valid = true;
            public override bool IsFormValid() { return Valid; }
        }

        /// <summary>
        /// OnClick is protected and labels have no PerformClick, so Click is raised through
        /// reflection.
        /// </summary>
        static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Builds Dashboard (Overview, Trends), Account (Users, Profile) and About, which has no
        /// sub items, and shows the host before the test reads the menu.
        /// </summary>
        static FormMain Menu(Form host)
        {
            FormMain menu = new FormMain();
            string[][] items = { new[] { "Dashboard", "Overview", "Trends" }, new[] { "Account", "Users", "Profile" }, new[] { "About" } };
            for (int i = 0; i < items.Length; i++)
            {
                MainMenuItem main = new MainMenuItem { Text = items[i][0], Name = items[i][0] };
                foreach (string sub in items[i].Skip(1))
                    main.SubMenu.Add(new SubMenuItem { Text = sub, Name = sub, ParentIndex = i });
                menu.MenuItems.Add(main);
            }
            host.Controls.Add(menu);
            host.Show();
            Ui.Pump();
            return menu;
        }

        [Fact]
        public void FormMainFollowsTheMenu()
        {
            using (Form host = new Form())
            {
                FormMain menu = Menu(host);
                // Once shown, the first main item is active with no sub item chosen: the path is
                // only Dashboard and the hash is 100.
                Assert.Equal(100, menu.ActiveIndexHash);
                Assert.Equal(new[] { "Dashboard" }, menu.MenuPath);
                Assert.True(menu.MenuItems[0].Active);

                var events = new List<string>();
                // The pre-change handler records the old path length and the changed handler the
                // new path, then loads a page.
                menu.MenuItemPreChanged += s => events.Add("pre " + menu.MenuPath.Count);
                menu.MenuItemChanged += s => { events.Add("changed " + string.Join("/", menu.MenuPath)); menu.LoadForm(new Page()); };

                Click(menu.MenuItems[0].SubMenu[1]);
                // ActiveIndex 0 and ActiveSubIndex 1 give 102. Every hash asserted here fits (main
                // + 1) * 100 + sub + 1, with sub -1 for none: Users gives 201, Overview 101 and
                // Dashboard alone 100.
                Assert.Equal(102, menu.ActiveIndexHash);
                Assert.Equal(0, menu.ActiveIndex);
                Assert.Equal(1, menu.ActiveSubIndex);
                Assert.Equal(new[] { "Dashboard", "Trends" }, menu.MenuPath);
                Assert.Equal(new[] { "pre 1", "changed Dashboard/Trends" }, events);
                Assert.True(menu.MenuItems[0].SubMenu[1].Active);

                // Each load releases the panels of the load before.
                Control holder = menu.LoadedForm.Parent;
                menu.NavigateTo("Users");
                Assert.True(holder.IsDisposed);
                Assert.Equal(201, menu.ActiveIndexHash);
                Assert.Equal(new[] { "Account", "Users" }, menu.MenuPath);
                Assert.False(menu.MenuItems[0].SubMenu[1].Active);
                Assert.False(menu.MenuItems[0].Active);
                Assert.True(menu.MenuItems[1].Active);
                Assert.Contains(menu.LoadedForm, menu.pnlContent.Controls[2].Controls.Cast<Control>());

                // A main item selects its first sub item.
                Click(menu.MenuItems[0]);
                Assert.Equal(101, menu.ActiveIndexHash);

                ((Page)menu.LoadedForm).Valid = false;
                // While the page is invalid, neither About nor Account's Profile is selected, and
                // the hash and path stay on Dashboard > Overview.
                menu.NavigateTo("About");
                menu.NavigateTo("Profile");
                Assert.Equal(101, menu.ActiveIndexHash);
                Assert.Equal(new[] { "Dashboard", "Overview" }, menu.MenuPath);

                // A sub index beyond its item's sub items, two selections back, is skipped.
                ((Page)menu.LoadedForm).Valid = true;
                // 105 names Dashboard's fifth sub item, though Dashboard has two. After 202,
                // Account's second sub item, the path must read Account > Profile.
                menu.ActiveIndexHash = 105;
                menu.ActiveIndexHash = 101;
                menu.ActiveIndexHash = 202;
                Assert.Equal(new[] { "Account", "Profile" }, menu.MenuPath);
            }
        }

        [Fact]
        public void WizardControlStepsThroughItsSteps()
        {
            using (Form host = new Form())
            {
                // Steps are numbered 1 to 3 in the order added, none with a page. Only Two gets a
                // second true, and the wizard opens on it.
                WizardControl wizard = new WizardControl();
                wizard.WizardSteps.Add(new WizardStep("One", "One", null, true));
                wizard.WizardSteps.Add(new WizardStep("Two", "Two", null, true, true));
                wizard.WizardSteps.Add(new WizardStep("Three", "Three", null, false));
                var seen = new List<string>();
                // The handler gets the step being left and the step coming while ActiveStep still
                // holds the old one; 0 stands for no step yet.
                wizard.WizardBeforeStepChanged += (s, current, next) => seen.Add(current + ">" + next + " active " + wizard.ActiveStep);
                host.Controls.Add(wizard);
                host.Show();
                Ui.Pump();
                Assert.Equal(2, wizard.ActiveStep);
                Assert.Equal(System.Drawing.Color.White, wizard.Controls["Label2"].ForeColor);

                // Step 3 has not been reached yet, so clicking its label changes nothing.
                Click(wizard.Controls["Label3"]);
                Assert.Equal(2, wizard.ActiveStep);
                // Next returns whether it moved: 2 to 3 succeeds, and on the last step it fails.
                Assert.True(wizard.Next());
                Assert.False(wizard.Next());
                Assert.Equal(3, wizard.ActiveStep);
                Assert.True(wizard.Previous());
                Assert.True(wizard.Previous());
                Assert.False(wizard.Previous());
                Assert.Equal(1, wizard.ActiveStep);
                // Only real moves raise the event: four of them, none for the failed Next, the
                // failed Previous or the early label click.
                Assert.Equal(new[] { "0>2 active 0", "2>3 active 2", "3>2 active 3", "2>1 active 2" }, seen);

                // Steps left behind become clickable.
                Click(wizard.Controls["Label3"]);
                Assert.Equal(3, wizard.ActiveStep);

                // A new layout releases the labels it replaces.
                Control old = wizard.Controls["Label1"];
                wizard.PerformLayout();
                Assert.True(old.IsDisposed);
                Assert.NotNull(wizard.Controls["Label1"]);
            }
        }

        [Fact]
        public void ProgressBarsClampTheirValue()
        {
            var bar = new CleanProgressBar();
            var round = new CleanRoundProgressBar();
            // Both bars start on 0 to 100, so 150 is stored as 100 and -5 as 0.
            bar.Value = 150;
            round.Value = 150;
            Assert.Equal(100, bar.Value);
            Assert.Equal(100, round.Value);
            bar.Value = -5;
            round.Value = -5;
            Assert.Equal(0, bar.Value);
            Assert.Equal(0, round.Value);

            // A Minimum of 120 over the Maximum of 100 lifts Maximum and Value to 120. A Maximum
            // of 50 under the Minimum of 120 then drops Minimum and Value to 50.
            bar.Minimum = 120;
            round.Minimum = 120;
            Assert.Equal(120, bar.Maximum);
            Assert.Equal(120, round.Maximum);
            Assert.Equal(120, bar.Value);
            Assert.Equal(120, round.Value);
            bar.Maximum = 50;
            round.Maximum = 50;
            Assert.Equal(50, bar.Minimum);
            Assert.Equal(50, bar.Value);
            Assert.Equal(50, round.Value);
        }

        /// <summary>
        /// Records each invalidated rectangle and, since OnPaint is protected, paints onto a
        /// Graphics the test supplies.
        /// </summary>
        class Bar : CleanProgressBar
        {
            public List<System.Drawing.Rectangle> Invalidated = new List<System.Drawing.Rectangle>();
            protected override void OnInvalidated(InvalidateEventArgs e) { Invalidated.Add(e.InvalidRect); base.OnInvalidated(e); }
            public void PaintOn(System.Drawing.Graphics g) { OnPaint(new PaintEventArgs(g, ClientRectangle)); }
        }

        class Round : CleanRoundProgressBar
        {
            public void PaintOn(System.Drawing.Graphics g) { OnPaint(new PaintEventArgs(g, ClientRectangle)); }
        }

        [Fact]
        public void ProgressBarsLeaveThePaintGraphicsUsable()
        {
            var bar = new Bar { Size = new System.Drawing.Size(200, 9) };
            var round = new Round { Size = new System.Drawing.Size(100, 100) };
            using (var bitmap = new System.Drawing.Bitmap(200, 100))
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            {
                // The graphics belong to the caller, who goes on drawing with them.
                bar.PaintOn(g);
                // Using g again after each paint is the check: a Graphics disposed by the bar
                // could not be cleared.
                g.Clear(System.Drawing.Color.White);
                round.PaintOn(g);
                g.Clear(System.Drawing.Color.White);
            }
        }

        [Fact]
        public void ProgressBarRepaintsWhatChanged()
        {
            using (Form host = new Form())
            {
                var bar = new Bar { Size = new System.Drawing.Size(300, 30), ShowPercentage = true, ShowValue = true };
                host.Controls.Add(bar);
                host.Show();
                bar.Value = 80;
                bar.Refresh();

                // Lowering the value repaints the bar from the new end to the old one.
                bar.Invalidated.Clear();
                // Going from 80 to 20 must invalidate a rectangle that starts at the top edge and
                // reaches from x 70 or less to x 200 or more.
                bar.Value = 20;
                Assert.Contains(bar.Invalidated, r => r.Left <= 70 && r.Right >= 200 && r.Top <= 0);
                // The value text under the bar, left of the percentage column, is repainted too.
                var text = Ui.Get<System.Drawing.SizeF>(bar, "sAbsTextSize");
                // The value text starts at the bar's width of 300, less the sTextSize width, a
                // 5-pixel gap and the sAbsTextSize width. Widths of 30 and 20 give 300 - 30 - 5 -
                // 20 = 245.
                int left = 300 - (int)Ui.Get<System.Drawing.SizeF>(bar, "sTextSize").Width - 5 - (int)text.Width;
                Assert.Contains(bar.Invalidated, r => r.Left <= left && r.Right >= left + text.Width && r.Bottom >= 30 && r.Top <= 30 - (int)text.Height);
            }
        }

        [Fact]
        public void ChartAndHeaderTakeTheirData()
        {
            var chart = new DashboardChart();
            // SetValues fills the series and AddValue appends, giving 3, 9, 4, 7 with maximum 9;
            // appending 12 raises MaxValue to 12.
            chart.SetValues(new[] { 3, 9, 4 });
            chart.AddValue(7);
            Assert.Equal(new[] { 3, 9, 4, 7 }, chart.Values);
            Assert.Equal(9, Ui.Get<int>(chart, "MaxValue"));
            chart.AddValue(12);
            Assert.Equal(12, Ui.Get<int>(chart, "MaxValue"));

            var header = new FormHeader();
            header.SetPath(new[] { "Dashboard", "Trends" });
            Assert.Equal(new[] { "Management Console", "Dashboard", "Trends" }, Ui.Get<string[]>(header, "sPath"));
            // The icon is shown once, however often the header is laid out.
            header.Icon = new System.Drawing.Bitmap(40, 40);
            header.PerformLayout();
            header.PerformLayout();
            Assert.Single(header.Controls.OfType<PictureBox>());
        }

        /// <summary>
        /// Renders the whole control into a bitmap of its own size and reads one pixel, so tests
        /// check what is drawn.
        /// </summary>
        static System.Drawing.Color Pixel(Control control, int x, int y)
        {
            using (var bitmap = new System.Drawing.Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, control.Width, control.Height));
                return bitmap.GetPixel(x, y);
            }
        }

        [Fact]
        public void ActionButtonAndLineDrawTheirState()
        {
            var button = new ActionButton { Size = new System.Drawing.Size(110, 110), Text = "Select share" };
            // At x 100, y 5 the button shows grey 102 until Done is set, then lighter grey 204.
            Assert.Equal(System.Drawing.Color.FromArgb(102, 102, 102).ToArgb(), Pixel(button, 100, 5).ToArgb());
            button.Done = true;
            Assert.Equal(System.Drawing.Color.FromArgb(204, 204, 204).ToArgb(), Pixel(button, 100, 5).ToArgb());

            var line = new HorizontalLine { ForeColor = System.Drawing.Color.Red, BackColor = System.Drawing.Color.White };
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), Pixel(line, 100, 2).ToArgb());
            Assert.Equal(System.Drawing.Color.White.ToArgb(), Pixel(line, 100, 0).ToArgb());
        }

        [Fact]
        public void ResolutionSelectListsTheScreenSizes()
        {
            var select = new ResolutionSelect();
            ComboBox box = Ui.Get<ComboBox>(select, "cbResolutions");
            string[] sizes = box.Items.Cast<string>().ToArray();
            Screen screen = Screen.PrimaryScreen;
            // The primary screen's own size and 1024x768 must both be listed.
            Assert.Contains(screen.Bounds.Width + "x" + screen.Bounds.Height, sizes);
            Assert.Contains("1024x768", sizes);
            // Each WxH becomes W * 10000 + H, so 1024x768 gives 10240768. While heights stay below
            // 10000, sorting these keys orders sizes by width, then height, and the list must
            // already be in that order.
            var keys = sizes.Select(s => s.Split('x').Select(int.Parse).ToArray()).Select(p => p[0] * 10000 + p[1]).ToArray();
            Assert.Equal(keys.OrderBy(k => k), keys);

            int changes = 0;
            select.TextChanged += (s, e) => changes++;
            // An unlisted size is added as one item and raises one TextChanged; a listed one later
            // adds nothing but still raises it.
            select.Text = "1234x567";
            Assert.Equal("1234x567", select.Text);
            Assert.Equal(sizes.Length + 1, box.Items.Count);
            Assert.Equal(1, changes);
            select.Text = "1024x768";
            Assert.Equal(sizes.Length + 1, box.Items.Count);
            Assert.Equal(2, changes);
        }
    }
}
