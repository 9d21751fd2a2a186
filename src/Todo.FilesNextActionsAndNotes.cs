/*
 * Opens notes files and keeps the Next Actions list in order, moves and copies actions, runs the
 * note and log panel, and does the start-up alert and clean-up passes of the main window. Opening
 * a file clears the outline, the Next Actions list and the undo and redo stacks before loading,
 * and if the new file fails to load it falls back to the file that was open. Every change clears
 * treeViewNextActionsSorted, and SortNextActions rebuilds the shown list only while that flag is
 * down, as on a tab switch. The selection handler stores the selected action in
 * treeViewPreviousSelectedNode, and the note and log handlers write to that action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Utility;

namespace Todo
{
    public partial class Todo : Form, MRUSample.IMRUClient
    {
        /// <summary>
        /// Height the note and log panel returns to when a double-click expands it again; it is 150
        /// until the first collapse records the real height.
        /// </summary>
        private int _panel2Expanded = 150;
        private DateTime _reloadAsked;
        /// <summary>While a menu click changes many actions: the changed rows and their old values, for one command.</summary>
        private List<TreeNodeAdv> _statusBatch;
        private List<Node.ENodeStatus> _statusBatchOld;
        private List<TreeNodeAdv> _priorityBatch;
        private List<Node.EPriority> _priorityBatchOld;

        /// <summary>The update site's base address, a setting so that it can point anywhere.</summary>
        private string urlGTDTodo
        {
            get { return Settings.UpdateUrl; }
        }

        /// <summary>The height of the note and log panel, from the splitter down.</summary>
        private int Panel2Height
        {
            get { return Settings.Panel2Height; }
            set
            {
                Settings.Panel2Height = value;
                // SplitterDistance counts from the top, so the height wanted from the bottom is
                // turned around: a 600-high container with a 150 panel puts the splitter at 450.
                splitContainerMain.SplitterDistance = splitContainerMain.Height - value;
            }
        }

        #region Files

        /// <summary>
        /// Returns whether the requested file loaded; bFromOpen is true for opens the user asks
        /// for, which alone offer to save first and detach the change handler.
        /// </summary>
        private bool OpenFile(string fileName, bool bFromOpen)
        {
            // Answering No discards the unsaved changes, since the outline is cleared below either
            // way.
            if (bFromOpen && _changed &&
                MessageBox.Show("Would you like to save your changes first?", "Save Changes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Save();
            }
            // Kept so a file that fails to load can be swapped back for the one that was open.
            string previous = Settings.NotesFile;
            if (bFromOpen && fileChangeWatcher != null)
            {
                fileChangeWatcher.Changed -= fileChangeWatcher_Changed;
            }
            ClearOutline();
            // The undo and redo commands hold rows of the old outline, so they are dropped
            // together with it.
            _undo.Clear();
            _redo.Clear();
            CheckUndoRedo();

            // Set before LoadFile, which takes no file name of its own.
            Settings.NotesFile = fileName;
            bool loaded = LoadFile(bFromOpen);
            // When the failed file is the one already open there is nothing to fall back to, so no
            // second load is tried and the outline stays as the failed load left it.
            if (!loaded && previous != fileName)
            {
                // what the refused file had already added goes before the previous file comes back
                ClearOutline();
                Settings.NotesFile = previous;
                LoadFile(bFromOpen);
            }
            SetNodes(treeViewOutline);
            _neverSaved = true;
            Changed(true);
            // False whenever the requested file failed, even when the previous file was loaded
            // back.
            return loaded;
        }

        /// <summary>
        /// Empties the Next Actions list and its model along with the outline model, so none of
        /// them keeps actions of the old file.
        /// </summary>
        private void ClearOutline()
        {
            _nextactionsList.Clear();
            _modelNextActions.Nodes.Clear();
            _model.Nodes.Clear();
        }

        private void menuItemOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = " xml files(*.xml)|*.xml|All files(*.*)|*.*";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                OpenFile(fileDialog.FileName, true);
            }
        }

        /// <summary>
        /// A file that no longer exists is taken off the recent-files list with a warning, and the
        /// current outline is left untouched.
        /// </summary>
        public void OpenMRUFile(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
            {
                MessageBox.Show("'" + fileName + "' no longer exists.", "GTDTodo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mruManager.Remove(fileName);
                return;
            }
            OpenFile(fileName, true);
        }

        /// <summary>
        /// A tick with no unsaved changes writes nothing.
        /// </summary>
        private void timerAutoSave_Tick(object sender, EventArgs e)
        {
            if (_changed)
            {
                Save();
            }
        }

        /// <summary>
        /// Case and outer spaces are ignored, so " Next " gives Next; any other word, "action"
        /// included, gives Action.
        /// </summary>
        private Node.ENodeStatus ConvertToStatus(string status)
        {
            switch (status.Trim().ToLower())
            {
                case "inbox": return Node.ENodeStatus.Inbox;
                case "next": return Node.ENodeStatus.Next;
                case "hold": return Node.ENodeStatus.Hold;
                case "someday": return Node.ENodeStatus.Someday;
                case "done": return Node.ENodeStatus.Done;
                default: return Node.ENodeStatus.Action;
            }
        }

        /// <summary>
        /// Several enum names share one value, so NextAction and InProgress write "next", Reference
        /// writes "inbox", and the only unlisted value, 3, writes "action"; reading the word back
        /// with ConvertToStatus gives the same value.
        /// </summary>
        private string GetNodeStatusString(Node.ENodeStatus status)
        {
            switch (status)
            {
                case Node.ENodeStatus.Inbox: return "inbox";
                case Node.ENodeStatus.Next: return "next";
                case Node.ENodeStatus.Hold: return "hold";
                case Node.ENodeStatus.Someday: return "someday";
                case Node.ENodeStatus.Done: return "done";
                default: return "action";
            }
        }

        /// <summary>
        /// Names are matched without regard to case; text that matches no name gives Medium.
        /// </summary>
        private Node.EPriority ConvertToPriority(string priority)
        {
            Node.EPriority result;
            return Enum.TryParse(priority.Trim(), true, out result) ? result : Node.EPriority.Medium;
        }

        #endregion

        #region Next Actions

        /// <summary>Records a change to a node: its modified time, and the Next Actions order.</summary>
        internal void NodeChanged(Node n)
        {
            n.LastModified = DateTime.Now;
            // Any change may alter the sort order, so the next SortNextActions call must recompute
            // it.
            treeViewNextActionsSorted = false;
        }

        /// <summary>
        /// Adds the action and all its sub-actions, skipping any already listed so that repeated
        /// inserts leave no duplicates; the shown list picks them up only when SortNextActions
        /// rebuilds it.
        /// </summary>
        internal void InsertToNextActions(Node n)
        {
            if (!_nextactionsList.Contains(n))
            {
                _nextactionsList.Add(n);
            }
            foreach (Node child in n.Nodes)
            {
                InsertToNextActions(child);
            }
            treeViewNextActionsSorted = false;
        }

        /// <summary>
        /// Removes the action and all its sub-actions from both the sort list and the shown model.
        /// </summary>
        internal void DeleteFromNextActions(Node n)
        {
            _nextactionsList.Remove(n);
            _modelNextActions.Nodes.Remove(n);
            foreach (Node child in n.Nodes)
            {
                DeleteFromNextActions(child);
            }
            treeViewNextActionsSorted = false;
        }

        internal void SortNextActions()
        {
            // Nothing is done when no change has been recorded since the last sort.
            if (treeViewNextActionsSorted) return;

            // Scores are refreshed from the top-level actions down, so every action in the outline
            // gets a current score before the sort compares them.
            foreach (Node n in _model.Nodes)
            {
                n.ComputeSortScore();
            }
            // Ordinal order of the score strings: a Next action at top-level index 2 scores
            // "0.00002." and comes before an Action at index 0, "1.00000."; the five-digit padding
            // puts index 10 after index 9.
            _nextactionsList.Sort(delegate (Node a, Node b) { return string.CompareOrdinal(a.SortScore, b.SortScore); });

            treeViewNextActions.BeginUpdate();
            // Clear also drops the _noNode row, so it is put back after the sorted actions when it
            // was there.
            bool noMatch = _modelNextActions.Nodes.Contains(_noNode);
            _modelNextActions.Nodes.Clear();
            foreach (Node n in _nextactionsList)
            {
                _modelNextActions.Nodes.Add(n);
            }
            if (noMatch)
            {
                _modelNextActions.Nodes.Add(_noNode);
            }
            // The rebuilt rows are new, so their heights are set again.
            foreach (TreeNodeAdv tna in treeViewNextActions.Root.Children)
            {
                SetHeight((Node)tna.Tag, tna);
            }
            treeViewNextActions.EndUpdate();
            treeViewNextActionsSorted = true;
        }

        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 is the outline and any other tab is Next Actions; this must be set before the
            // selection handler runs, because that handler ignores every tree other than
            // treeViewCurrent.
            treeViewCurrent = tabControlMain.SelectedIndex == 0 ? treeViewOutline : treeViewNextActions;
            SortNextActions();
            Refilter(false);
            treeView_SelectionChanged(treeViewCurrent, EventArgs.Empty);
        }

        #endregion

        #region Edit

        private void MoveUp()
        {
            List<TreeNodeAdv> block = SelectedSiblings();
            // Nothing moves when the block is already first under its parent; with A, B, C, D and
            // C, D selected, the result is A, C, D, B.
            if (block.Count > 0 && block[0].PreviousNode != null)
            {
                // Moving the action above the selection to below it moves the selection up one place.
                MoveNodes(new List<TreeNodeAdv> { block[0].PreviousNode }, ((Node)block[0].Tag).Parent, block[0].Parent, block[block.Count - 1].Index, EMoveDirection.EMoveUp);
            }
        }

        private void MoveDown()
        {
            List<TreeNodeAdv> block = SelectedSiblings();
            // The mirror of MoveUp: the row just below the block goes to the block's first place,
            // and nothing happens when the block is already last.
            if (block.Count > 0 && block[block.Count - 1].NextNode != null)
            {
                MoveNodes(new List<TreeNodeAdv> { block[block.Count - 1].NextNode }, ((Node)block[0].Tag).Parent, block[0].Parent, block[0].Index, EMoveDirection.EMoveDown);
            }
        }

        /// <summary>The selected rows that share the first selected row's parent, in outline order.</summary>
        private List<TreeNodeAdv> SelectedSiblings()
        {
            List<TreeNodeAdv> block = new List<TreeNodeAdv>();
            foreach (TreeNodeAdv tna in treeViewOutline.SelectedNodes)
            {
                // Selected rows under any other parent are left out, so a mixed selection moves
                // only the first selected row's siblings.
                if (tna.Parent == treeViewOutline.SelectedNodes[0].Parent)
                {
                    block.Add(tna);
                }
            }
            // Sorting by index makes the first and last entries the top and bottom of the block,
            // whatever order SelectedNodes gives.
            block.Sort(delegate (TreeNodeAdv a, TreeNodeAdv b) { return a.Index.CompareTo(b.Index); });
            return block;
        }

        private void toolStripButtonLeft_Click(object sender, EventArgs e) { MoveLeft(); }

        private void toolStripButtonRight_Click(object sender, EventArgs e) { MoveRight(); }

        private void toolStripButtonUp_Click(object sender, EventArgs e) { MoveUp(); }

        private void toolStripButtonDown_Click(object sender, EventArgs e) { MoveDown(); }

        private void menuItemCopy_Click(object sender, EventArgs e)
        {
            // A new copy replaces the old one; the actions are kept, not the rows, so copying
            // works from either tab.
            _copiedNodes.Clear();
            foreach (TreeNodeAdv tna in treeViewCurrent.SelectedNodes)
            {
                _copiedNodes.Add(tna.Tag);
            }
        }

        private void menuItemPaste_Click(object sender, EventArgs e)
        {
            // Pasting is done only on the outline tab; each copied action is added by its own
            // command and handed to CommandPerformed separately.
            if (tabControlMain.SelectedIndex != 0) return;
            foreach (Node original in _copiedNodes)
            {
                Changed(false);
                AddNodeCommand command = new AddNodeCommand(this, original, AddNodeCommand.EActionType.EAT_Action);
                command.Do();
                CommandPerformed(command);
            }
            this.Refresh();
        }

        private void menuItemExpand_Click(object sender, EventArgs e)
        {
            treeViewOutline.ExpandAll();
        }

        private void menuItemCollapse_Click(object sender, EventArgs e)
        {
            treeViewOutline.CollapseAll();
        }

        private void toolStripButtonTags_Click(object sender, EventArgs e)
        {
            ClearTagsFilter();
        }

        private void toolStripButtonUsers_Click(object sender, EventArgs e)
        {
            ClearUsersFilter();
        }

        #endregion

        #region Note and log

        private void treeView_SelectionChanged(object sender, EventArgs e)
        {
            TreeViewAdv tree = (TreeViewAdv)sender;
            // Both trees share this handler, and events from the tree of the tab not shown are
            // ignored.
            if (tree != treeViewCurrent) return;
            Node n = tree.SelectedNode == null ? null : tree.SelectedNode.Tag as Node;
            // Set before the note box is filled, so the TextChanged that filling raises compares
            // against this action's own note and changes nothing.
            treeViewPreviousSelectedNode = n;
            errorProviderTime.SetError(textBoxDuration, "");
            textBoxNote.Text = n == null ? "" : n.Note;
            listViewLog.Items.Clear();
            if (n != null && n.LogHistory != null)
            {
                foreach (Node.LogEntity entry in n.LogHistory)
                {
                    listViewLog.Items.Add(new ListViewItem(new string[] { entry.text, entry.duration, entry.time }));
                }
            }
        }

        private void textBoxNote_TextChanged(object sender, EventArgs e)
        {
            Node n = treeViewPreviousSelectedNode;
            // Only a real difference counts, so filling the box on a selection change does not
            // mark the file changed, and typing with nothing selected changes nothing.
            if (n != null && n.Note != textBoxNote.Text)
            {
                n.Note = textBoxNote.Text;
                NodeChanged(n);
                Changed(false);
            }
        }

        private void buttonLog_Click(object sender, EventArgs e)
        {
            Node n = treeViewPreviousSelectedNode;
            string duration = textBoxDuration.Text.Trim();
            // The duration is checked before the selection, so a bad one is flagged even with no
            // action selected; empty is allowed, "1.5h" and "30m" pass, and "30" fails for want of
            // a unit.
            if (duration.Length > 0 && Node.ParseDuration(duration) == null)
            {
                errorProviderTime.SetError(textBoxDuration, "Enter a number followed by w, d, h or m, such as 30m.");
                return;
            }
            errorProviderTime.SetError(textBoxDuration, "");
            if (n == null) return;

            Node.LogEntity entry;
            entry.text = textBoxLog.Text;
            entry.duration = duration;
            // The time is the local time as a string in the current culture's format.
            entry.time = DateTime.Now.ToString();
            // An action has no log list until its first entry.
            if (n.LogHistory == null)
            {
                n.LogHistory = new List<Node.LogEntity>();
            }
            n.LogHistory.Add(entry);
            listViewLog.Items.Add(new ListViewItem(new string[] { entry.text, entry.duration, entry.time }));
            textBoxLog.Clear();
            textBoxDuration.Clear();
            NodeChanged(n);
            Changed(false);
        }

        private void tabControlMinor_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The strip is the tab header plus 8: with a header 18 high a 150 panel collapses to
            // 26, and the next double-click restores 150.
            int strip = tabControlMinor.ItemSize.Height + 8;
            if (Panel2Height > strip)
            {
                _panel2Expanded = Panel2Height;
                Panel2Height = strip;
            }
            else
            {
                Panel2Height = _panel2Expanded;
            }
        }

        #endregion

        #region Start-up

        internal void SetupHotKey()
        {
            // The setting's first character, upper-cased, is cast to Keys, whose letter values
            // equal the capital letter codes: "r" gives Keys.R.
            globalRapidEntryHotKey.Key = (Keys)char.ToUpper(Settings.RapidEntryHotKey[0]);
        }

        private void CreateStartupAlerts()
        {
            if (!Settings.ShowAlertsOnStartup) return;
            foreach (TreeNodeAdv tna in treeViewOutline.AllNodes)
            {
                Node n = (Node)tna.Tag;
                // Next and Action always count, Hold and Someday only with extra alerts on, and
                // Inbox and Done never get an overdue alert.
                bool due = n.Status == Node.ENodeStatus.Next || n.Status == Node.ENodeStatus.Action ||
                    (Settings.CreateExtraAlerts && (n.Status == Node.ENodeStatus.Hold || n.Status == Node.ENodeStatus.Someday));
                Alert alert = new Alert(tna);
                // An action starting today is alerted, when that setting is on, whatever its
                // status, as long as it is not done.
                if ((due && n.Overdue) || (Settings.AlertTodaysActions && n.Status != Node.ENodeStatus.Done && alert.StartsToday()))
                {
                    _alertIcon.AddAlert(alert);
                }
            }
        }

        private void DeleteOldDoneActions()
        {
            if (Settings.DeleteDoneActions <= 0) return;
            // With the setting at 30, done actions completed more than 30 days before now are
            // deleted; one with no completed date is kept.
            DateTime before = DateTime.Now.AddDays(-Settings.DeleteDoneActions);
            _doneOldActions.Clear();
            foreach (TreeNodeAdv tna in treeViewOutline.AllNodes)
            {
                Node n = (Node)tna.Tag;
                if (n.Status == Node.ENodeStatus.Done && n.CompletedDate != DateTime.MinValue && n.CompletedDate < before)
                {
                    _doneOldActions.Add(tna);
                }
            }
            if (_doneOldActions.Count > 0 && ConfirmDeletes(false))
            {
                // One command holds all the old actions, so a single undo brings them all back;
                // Redo carries out the deletion for the first time.
                DeleteNodeCommand command = new DeleteNodeCommand(this, (TreeNodeAdv[])_doneOldActions.ToArray(typeof(TreeNodeAdv)));
                command.Redo();
                CommandPerformed(command);
                Changed(false);
            }
        }

        /// <summary>The outline's rows of the given rows' actions (the Next Actions tab shows the same actions).</summary>
        private TreeNodeAdv[] OutlineRows(IList<TreeNodeAdv> rows)
        {
            TreeNodeAdv[] result = new TreeNodeAdv[rows.Count];
            for (int i = 0; i < rows.Count; i++)
            {
                // Rows are matched through their Tag, so the result has the same length and order
                // as the rows given.
                result[i] = treeViewOutline.FindNodeByTag(rows[i].Tag);
            }
            return result;
        }

        private void menuItemCheckVersion_Click(object sender, EventArgs e)
        {
            CheckVersionSync();
        }

        #endregion
    }
}
