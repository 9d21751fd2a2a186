using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

namespace Todo
{
    public partial class Todo : System.Windows.Forms.Form, MRUSample.IMRUClient
    {
        #region event handlers
        void _nodeTextBox_DrawText(object sender, DrawEventArgs e)
        {
            Node n = e.Node.Tag as Node;

            NodeTextBox textbox = sender as NodeTextBox;

            int level = e.Node.Level;

            // set fonts
            if (level == 1)
            {
                if (n.Status == Node.ENodeStatus.Done)
                {
                    e.Font = Utility.Settings.Level0FontDone;
                    e.TextColor = Utility.Settings.Level0ColorDone;
                }
                else
                {
                    e.Font = Utility.Settings.Level0Font;
                    e.TextColor = Utility.Settings.Level0Color;
                }

                // selected text color
                if (e.Node.IsSelected)
                {
                    e.TextColor = Utility.Settings.Level0SelectedTextColor;
                }

                if (textbox.IsDueDate && n.DueDate != DateTime.MinValue &&
                    n.Status != Node.ENodeStatus.Done)
                {
                    if (n.Overdue == true)
                    {
                        e.BackgroundBrush = Utility.Settings.PastDueBrush;
                    }
                    else if (n.DueDate.Date == DateTime.Today)
                    {
                        e.BackgroundBrush = Utility.Settings.TodayDueBrush;
                    }
                }

            }
            else
            {
                if (n.Status == Node.ENodeStatus.Done)
                {
                    e.Font = Utility.Settings.DefaultFontDone;
                    e.TextColor = Utility.Settings.DefaultColorDone;
                }
                else
                {
                    e.Font = Utility.Settings.DefaultFont;
                    e.TextColor = Utility.Settings.DefaultColor;
                }

                // selected text color
                if (e.Node.IsSelected)
                {
                    e.TextColor = Utility.Settings.DefaultSelectedTextColor;
                }

                if (textbox.IsDueDate && n.DueDate != DateTime.MinValue &&
                    n.Status != Node.ENodeStatus.Done)
                {
                    if (n.Overdue == true)
                    {
                        e.BackgroundBrush = Utility.Settings.PastDueBrush;
                    }
                    else if (n.DueDate.Date == DateTime.Today)
                    {
                        e.BackgroundBrush = Utility.Settings.TodayDueBrush;
                    }
                }

            }

            // highlighted (if not a tag, user, or priority)
            if (n.Highlighted && !textbox.IsDate)
            {

                // set background color to highlight color
                e.BackgroundBrush = Utility.Settings.HighlightBrush;

                // this sets text to level 0 color
                if (level == 1)
                {
                    e.TextColor = Utility.Settings.Level0Color;
                }
                else
                {
                    e.TextColor = Utility.Settings.DefaultColor;
                }
            }

            //
            // Tags
            //
            if (textbox.IsTags)
            {

                // set background color to highlight color
                if (level == 1)
                {
                    e.Font = Utility.Settings.Level0TagTextFont;
                    e.TextColor = Utility.Settings.Level0TagColor;
                }
                else
                {
                    e.Font = Utility.Settings.DefaultTagTextFont;
                    e.TextColor = Utility.Settings.DefaultTagColor;
                }
                // overwrite by drawing a rectangle with highlight color.
                if (n.Highlighted)
                {
                    e.BackgroundBrush = Utility.Settings.HighlightBrush;
                }
            }

            //
            // Users
            //
            if (textbox.IsUsers)
            {

                // set background color to highlight color
                if (level == 1)
                {
                    e.Font = Utility.Settings.Level0UserTextFont;
                    e.TextColor = Utility.Settings.Level0UserColor;
                }
                else
                {
                    e.Font = Utility.Settings.DefaultUserTextFont;
                    e.TextColor = Utility.Settings.DefaultUserColor;
                }
                // overwrite by drawing a rectangle with highlight color.
                if (n.Highlighted)
                {
                    e.BackgroundBrush = Utility.Settings.HighlightBrush;
                }
            }

            //
            // Priority
            //
            if (textbox.IsPriority)
            {

                // set background color to highlight color
                if (level == 1)
                {
                    e.Font = Utility.Settings.Level0PriorityTextFont;
                    e.TextColor = GetPriorityColor(n.Priority);
                }
                else
                {
                    e.Font = Utility.Settings.DefaultPriorityTextFont;
                    e.TextColor = GetPriorityColor(n.Priority);
                }
                // overwrite by drawing a rectangle with highlight color.
                if (n.Highlighted)
                {
                    e.BackgroundBrush = Utility.Settings.HighlightBrush;
                }
            }
        }

        Color GetPriorityColor(Node.EPriority priority)
        {
            switch (priority)
            {
                case Node.EPriority.Lowest:
                    return Utility.Settings.DEFAULT_PRIORITY_COLOR_LOWEST;

                case Node.EPriority.Low:
                    return Utility.Settings.DEFAULT_PRIORITY_COLOR_LOW;

                case Node.EPriority.Medium:
                    return Utility.Settings.DEFAULT_PRIORITY_COLOR_MEDIUM;

                case Node.EPriority.High:
                    return Utility.Settings.DEFAULT_PRIORITY_COLOR_HIGH;

                case Node.EPriority.Highest:
                    return Utility.Settings.DEFAULT_PRIORITY_COLOR_HIGHEST;

                default:
                    return Utility.Settings.DEFAULT_PRIORITY_COLOR_MEDIUM;
            }
        }

        private void MinimizeToTray()
        {
            // save off window position and width
            Utility.Settings.Top = this.Top;
            Utility.Settings.Left = this.Left;
            Utility.Settings.Width = this.Width;
            Utility.Settings.Height = this.Height;

            WindowState = FormWindowState.Minimized;
            if (Utility.Settings.MinimizeToSystemTray == true)
            {
                ShowInTaskbar = false;
            }
        }

        private void Todo_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                if (Utility.Settings.MinimizeToSystemTray == true)
                {
                    ShowInTaskbar = false;
                }
            }
        }

        private void _systemTrayIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // a window hidden from the taskbar is in the tray, whatever its state says
                if (WindowState != FormWindowState.Minimized && ShowInTaskbar)
                {
                    // minimize here
                    MinimizeToTray();
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                    ShowInTaskbar = true; // after Normal, so that Todo_Resize does not hide it again
                    Activate();  //abring back to foreground and activates it.
                }
            }
        }

        private void Todo_Load(object sender, EventArgs e)
        {
            IsLoaded = true;
            timerAutoSave.Enabled = true;
            timerAutoSave.Interval = Utility.Settings.AutosaveInterval * 60 * 1000;  // x minutes

            // panel1 should be whatever REMAINS after we set panel2 to the right height
            int height = (splitContainerMain.Height - this.Panel2Height);

            // set the distance so that panel2 will be as tall as we remembered from the last time we opened
            splitContainerMain.SplitterDistance = height;
        }

        private void Todo_Disposed(object sender, EventArgs e)
        {
        }

        private void Todo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // give them an opportunity to save changes that have not yet
            // been saved (in case autosave is off or if they are making
            // multiple changes around a minute apart)
            if (_changed == true)
            {
                // There are unsaved changes - confirm here

                DialogResult result =
                    MessageBox.Show("Would you like to save your changes before closing?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    // Trying to save and close
                    Save();
                }
                else if (result == DialogResult.Cancel)
                {
                    // keep the window open
                    bCloseNotMinimize = false;
                    e.Cancel = true;
                    return;
                }
            }

            // save off the window's place, MRU list and last file viewed
            if (WindowState == FormWindowState.Normal && ShowInTaskbar)
            {
                Utility.Settings.Top = Top;
                Utility.Settings.Left = Left;
                Utility.Settings.Width = Width;
                Utility.Settings.Height = Height;
            }
            Utility.Settings.Save();

            // Need to loop back to user_close if there are unsaved changes, else close application completely
            if (!bCloseNotMinimize)
            {
                MinimizeToTray();
                e.Cancel = true; // cancel the window close.
            }
        }

        // called when rapid entry disposed
        private void _rapidEntry_Disposed(object sender, EventArgs e)
        {
            _rapidEntry = null;
        }

        private void OpenRapidEntry()
        {
            // only open one rapid entry no matter how many times you hotkey it
            if (_rapidEntry == null)
            {
                _rapidEntry = new GTDTodo.RapidEntry(this);
                _rapidEntry.Disposed += new EventHandler(_rapidEntry_Disposed);
                _rapidEntry.Show();
                // need to shove it to foreground manually if it is already open
                // because the hotkey gets subverted due to keyboard focus handling
                // of rapid entry window not getting focus anymore.
                _rapidEntry.Activate();
            }
            else
            {
                _rapidEntry.Focus();
            }
        }

        private void rapidEntryHotKey_Pressed(object sender, EventArgs e)
        {
            OpenRapidEntry();
        }

        private void _textboxFind_KeyUp(object sender, KeyEventArgs e)
        {
            // refilter when text that is entered is a valid keyboard character
            if (((e.KeyValue > 31) && (e.KeyValue < 128)) || e.KeyCode == Keys.Back)
            {
                Refilter(false);
            }
        }

        private void FlashFindBox()
        {
            // flash the findbox for two seconds with highlight color so that user knows what happens when going to it
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 2000; // 2 seconds
            timer.Tick += new EventHandler(timer_Tick);

            _textboxFind.BackColor = Utility.Settings.HighlightColor;

            // start the timer
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // stop and reset the timer
            System.Windows.Forms.Timer timer = sender as System.Windows.Forms.Timer;
            timer.Stop();

            // set the color back to white
            _textboxFind.BackColor = Color.White;
        }

        // recurisively filters
        private bool FilterByKeywords(TreeNodeAdv tna, Node n, bool parentIsUnfilteredKeywords)
        {
            bool childrenUnfiltered = false;

            n.Highlighted = false;
            n.Filtered = false;
            tna.IsExpanded = false;

            bool nUnfiltered = n.Text.ToLower().Contains(_textboxFind.Text.ToLower());

            // loop through the children and try this function on each.
            // we need to do this no matter what, because we need to
            // know if any children are filtered or not, so we keep
            // track by setting that variable to true if they are.
            foreach (TreeNodeAdv child in tna.Children)
            {
                childrenUnfiltered |= FilterByKeywords(child, child.Tag as Node, nUnfiltered);
            }

            if (nUnfiltered || childrenUnfiltered)
            {
                // expand the root to show the unfiltered children
                tna.IsExpanded = true;

                // ourself is unfiltered - only if the search box contains something
                // and our displayed text contains what is in that search box
                n.Highlighted = nUnfiltered;
            }
            else
            {
                n.Filtered = true;
            }

            SetHeight(n, tna);

            return !n.Filtered;
        }

        // recurisively highlights
        private void Highlight(Node n)
        {
            n.Highlighted = (!n.Filtered) && (!string.IsNullOrEmpty(_textboxFind.Text)) && (n.Text.ToLower().Contains(_textboxFind.Text.ToLower()));
        }

        //refocus focus to outline after selecting date filter
        private void _comboboxActionFilter_DropDownClosed(object sender, EventArgs e)
        {
            treeViewCurrent.Focus();
        }

        internal void Refilter(bool focus)
        {
            bool anyTagOrUserChecked = false;

            foreach (ToolStripItem item in toolStripDropDownButtonTags.DropDownItems)
            {
                if (item is ToolStripButton)
                {
                    ToolStripButton t = (ToolStripButton)item;
                    if (t.Checked) // any checked?
                    {
                        anyTagOrUserChecked = true;
                        break;
                    }
                }
            }

            if (anyTagOrUserChecked == false)
            {
                foreach (ToolStripItem item in toolStripDropDownButtonUsers.DropDownItems)
                {
                    if (item is ToolStripButton)
                    {
                        ToolStripButton t = (ToolStripButton)item;
                        if (t.Checked) // any checked?
                        {
                            anyTagOrUserChecked = true;
                            break;
                        }
                    }
                }
            }

            int j = 0;
            bool childrenUnfiltered = true;

            foreach (TreeNodeAdv nAdv in treeViewCurrent.Root.Children)
            {
                Node n = nAdv.Tag as Node;

                // no filtering at all!
                if (anyTagOrUserChecked == false && _comboboxActionFilter.SelectedIndex == 0 && _comboBoxDateFilter.SelectedIndex == 0 && string.IsNullOrEmpty(_textboxFind.Text))
                {
                    UnfilterAll(nAdv, n);
                    SetHeight(n, nAdv);
                }
                // only filter by keywords if there is nothing in the action or date filter
                else if (anyTagOrUserChecked == false && _comboboxActionFilter.SelectedIndex == 0 && _comboBoxDateFilter.SelectedIndex == 0)
                {
                    if (j == 0)
                    {
                        childrenUnfiltered = FilterByKeywords(nAdv, n, false);
                    }
                    else
                    {
                        childrenUnfiltered |= FilterByKeywords(nAdv, n, false);
                    }
                }
                else
                {
                    if (j == 0)
                    {
                        childrenUnfiltered = FilterChildren(nAdv, n, false, false, false, false);
                    }
                    else
                    {
                        childrenUnfiltered |= FilterChildren(nAdv, n, false, false, false, false);
                    }
                }

                j++;
            }

            // show no matches at first level
            if (!childrenUnfiltered)
            {
                if (tabControlMain.SelectedIndex == 0)
                {
                    _model.Nodes.Add(_noNode);
                }
                else if (tabControlMain.SelectedIndex == 1)
                {
                    _modelNextActions.Nodes.Add(_noNode);
                }

                _noNode.Height = Utility.Settings.Level0Height;
                treeViewCurrent.FindNodeByTag(_noNode).Height = Utility.Settings.Level0Height;

                treeViewCurrent.Enabled = false;
            }
            else
            {
                treeViewCurrent.Enabled = true;

                if (tabControlMain.SelectedIndex == 0)
                {
                    _noNodeHome.Nodes.Add(_noNode);
                }
                else if (tabControlMain.SelectedIndex == 1)
                {
                    _modelNextActions.Nodes.Remove(_noNode);
                }

            }

            if (focus == true)
            {
                treeViewCurrent.Focus();
            }

            Refresh();  //this could be expensive, but for now the filtering is the whole point.  can speed up.
        }

        // recurisively unfilters
        private void UnfilterAll(TreeNodeAdv tna, Node n)
        {
            tna.IsExpanded = false;
            n.Filtered = false;
            n.Highlighted = false;
            foreach (TreeNodeAdv child in tna.Children)
            {
                UnfilterAll(child, child.Tag as Node);
            }

            SetHeight(n, tna);
        }

        private bool ShouldBeUnfilteredByTag(Node n)
        {
            bool childTagUnfiltered = false;
            foreach (string s in _checkedTags)
            {
                if (n.Tags.Contains("," + s + ","))
                {
                    childTagUnfiltered = true;
                    break;
                }
            }

            return childTagUnfiltered;
        }

        private bool ShouldBeUnfilteredByUser(Node n)
        {
            bool childUserUnfiltered = false;
            foreach (string s in _checkedUsers)
            {
                // seemingly inefficient, a little nicer looking code and re-use later
                if (n.Users.Contains("," + s + ","))
                {
                    childUserUnfiltered = true;
                    break;
                }
            }

            return childUserUnfiltered;
        }

        // recursively filters - needs major cleanup/refactoring/documentation
        private bool FilterChildren(TreeNodeAdv tna, Node n, bool parentIsUnfilteredDates, bool parentIsUnfilteredActions, bool parentIsUnfiliteredByTag, bool parentIsUnfiliteredByUser)
        {
            // keeps track of if any children at any level were unfiltered
            bool childrenUnfiltered = false;

            n.Highlighted = false;
            n.Filtered = false;
            tna.IsExpanded = false;


            // determine if this node should be unfiltered by if it, or its parents contain the right tags

            // we need to consider if any tags are unfiltered and this tag or parent
            // has any of these tags.  that means tags are filtering on
            // while n is neither filtered by topFilter(s), not parent unfiltered, and not self unfiltered,
            // we should make this into one boolean instead to simplify overcomplicated conditions on critical return code.
            bool nUnfilteredByTag = _checkedTags.Count == 0 || parentIsUnfiliteredByTag || ShouldBeUnfilteredByTag(n);
            bool nUnfilteredByUser = _checkedUsers.Count == 0 || parentIsUnfiliteredByUser || ShouldBeUnfilteredByUser(n);

            // evaluate filters to determine if they want to do a top filter.
            // not sure why some variables are referenced multiple times up here.
            // perhaps simplify reference counts and see if it is faster.
            // what we want is the end result only at the end, but the way
            // it is being referenced further down could cause errors if changed.
            bool nUnfilteredByDates = (parentIsUnfilteredDates || ShouldBeUnfilteredByDate(n));
            bool nUnfilteredByActions = ShouldBeUnfilteredByAction(tna, n, parentIsUnfilteredActions);


            // loop through the children and try this function on each.
            // we need to do this no matter what, because we need to
            // know if any children are filtered or not, so we keep
            // track by setting that variable to true if they are.
            foreach (TreeNodeAdv child in tna.Children)
            {
                childrenUnfiltered |= FilterChildren(child, child.Tag as Node, nUnfilteredByDates, nUnfilteredByActions, nUnfilteredByTag, nUnfilteredByUser);
            }

            // if we are unfiltered, credit for what we have been charged for children (if any),
            // otherwise our children are filtered along with us.
            // we are monitoring 3 specific filters here to mark a node as filtered or not right now.
            // i need a better name for the cond. stuff here.
            if (childrenUnfiltered)
            {
                tna.IsExpanded = true;
            }
            else if (!nUnfilteredByActions || !nUnfilteredByDates || !nUnfilteredByTag || !nUnfilteredByUser)
            {
                n.Filtered = true;
                tna.IsExpanded = false;
            }
            else
            {
                // this may be redundant (can only be true/expanded here(?))
                tna.IsExpanded = true; // if not filtered, we need to expand it to show it.
            }

            // to highlight results that are matched in the searchbox, if specified
            Highlight(n);

            // update per node row height
            SetHeight(n, tna);

            // this is our ending result as to indicate to our parent list (caller) if we had filtered children or we
            // ourselves are filtered.
            return !n.Filtered;
        }


        // filter on action (whether to show actions of certain type)
        private void _comboboxActionFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            Refilter(true);
        }

        private bool ShouldBeUnfilteredByAction(TreeNodeAdv tna, Node n, bool parentShouldBeUnfilteredByAction)
        {
            switch (_comboboxActionFilter.SelectedIndex)
            {
                case 0:
                    // unfilter for all
                    return true;

                case 1:
                    // unfilter for in progress
                    if (n.Status == Node.ENodeStatus.InProgress)
                    {
                        return true;
                    }
                    // the node is waiting, but also in progress
                    else if (n.Status == Node.ENodeStatus.WaitingInProgress && parentShouldBeUnfilteredByAction)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case 2:
                    // unfilter for done
                    if (n.Status == Node.ENodeStatus.Done)
                    {
                        return true;
                    }

                    return parentShouldBeUnfilteredByAction;

                case 3:
                    // unfilter for current actions (not started and in progress)
                    if (n.Status == Node.ENodeStatus.InProgress)
                    {
                        return true;
                    }
                    else if (n.Status == Node.ENodeStatus.WaitingInProgress && tna.Level == 1)
                    {
                        return true;
                    }
                    else if (n.Status == Node.ENodeStatus.WaitingInProgress && parentShouldBeUnfilteredByAction)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case 4:
                    // unfilter for waiting
                    if (n.Status == Node.ENodeStatus.Waiting || n.Status == Node.ENodeStatus.WaitingNotStarted)
                    {
                        return true;
                    }

                    return parentShouldBeUnfilteredByAction;

                default:
                    // set to false justincase it goes here
                    return false;
            }
        }

        // filter on dates
        private void _comboBoxDateFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            Refilter(true);
        }

#region DateSearches
        // returns whether the specific node is unfiltered by date or not.
        // interesting thing to note is that it won't refilter the node (no longer...)
        private bool ShouldBeUnfilteredByDate(Node n)
        {
            switch (_comboBoxDateFilter.SelectedIndex)
            {
                case 0:
                    // select all so it is not filtered
                    return true;

                case 1:
                    // filter by due dates that are overdue or due today
                    if (n.DueDate == DateTime.MinValue)
                    {
                        return false;
                    }
                    else
                    {
                        if ((n.Overdue == true) || (n.DueDate.Date == DateTime.Today.Date))
                        {
                            return true;
                        }
                        return false;
                    }

                case 2:
                    // filter by due dates that are in next 3 days
                    if (n.DueDate == DateTime.MinValue)
                    {
                        return false;
                    }
                    else
                    {
                        if (n.DueDate.Date >= DateTime.Today.Date && n.DueDate.Date <= DateTime.Today.Date.AddDays(3.0))
                        {
                            return true;
                        }
                        return false;
                    }

                case 3:
                    // filter by due dates that are in next 7 days
                    if (n.DueDate == DateTime.MinValue)
                    {
                        return false;
                    }
                    else
                    {
                        if (n.DueDate.Date >= DateTime.Today.Date && n.DueDate.Date <= DateTime.Today.Date.AddDays(7.0))
                        {
                            return true;
                        }
                        return false;
                    }

                case 4:
                    // filter by Begin dates that are in next 3 days
                    if (n.BeginDate.Date >= DateTime.Today.Date && n.BeginDate.Date <= DateTime.Today.Date.AddDays(3.0))
                    {
                        return true;
                    }
                    return false;

                case 5:
                    // filter by Begin dates that are in next 7 days
                    if (n.BeginDate.Date >= DateTime.Today.Date && n.BeginDate.Date <= DateTime.Today.Date.AddDays(7.0))
                    {
                        return true;
                    }
                    return false;

                default:
                    return false;
            }
        }


#endregion

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_options == null)
            {
                _options = new Options(this);
                _options.Disposed += new EventHandler(_options_Disposed);
                _options._hideActionsCheckBox.CheckedChanged += new EventHandler(_hideActionsCheckBox_CheckedChanged);
                _options.Show();
            }
            _options.Activate();
        }


        private void _hideActionsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (TreeNodeAdv tnAdv in treeViewCurrent.AllNodes)
            {
                SetHeight(tnAdv.Tag as Node, tnAdv);
            }

            if (_model.Nodes.Count > 0)
            {
                // maybe do entire INbox region to toggle lines, not sure
                SetImage(_model.Nodes[0]);
            }
        }
            
        void _options_Disposed(object sender, EventArgs e)
        {
            // save off just in case the user closed via the x button and did not choose apply/ok
            Utility.Settings.Save();
            _options = null;
        }

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            systemTrayRightClickExit_Click(sender, e);
        }

        // edit box for the tags
        void _tagTextBox_OnMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            _nodeTextBox.BeginEdit();
        }

        // event for when going into edit mode - allow for undo and no undo when someone dumps something into edit mode
        void _nodeTextBox_LabelChanging(object sender, LabelEventArgs e)
        {
            Changed(false);
            CommandPerformed(new EditLabelCommand(this, e.Node, e.OldLabel, e.NewLabel, ((NodeControl)sender).DataPropertyName));
        }

        private void treeView_KeyUp(object sender, KeyEventArgs e)
        {
            // need to keep this here so it can override rather than be consumed further down(?)
            if (Keys.Escape == e.KeyCode)
            {
                MinimizeToTray();
            }
            else if (Keys.Delete == e.KeyCode)
            {
                DeletePressed();
            }
            else if (e.KeyCode == Keys.F && e.Modifiers == Keys.Control)
            {
                // focus and flash the search box
                _textboxFind.Focus();
                FlashFindBox();
            }
            else if (e.KeyCode == Keys.Space)
            {
                // space to collapse/expand
                if (treeViewOutline.SelectedNode != null)
                {
                    treeViewOutline.SelectedNode.IsExpanded = !treeViewOutline.SelectedNode.IsExpanded;
                }
            }
            // demote
            else if (e.KeyCode == Keys.Right && e.Modifiers == Keys.Control)
            {
                // indent list of nodes being moved right N levels
                if (treeViewOutline.SelectedNodes != null)
                {
                    MoveRight();
                }
            }
            // promote
            else if (e.KeyCode == Keys.Left && e.Modifiers == Keys.Control)
            {
                // indent list of nodes being moved left N levels
                if (treeViewOutline.SelectedNodes != null)
                {
                    MoveLeft();
                }
            }
            else if (e.KeyCode == Keys.Up && e.Modifiers == Keys.Control)
            {
                if (treeViewOutline.SelectedNodes != null)
                {
                    MoveUp();
                }
            }
            else if (e.KeyCode == Keys.Down && e.Modifiers == Keys.Control)
            {
                if (treeViewOutline.SelectedNodes != null)
                {
                    MoveDown();
                }
            }
        }

        private void DeletePressed()
        {
            // nothing to delete
            if (treeViewCurrent.SelectedNodes.Count == 0)
            {
                return;
            }

            // only allow delete when not editing (although doesn't it work even while editing?)
            if (ConfirmDeletes(true))
            {
                CommandPerformed(new DeleteNodeCommand(this, OutlineRows(treeViewCurrent.SelectedNodes)));

                while (treeViewCurrent.SelectedNodes.Count > 0)
                {
                    Changed(false);
                    Node n = treeViewCurrent.SelectedNodes[0].Tag as Node;

                    // delete from next actions too if parents are not done
                    DeleteFromNextActions(n);

                    // we use the parent so that the tree auto recalcs the tree and relies on
                    // the observer pattern for the treeview to update nodes
                    n.Parent = null;
                }

            }
        }

        private bool ConfirmDeletes(bool isSelected)
        {
            bool del = true;

            if (Utility.Settings.ConfirmOnDelete)
            {
                string message = "Are you sure you want to delete ";
                if (isSelected)
                {
                    if (treeViewCurrent.SelectedNodes.Count > 1)
                    {
                        message += treeViewCurrent.SelectedNodes.Count + " actions?";
                    }
                    else
                    {
                        Node node = treeViewCurrent.SelectedNodes[0].Tag as Node;
                        // this string can drag out forever, so if you want a cap on what it can display in the confirm, then just add a length check if you want
                        if (node.Text.Length > 100)
                        {
                            message += "\"" + node.Text.Substring(0, 100) + "...\"";
                        }
                        else
                        {
                            message += "\"" + node.Text + "\"";
                        }
                    }
                }
                else
                {
                    message += "old completed actions?";
                }

                DialogResult result =
                    MessageBox.Show(message, "Todo Confirm Delete Action", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                del = result == DialogResult.Yes;
            }

            return del;
        }

        private void rapidEntryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenRapidEntry();
        }

        private void systemTrayRightClickOpen_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
            Activate();
        }

        private void systemTrayRightClickExit_Click(object sender, EventArgs e)
        {
            bCloseNotMinimize = true;
            Close();
        }

        private void donateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(urlGTDTodo);
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            MessageBox.Show("GTDTodo\nVersion " + version, "About GTDTodo", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Function for appending the file name to the window title
        private void AppendFileNameToTitle(string fileName)
        {
            string shortName = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            this.Text = "GTDTodo - " + shortName;
        }

        // This function will clear the outline and call save to setup another list and call it filename
        private void toolStripMenuNew_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = " xml files(*.xml)|*.xml|All files(*.*)|*.*";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = fileDialog.FileName;
                Utility.Settings.NotesFile = fileName;
                AppendFileNameToTitle(Utility.Settings.NotesFile);

                ClearOutline();

                Save();
                OpenFile(fileName, true);
            }
            fileDialog.Dispose();
        }

        // used to determine if the node selected is the top inbox node or not
        bool TopInboxNode(Node n)
        {
            if (n != null)
            {
                if ((n.Status == Node.ENodeStatus.Inbox) && (n.Text == "Inbox"))
                {
                    return true;
                }
            }

            return false;
        }

        bool MoveNodes(List<TreeNodeAdv> nodes, Node parentNode, TreeNodeAdv parentTna, int indexToMove, EMoveDirection dir)
        {
            treeViewOutline.BeginUpdate();

            // some reference stuff for the undo manager
            ArrayList movedNodes = new ArrayList(nodes.Count);
            ArrayList oldIndexes = new ArrayList(nodes.Count);
            ArrayList newIndexes = new ArrayList(nodes.Count);
            ArrayList oldParents = new ArrayList(nodes.Count);
            TreeNodeAdv newParentTna = null;
            // this is for compensating for collection changes since
            // i am deleting in a loop... so this is necessary to
            // compensate for the fact that the index is being changed
            // while it is deleting.
            int i = 0;
            bool changed = false;

            foreach (TreeNodeAdv tna in nodes)
            {
                Node n = tna.Tag as Node;

                // don't move if it is the first inbox node or the node is already equal to this node, or any parent.
                // this fixes exceptions we were running into with drag drop, keyboard shortcuts, and the menu
                if (!TopInboxNode(n) && !TopInboxNode(n.PreviousNode) && n != parentNode && !n.Contains(parentNode))
                {
                    newParentTna = parentTna;
                    movedNodes.Add(tna);
                    // compensate for (when?) new indexes are mismatched in this array telling current index
                    oldIndexes.Add(tna.Index + i);
                    oldParents.Add(tna.Parent);
                    Changed(false);
                    if (indexToMove == -1)
                    {
                        n.Parent = parentNode;
                        newIndexes.Add(n.Index);
                    }
                    else
                    {
                        // this will remain false for drag/drop since it becomes instantaneous there
                        // however, this allows for the items to animate when using the menu items
                        if (dir == EMoveDirection.EMoveUp || dir == EMoveDirection.EMoveDown)
                        {
                            n.Parent = null;
                        }

                        // several nodes go in one after the other, keeping their order
                        n.SetParent(parentNode, indexToMove + i);
                        newIndexes.Add(indexToMove + i);
                    }

                    NodeChanged(n);
                    SetHeight(n, tna);

                    changed = true; // to set expanded or not

                    // required for index being off by one
                    i++;
                }
            }

            // add to undo stack
            CommandPerformed(new MoveCommand(this, movedNodes, newParentTna, oldParents, oldIndexes, newIndexes));
            treeViewOutline.EndUpdate();

            // do not remove the height adjustments, good anim
            return changed;
        }

        private void MoveLeft()
        {
            if (treeViewOutline.SelectedNodes != null && treeViewOutline.SelectedNodes.Count > 0)
            {
                // only move it left if it is not at the top level. otherwise do nothing.
                TreeNodeAdv firstTna = treeViewOutline.SelectedNodes[0];
                int i = 0;
                if (firstTna.Level > 1)
                {
                    Node firstNode = firstTna.Tag as Node;

                    // this should appear after parent too (not sure why I did this before, old comment?)
                    Node newParent = firstNode.Parent;
                    int index = newParent.Index;
                    index++;

                    // go up two and promote (its own parent, then the parent again since were iterating backwards)
                    newParent = newParent.Parent;
                    TreeNodeAdv newParentTna = firstTna.Parent;
                    newParentTna = newParentTna.Parent;

                    // required to move all at once now for undo and movement in case
                    // of children getting demoted/promoted causing the index to be off

                    // determine list of all parent nodes that height needs to get changed on.
                    // we need to avoid duplicates using this test, otherwise the nodes will
                    // explode on our ass
                    List<TreeNodeAdv> tnaList = new List<TreeNodeAdv>();
                    for (int j = 0; j < treeViewOutline.SelectedNodes.Count; j++)
                    {
                        bool contained = false;
                        TreeNodeAdv selectedTna = treeViewOutline.SelectedNodes[j];

                        if (j > 0)
                        {
                            // go forward through what has already been added to show comparison of current parent to others
                            for (i = 0; (i < tnaList.Count); i++)
                            {
                                if (IsParent(tnaList[i], selectedTna))
                                {
                                    contained = true;
                                }
                            }
                        }

                        if (!contained)
                        {
                            tnaList.Add(selectedTna);
                        }
                    }

                    // actually move:
                    MoveNodes(tnaList, newParent, newParentTna, index, EMoveDirection.EMoveLeft);

                    treeViewOutline.SelectedNode = newParentTna.Children[index];
                }
            }
        }

        // this should check overall for the child in any N number of levels in the upper hierarchy
        bool IsParent(TreeNodeAdv parent, TreeNodeAdv child)
        {
            if (child != null)
            {
                if (child.Parent == parent)
                {
                    return true;
                }

                return IsParent(parent, child.Parent);
            }

            return false;
        }

        private void MoveRight()
        {
            if (treeViewOutline.SelectedNodes != null && treeViewOutline.SelectedNodes.Count > 0)
            {
                // move the first node that was selected right, others are observers (should change this mentality for right slightly, has status)
                // get the first node that is in the selected node tree
                TreeNodeAdv firstTna = treeViewOutline.SelectedNodes[0];

                // rather than test for level, and worry about the status node we just test for the index != 0
                if (firstTna.Index > 0)
                {
                    Node firstNode = firstTna.Tag as Node;
                    Node newParent = firstNode.PreviousNode;
                    TreeNodeAdv newParentTna = firstTna.PreviousNode;

                    // required to move all at once now for undo and movement in case
                    // of children getting demoted/promoted causing the index to be off

                    // determine list of all parent nodes that height needs to get changed on.
                    // we need to avoid duplicates using this test, otherwise the nodes will
                    // explode on our ass
                    List<TreeNodeAdv> tnaList = new List<TreeNodeAdv>();
                    for (int i = 0; i < treeViewOutline.SelectedNodes.Count; i++)
                    {
                        bool contained = false;
                        TreeNodeAdv selectedTna = treeViewOutline.SelectedNodes[i];

                        if (i > 0)
                        {
                            // cycle forward through the list that has already been contructed to see if this item is contained.
                            for (int j = 0; j < tnaList.Count; j++)
                            {
                                if (IsParent(tnaList[j], selectedTna))
                                {
                                    contained = true;
                                }
                            }
                        }

                        if (!contained)
                        {
                            tnaList.Add(selectedTna);
                        }
                    }

                    // -1 appends the nodes as the last children of the new parent
                    int index = -1;
                    // perform actual move
                    bool changed = MoveNodes(tnaList, newParent, newParentTna, index, EMoveDirection.EMoveRight);
                    // this allows us to show there are descendants below any nodes that you move, but not "descendants" that may have
                    // been following it, only those that were previously below.
                    if (changed)
                    {
                        newParentTna.IsExpanded = true;
                    }

                    if (newParentTna.Children.Count > 0)
                    {
                        // select the last node in the sequence (by type casting)
                        treeViewOutline.SelectedNode = newParentTna.Children[newParentTna.Children.Count - 1];
                    }
                }
            }
        }


        enum EMoveDirection
        {
            EMoveLeft,
            EMoveRight,
            EMoveUp,
            EMoveDown
        };

        #endregion
    }
}
