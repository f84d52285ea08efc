/*
 * Builds a demo window from Login.ControlLibrary controls: a header above a side menu of three
 * main items with their sub items. Control starts at the Shown event, which navigates to Overview.
 * It then passes through MenuItemChanged, which copies MenuPath into the header and hands a new
 * Page, titled with that path, to LoadForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Login.ControlLibrary;
using Login.ControlLibrary.Controls;

namespace ControlLibraryExample
{
    /// <summary>
    /// Shows Login.ControlLibrary on one window: the header and side menu, and a page loaded into
    /// the menu's content panel each time the menu changes.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            Form window = new Form { Text = "Login.ControlLibrary", ClientSize = new Size(900, 560), BackColor = Color.White };
            FormHeader header = new FormHeader { Header = "Console" };
            header.SetLicenseString("Licence expires in 30 days");
            FormMain menu = new FormMain();
            // Each row is a main item followed by its sub items, and the row index becomes the sub
            // items' ParentIndex, so Display, in row 2, belongs to Settings.
            string[][] items = { new[] { "Dashboard", "Overview", "Trends" }, new[] { "Account", "Users", "Profile" }, new[] { "Settings", "Display" } };
            for (int i = 0; i < items.Length; i++)
            {
                MainMenuItem main = new MainMenuItem { Text = items[i][0], Name = items[i][0] };
                for (int j = 1; j < items[i].Length; j++)
                    main.SubMenu.Add(new SubMenuItem { Text = items[i][j], Name = items[i][j], ParentIndex = i });
                menu.MenuItems.Add(main);
            }
            // The menu places its items at its first layout, so it is sized once they are in.
            menu.SetBounds(0, 60, 900, 500);
            // MenuPath holds the main item, then the chosen sub item, so choosing Trends gives the
            // header Dashboard, Trends and the page title Dashboard > Trends.
            menu.MenuItemChanged += sender =>
            {
                header.SetPath(menu.MenuPath.ToArray());
                menu.LoadForm(new Page(string.Join(" > ", menu.MenuPath)));
            };
            window.Controls.Add(header);
            window.Controls.Add(menu);
            // Overview is Dashboard's first sub item, so the first page loaded is titled Dashboard
            // > Overview.
            window.Shown += (s, e) => menu.NavigateTo("Overview");
            Application.Run(window);
        }
    }

    /// <summary>
    /// The page for one menu entry: its path, then one of each control.
    /// </summary>
    class Page : AbstractSubForm
    {
        public Page(string path)
        {
            BackColor = Color.White;
            Controls.Add(new Label { Text = path, Location = new Point(10, 10), AutoSize = true, Font = new Font("Segoe UI", 11F) });
            DashboardChart chart = new DashboardChart { Location = new Point(10, 40), Size = new Size(380, 90) };
            // AddValue appends to these 18 values, so the last point is the title's length:
            // Dashboard > Overview gives 20.
            chart.SetValues(new[] { 3, 5, 4, 8, 12, 9, 14, 11, 16, 13, 18, 15, 21, 17, 19, 24, 22, 26 });
            chart.AddValue(path.Length);
            Controls.Add(chart);
            // 65 on the bar's default 0 to 100 range, drawn with both the value and the
            // percentage.
            Controls.Add(new CleanProgressBar { Location = new Point(10, 150), Size = new Size(380, 24), Value = 65, ShowPercentage = true, ShowValue = true });
            Controls.Add(new CleanRoundProgressBar { Location = new Point(400, 40), Size = new Size(140, 140), Value = 40, ShowPercentage = true });
            Controls.Add(new ActionButton { Location = new Point(10, 190), Size = new Size(110, 110), ButtonNumber = 1, Text = "Select share", Done = true });
            Controls.Add(new ActionButton { Location = new Point(130, 190), Size = new Size(110, 110), ButtonNumber = 2, Text = "Install" });
            Controls.Add(new HorizontalLine { Location = new Point(10, 315), Width = 530 });
            Controls.Add(new Label { Text = "Resolution", Location = new Point(10, 333), AutoSize = true });
            Controls.Add(new ResolutionSelect { Location = new Point(90, 330) });
        }
    }
}
