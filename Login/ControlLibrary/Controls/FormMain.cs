/*
 * Hosts a left-hand navigation menu of main items and their sub items, plus a content panel on the
 * right that holds one embedded sub form at a time. The first layout stacks all items and selects
 * the first one. Clicks then go through the ActiveIndexHash setter, which encodes the selection as
 * (main+1)*100 + (sub+1), flips the Active flags, resizes the panel, rebuilds MenuPath and clears
 * the content. The setter raises MenuItemPreChanged before the switch and MenuItemChanged after
 * it. LoadForm closes any earlier form and embeds the new one, and closing the parent Form also
 * closes the loaded form.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;

namespace Login.ControlLibrary.Controls
{
    public class FormMain : UserControl
    {
        public delegate void MenuItemChangedHandler(object sender);
        /// <summary>
        /// Backing delegate fields for the events below. Each is null while it has no handler,
        /// which is why it is tested before each call.
        /// </summary>
        private MenuItemChangedHandler MenuItemChangedEvent;

        public delegate void MenuItemPreChangedHandler(object sender);
        private MenuItemPreChangedHandler MenuItemPreChangedEvent;

        public delegate void MenuSubItemPreChangedHandler(object sender);
        private MenuSubItemPreChangedHandler MenuSubItemPreChangedEvent;

        public Panel pnlContent;

        private IContainer components = null;

	    /// <summary>
	    /// Content panel size captured at the first layout. LoadForm uses it as the minimum size
	    /// for the embedded form and its scroll strips.
	    /// </summary>
	    Size _MinimumSize = new Size();

        public FormMain()
        {
            InitializeComponent();
            // The menu list is still empty here, so this call places nothing.
            DrawSubmenu();
        }

        /// <summary>
        /// Occurs when the active MainMenuItem is changed
        /// </summary>
        public event MenuItemChangedHandler MenuItemChanged
        {
            // Lock-free subscribe: it builds the combined delegate and swaps it in only if the
            // field still holds the value read. If another thread changed the field in between,
            // the loop retries with the newer value.
            add
            {
                MenuItemChangedHandler Event = MenuItemChangedEvent;
                MenuItemChangedHandler Compare;
                do
                {
                    Compare = Event;
                    MenuItemChangedHandler NewEvent = (MenuItemChangedHandler)System.Delegate.Combine(Compare, value);
                    Event = Interlocked.CompareExchange(ref MenuItemChangedEvent, NewEvent, Compare);
                } while (Event != Compare);
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove. Removing a handler that was never
                // added leaves the list unchanged.
                MenuItemChangedHandler Event = MenuItemChangedEvent;
                MenuItemChangedHandler Compare;
                do
                {
                    Compare = Event;
                    MenuItemChangedHandler NewEvent = (MenuItemChangedHandler)System.Delegate.Remove(Compare, value);
                    Event = Interlocked.CompareExchange(ref MenuItemChangedEvent, NewEvent, Compare);
                } while (Event != Compare);
            }
        }

        /// <summary>
        /// Occurs when the active MainMenuItem is changed before WinForm is terminated
        /// </summary>
        public event MenuItemPreChangedHandler MenuItemPreChanged
        {
            add
            {
                // Same compare-and-swap subscription as MenuItemChanged, applied to the pre-change
                // field.
                MenuItemPreChangedHandler Event = MenuItemPreChangedEvent;
                MenuItemPreChangedHandler Compare;
                do
                {
                    Compare = Event;
                    MenuItemPreChangedHandler NewEvent = (MenuItemPreChangedHandler)System.Delegate.Combine(Compare, value);
                    Event = Interlocked.CompareExchange(ref MenuItemPreChangedEvent, NewEvent, Compare);
                } while (Event != Compare);
            }
            remove
            {
                MenuItemPreChangedHandler Event = MenuItemPreChangedEvent;
                MenuItemPreChangedHandler Compare;
                do
                {
                    Compare = Event;
                    MenuItemPreChangedHandler NewEvent = (MenuItemPreChangedHandler)System.Delegate.Remove(Compare, value);
                    Event = Interlocked.CompareExchange(ref MenuItemPreChangedEvent, NewEvent, Compare);
                } while (Event != Compare);
            }
        }

        /// <summary>
        /// Occurs when the active SubMenuItem is changed before WinForm is terminated
        /// </summary>
        public event MenuSubItemPreChangedHandler MenuSubItemPreChanged
        {
            add
            {
                // Same compare-and-swap subscription, applied to the sub item pre-change field,
                // which no code in this control raises.
                MenuSubItemPreChangedHandler Event = MenuSubItemPreChangedEvent;
                MenuSubItemPreChangedHandler Compare;
                do
                {
                    Compare = Event;
                    MenuSubItemPreChangedHandler NewEvent = (MenuSubItemPreChangedHandler)System.Delegate.Combine(Compare, value);
                    Event = Interlocked.CompareExchange(ref MenuSubItemPreChangedEvent, NewEvent, Compare);
                } while (Event != Compare);
            }
            remove
            {
                MenuSubItemPreChangedHandler Event = MenuSubItemPreChangedEvent;
                MenuSubItemPreChangedHandler Compare;
                do
                {
                    Compare = Event;
                    MenuSubItemPreChangedHandler NewEvent = (MenuSubItemPreChangedHandler)System.Delegate.Remove(Compare, value);
                    Event = Interlocked.CompareExchange(ref MenuSubItemPreChangedEvent, NewEvent, Compare);
                } while (Event != Compare);
            }
        }

        


        /// <summary>
        /// Form last embedded by LoadForm. While it is set, a selection change goes ahead only if
        /// IsFormValid returns true.
        /// </summary>
        public AbstractSubForm LoadedForm = null;

        /// <summary>
        /// Item list containing all MenuItems
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<MainMenuItem> MenuItems
        {
            get { return lMenuItems; }
        }

        /// <summary>
        /// Filled by the designer through MenuItems. Items must be in the list before the first
        /// layout, which is the only time they are positioned and wired.
        /// </summary>
        private List<MainMenuItem> lMenuItems = new List<MainMenuItem>();

        /// <summary>
        /// Hash of the active MenuItem
        /// </summary>
        public int ActiveIndexHash
        {
            get { return iActiveIndexHash; }
            set
            {
                // Decodes the old, current and new hashes into 0-based indices. For example, 203
                // gives main 1 and sub 2, and 100 gives main 0 and sub -1. The empty value -1
                // gives main -1 and sub -2, because C# integer division and remainder truncate
                // toward zero.
                int iOldActiveIndexSub = iOldActiveIndexHash / 100 - 1;
                int iOldActiveSubIndexSub = iOldActiveIndexHash % 100 - 1;
                int iActiveIndexSub = iActiveIndexHash / 100 - 1;
                int iActiveSubIndexSub = iActiveIndexHash % 100 - 1;
                int iNewActiveIndexSub = value / 100 - 1;
                int iNewActiveSubIndexSub = value % 100 - 1;

                // Nothing happens when the value is unchanged, when there are no items, or when
                // the loaded form reports itself invalid.
                if (iActiveIndexHash != value && lMenuItems.Count > 0 && (LoadedForm == null || LoadedForm.IsFormValid()))
                {
                    // Sub items are deactivated only when both indices are in range for that main
                    // item's submenu.
                    if (iActiveSubIndexSub > -1 && iActiveIndexSub > -1 && lMenuItems[iActiveIndexSub].SubMenu.Count > iActiveSubIndexSub)
                    {
                        lMenuItems[iActiveIndexSub].SubMenu[iActiveSubIndexSub].Active = false;
                    }

                    if (iOldActiveIndexSub > -1 && iOldActiveSubIndexSub > -1 && lMenuItems[iOldActiveIndexSub].SubMenu.Count > iOldActiveSubIndexSub)
                    {
                        lMenuItems[iOldActiveIndexSub].SubMenu[iOldActiveSubIndexSub].Active = false;
                    }

                    // A hash above -1 means something is selected. Only then is the main item
                    // deactivated and its hash remembered as the old one.
                    if (iActiveIndexHash > -1)
                    {
                        lMenuItems[iActiveIndexSub].Active = false;
                        iOldActiveIndexHash = iActiveIndexHash;
                    }

                    // Call event
                    if (MenuItemPreChangedEvent != null)
                    {
                        // Handlers still see the previous value in ActiveIndexHash here, because
                        // it is updated below.
                        MenuItemPreChangedEvent(this);
                    }

                    // A valid main index takes the value as given. Otherwise the first item is
                    // selected with hash 100, or the last with hash Count*100; for example, 512
                    // with three items becomes 300.
                    if (iNewActiveIndexSub <= lMenuItems.Count - 1 && iNewActiveIndexSub >= 0)
                    {
                        lMenuItems[iNewActiveIndexSub].Active = true;
                        iActiveIndexHash = value;
                    }
                    else if (iNewActiveIndexSub < 0)
                    {
                        // The iActiveIndex field is written only in these clamped branches.
                        // ActiveIndex itself always reads from the hash.
                        lMenuItems[0].Active = true;
                        iActiveIndex = 0;
                        iActiveIndexHash = 100;
                    }
                    else
                    {
                        lMenuItems[lMenuItems.Count - 1].Active = true;
                        iActiveIndex = lMenuItems.Count - 1;
                        iActiveIndexHash = lMenuItems.Count * 100;
                    }

                    // A main part out of range selects the first or last item, without a sub item.
                    if (ActiveSubIndex > -1 && lMenuItems[ActiveIndex].SubMenu.Count > ActiveSubIndex)
                    {
                        // Set subindex
                        lMenuItems[ActiveIndex].SubMenu[ActiveSubIndex].Active = true;
                    }

                    // The panel bounds and the path are recomputed from the new hash before the
                    // content is cleared.
                    SetPanel();
                    SetMenuPath();

                    // The previous form's controls leave the panel, but LoadedForm still refers to
                    // that form until LoadForm replaces it.
                    pnlContent.Controls.Clear();

                    // Call event
                    if (MenuItemChangedEvent != null)
                    {
                        MenuItemChangedEvent(this);
                    }
                }
            }
        }

        /// <summary>
        /// Hash of the previous selection, updated only when an existing selection is left.
        /// </summary>
        int iOldActiveIndexHash = -1;
        int iActiveIndexHash = -1;



        int iOldActiveIndex = -1;
        int iActiveIndex = -1;
        /// <summary>
        /// Index of the active MenuItem
        /// </summary>
        public int ActiveIndex
        {
            // Returns the 0-based main index, or -1 when nothing is selected.
            get { return iActiveIndexHash / 100 - 1; }
        }

        int iOldActiveSubIndex = -1;
        int iActiveSubIndex = -1;
        /// <summary>
        /// Index of the active SubMenu position
        /// </summary>
        public int OldActiveSubIndex
        {
            // Written only by Item_Click, just before it moves to a different main item.
            get { return iOldActiveSubIndex; }
        }

        /// <summary>
        /// Index of the active SubMenuItem
        /// </summary>
        public int ActiveSubIndex
        {
            // Returns -1 when the hash has no sub part; for example, 300 gives -1.
            get { return iActiveIndexHash % 100 - 1; }
        }

        int iMainMenuWidth = 180;
        /// <summary>
        /// Width of the main menu on the left side of the form
        /// </summary>
        public int MainMenuWidth
        {
            get { return iMainMenuWidth; }
            set
            {
                // Item sizes use this width only at the first layout. Later changes move only the
                // separator line and, on the next selection, the content panel.
                iMainMenuWidth = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Rebuilt by SetMenuPath on every change. The same list instance is returned, so callers
        /// holding it see the updates.
        /// </summary>
        private List<string> lMenuPath = new List<string>();
        [Browsable(false)]
        /// <summary>
        /// Containing current menu path
        /// </summary>
        public List<string> MenuPath
        {
            get { return lMenuPath; }
        }

        /// <summary>
        /// Matches are collected first, because removing them inside the foreach would modify
        /// Controls while it is being enumerated. Only controls of exactly type SubMenuItem are
        /// removed.
        /// </summary>
        private void ClearSubmenu()
        {
            List<Control> lToRemove = new List<Control>();
            foreach (Control Control in Controls)
            {
                if (Control.GetType() == typeof(SubMenuItem))
                {
                    lToRemove.Add(Control);
                }
            }

            foreach (Control Control in lToRemove)
            {
                Controls.Remove(Control);
            }
        }

        private void DrawSubmenu()
        {
            for (int iIndex = 0; iIndex <= lMenuItems.Count - 1; iIndex++)
            {
                // Loop submenu
                if (lMenuItems[iIndex].SubMenu.Count > 0)
                {
                    // shift points
                    Point p = lMenuItems[iIndex].Location;
                    // Sub items start below this main item's top plus the height of the currently
                    // active main item.
                    int iSubPos = p.Y + lMenuItems[ActiveIndex].Height;
                    int iSubOffset = 0;
                    // Position submenu items
                    int iSubLast = 0;
                    foreach (SubMenuItem SubItem in lMenuItems[iIndex].SubMenu)
                    {
                        // Sub items are indented to x 35, with each placed its predecessor's
                        // height lower than the one before, starting 5 px below iSubPos.
                        SubItem.Location = new Point(35, iSubPos + iSubOffset + 5);

                        // Add event
                        SubItem.Click += SubItem_Click;

                        // Add to controls
                        this.Controls.Add(SubItem);

                        // shift submenu items
                        p = SubItem.Location;
                        iSubLast = p.Y;
                        iSubOffset += SubItem.Height;
                    }

                    // Position next main item (this assures the shifting of the main parents too)
                    int iNextParentIndex = ActiveIndex + 1;

                    // Later main items move down by the span of the sub items plus 10. For
                    // example, with iSubPos 65 and sub items at 70 and 95, they move by 95 - 65 +
                    // 10 = 40.
                    if (lMenuItems.Count - 1 >= iNextParentIndex)
                    {
                        for (int i = iNextParentIndex; i <= lMenuItems.Count - 1; i++)
                        {
                            MainMenuItem Item = lMenuItems[i];
                            p = lMenuItems[i].Location;
                            Item.Location = new Point(
                                p.X,
                                p.Y + (iSubLast - iSubPos) + 10);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Activate a submenu item by its name
        /// </summary>
        /// <param name="name"></param>
        public void NavigateTo(string name)
        {
            // find item
            bool found = false;
            // Only the first sub item whose Name matches is activated, as if it were clicked. With
            // no match, or a null name, nothing happens.
            foreach (var main in lMenuItems)
            {
                foreach (var item in main.SubMenu)
                {
                    if (item.Name.Equals(name))
                    {
                        SubItem_Click(item, new EventArgs());
                        found = true;
                    }
                    if (found)
                        break;
                }
                if (found)
                    break;
            }
        }

        private Dictionary<string, int> dMenuPositions = new Dictionary<string, int>();
        /// <summary>
        /// Moves each main item back to the Y coordinate recorded at the first layout. Items
        /// without a recorded name are left where they are.
        /// </summary>
        void ResetMenuPositions()
        {
            // Fix slide down bug
            foreach (MainMenuItem aitem in lMenuItems)
            {
                if (dMenuPositions.ContainsKey(aitem.Name))
                {
                    if (aitem.Location.Y != dMenuPositions[aitem.Name])
                    {
                        aitem.Location = new Point(aitem.Location.X, dMenuPositions[aitem.Name]);
                    }
                }
            }
        }

        private void SetPanel()
        {
            int borderLeft = 2;
            // With the default width of 180, the panel starts at x 202 and is the client width
            // minus 202 wide, at full height.
            int menuPoint = iMainMenuWidth + 20 + borderLeft;
            pnlContent.Location = new Point(menuPoint, 0);
            pnlContent.Width = ClientRectangle.Width - menuPoint;
            pnlContent.Height = ClientRectangle.Height;
        }

        private void SetMenuPath()
        {
            // The path has one entry for the main item text, a second one when the sub index is in
            // range, and none when nothing is selected.
            lMenuPath.Clear();
            // Set path
            if (ActiveIndex > -1)
            {
                lMenuPath.Add(lMenuItems[ActiveIndex].Text);
                if (ActiveSubIndex > -1 && lMenuItems[ActiveIndex].SubMenu.Count > ActiveSubIndex)
                {
                    lMenuPath.Add(lMenuItems[ActiveIndex].SubMenu[ActiveSubIndex].Text);
                }
            }
        }




        private void SubItem_Click(object sender, EventArgs e)
        {
            SubMenuItem SubItem = sender as SubMenuItem;
            // The sub item's position in its parent's submenu forms the hash. For example, parent
            // 0 and position 2 give 103; a sub item that is not found gives position -1 and so
            // hash 100, which selects the main item alone.
            int iSubIdx = lMenuItems[SubItem.ParentIndex].SubMenu.IndexOf(SubItem);

            ActiveIndexHash = (SubItem.ParentIndex + 1) * 100 + iSubIdx + 1;
        }

        private void Item_Click(object sender, EventArgs e)
        {
            MainMenuItem Item = sender as MainMenuItem;
            // 1-based position of the clicked item. Clicking the item that is already active does
            // nothing.
            int iActiveIdx = lMenuItems.IndexOf(Item) + 1;
            int iCurIdx = ActiveIndexHash / 100 - 1;
            if (iCurIdx + 1 != iActiveIdx)
            {
                iOldActiveSubIndex = ActiveSubIndex;
                iActiveSubIndex = -1;

                // Unselect all other submenu items
                int iSubSelIdx = 0;
                // After this loop, the sub slot is 1 (the first sub item) when the item has any
                // sub items and 0 when it has none.
                foreach (SubMenuItem subs in lMenuItems[iActiveIdx - 1].SubMenu)
                {
                    subs.Active = false;
                    iSubSelIdx = 1;
                }

                // if account submenu is selected, then link to profile
                if (iActiveIdx == 2)
                {
                    // The item at list position 1 always gets sub slot 2, the second sub item, so
                    // clicking it gives hash 202.
                    iSubSelIdx = 2;
                }

                ActiveIndexHash = iActiveIdx * 100 + iSubSelIdx;
            }
        }



        protected override void OnPaint(PaintEventArgs e)
        {
            Pen aPen = new Pen(Color.FromArgb(102, 102, 102));

            Graphics g = e.Graphics;
            // Vertical separator at MainMenuWidth + 5 (185 by default), stopping 60 px above the
            // bottom.
            g.DrawLine(aPen, MainMenuWidth + 5, 0, MainMenuWidth + 5, ClientRectangle.Height - 60);
            aPen.Dispose();

            base.OnPaint(e);
        }

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			// Set width
            if (Parent != null) Width = Parent.ClientSize.Width;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// Set width
            if (Parent != null) Width = Parent.ClientSize.Width;

            // The separator's length depends on the height, so each resize repaints the whole
            // control.
            Invalidate();
		}

        /// <summary>
        /// Makes the item placement in OnLayout run only once.
        /// </summary>
        bool LayoutInitialized = false;

	    protected override void OnLayout(LayoutEventArgs e)
	    {
			int iMainStacker = 40;
			int iLeftShift = 20;
			int iHeight = 25;

			// On the first layout with items present, the first main item is selected (hash 100)
			// before the items are even added to Controls.
			if (iActiveIndex == -1 && LayoutInitialized == false && lMenuItems.Count > 0)
			{
				ActiveIndexHash = 100;
			}

			if (LayoutInitialized == false)
			{
				// Items are stacked from y 40, each one its height plus 5 below the previous one,
				// with 20 extra after a main item that has no sub items. With height 25, a main
				// item at 40 with two sub items puts those at 70 and 100 and the next main item at
				// 130.
				foreach (MainMenuItem Item in lMenuItems)
				{
					// Position main menu items
					Item.Location = new Point(iLeftShift, iMainStacker);
					Item.Size = new Size(iMainMenuWidth - iLeftShift + 10, iHeight);

                    // Add event
                    Item.Click += Item_Click;

					// Add to control
					this.Controls.Add(Item);

					// A duplicate name keeps the position recorded for its first item.
					if (!dMenuPositions.ContainsKey(Item.Name))
					{
						dMenuPositions.Add(Item.Name, iMainStacker);
					}
						
					iMainStacker += Item.Height + 5;

					if (Item.SubMenu.Count > 0)
					{
						foreach (SubMenuItem SubItem in Item.SubMenu)
						{
							// Position submenu items
							SubItem.Location = new Point(iLeftShift, iMainStacker);
							SubItem.Size = new Size(iMainMenuWidth - iLeftShift + 10, iHeight);

                            // Add event
                            SubItem.Click += SubItem_Click;

							// Add to controls
							this.Controls.Add(SubItem);

							iMainStacker += SubItem.Height + 5;
						}
					}
					else
					{
						iMainStacker += 20;
					}
				}

                // Save min size
                _MinimumSize = new Size(pnlContent.Size.Width,pnlContent.Size.Height);

				// The panel size saved just above is whatever the panel measures at this first
				// layout.
				LayoutInitialized = true;
			}

			base.OnLayout(e);
		}

	    protected override void OnCreateControl()
	    {
		    // Requires the control to sit on a Form when it is created, since ParentForm is used
		    // without a null check.
		    this.ParentForm.FormClosing += ParentForm_FormClosing;

		    base.OnCreateControl();
	    }

	    private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (LoadedForm != null)
            {
                LoadedForm.Close();
            }
        }




        /// <summary>
        /// Load the given form into the content panel
        /// </summary>
        /// <param name="FormToLoad"></param>
        public void LoadForm(AbstractSubForm FormToLoad)
        {
            // Unload current
            if (LoadedForm != null)
            {
                LoadedForm.Close();
            }
            // Clearing the panel and then disposing the previous strips and holder also disposes
            // the old form inside the holder.
            pnlContent.Controls.Clear();
            // The strips and the holder of the last load are released, with the old form in it.
            foreach (Panel pOld in pLoadPanels)
                pOld.Dispose();

            #region Create panels providing minsize and min size maximize

            // The one-pixel strips span the minimum width and height. Because pnlContent has
            // AutoScroll, they keep its scroll range at least that large.
            Panel xpMin = new Panel();
            xpMin.Size = new Size(_MinimumSize.Width, 1);
            xpMin.Location = new Point(0, 0);
            xpMin.BackColor = Color.Red;
            pnlContent.Controls.Add(xpMin);

			Panel yPnlMin = new Panel();
			yPnlMin.Size = new Size(1, _MinimumSize.Height);
			yPnlMin.Location = new Point(0, 0);
			xpMin.BackColor = Color.White;
			pnlContent.Controls.Add(yPnlMin);

			// The holder fills the panel, grows with it through its anchors and never shrinks
			// below the minimum size.
			Panel xpMax = new Panel();
			xpMax.Size = new Size(pnlContent.ClientRectangle.Width, pnlContent.ClientRectangle.Height);
			xpMax.Location = new Point(0, 0);
			xpMax.MinimumSize = new Size(_MinimumSize.Width, _MinimumSize.Height);
			xpMax.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;


			// TopLevel must be false before the form gets a parent, because WinForms does not
			// allow a top-level form to be a child control.
			FormToLoad.TopLevel = false;
			FormToLoad.Location = new Point(0, 0);
			FormToLoad.Visible = true;
			FormToLoad.FormBorderStyle = FormBorderStyle.None;
			FormToLoad.Size = new Size(pnlContent.ClientRectangle.Width, pnlContent.ClientRectangle.Height);
			FormToLoad.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			FormToLoad.Parent = pnlContent;
            FormToLoad.MinimumSize = new Size(_MinimumSize.Width,_MinimumSize.Height);

			LoadedForm = FormToLoad;

				    #endregion 

            // Adding the form to the holder moves it out of pnlContent, since a control has only
            // one parent.
            xpMax.Controls.Add(FormToLoad);
            pnlContent.Controls.Add(xpMax);
            // Kept so the next LoadForm can dispose these panels.
            pLoadPanels = new[] { xpMin, yPnlMin, xpMax };
        }

        private Panel[] pLoadPanels = { };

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
            this.pnlContent = new Panel();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlContent.AutoScroll = true;
            this.pnlContent.Location = new Point(197, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new Size(323, 294);
            this.pnlContent.TabIndex = 0;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.pnlContent);
            this.Name = "FormMain";
            this.Size = new Size(520, 294);
            this.ResumeLayout(false);
        }
    }
}
