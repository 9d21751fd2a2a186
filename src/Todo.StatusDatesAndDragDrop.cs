using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Serialization;
using Aga.Controls.Tree;
using MRUSample;

namespace Todo
{
    /// <summary>
    /// This is a Getting Things Done Software Program.
    /// </summary>
    public partial class Todo : System.Windows.Forms.Form, IMRUClient
    {
        #region NewUserWork

        /// <summary>
        /// A mouse-down on a tag item clears the flag, so TagsDropDown_Closing cancels the close
        /// that follows the click and the menu stays open while tags are toggled.
        /// </summary>
        private void tagMenu_MouseDown(object sender, MouseEventArgs e) { _tagsMenuMayClose = false; }

        /// <summary>
        /// Builds one checkable user entry. Its mouse-down keeps the users menu open, and checking
        /// or unchecking it edits the Users of every selected row.
        /// </summary>
        private ToolStripMenuItem CreateNewUserItem(string text)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.CheckOnClick = true;
            item.MouseDown += userMenu_MouseDown;
            item.CheckedChanged += userMenu_CheckedChanged;
            return item;
        }

        /// <summary>
        /// Does nothing while _isEditingUsers is set, so changing a check from code does not edit
        /// any action.
        /// </summary>
        private void userMenu_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isEditingUsers)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                // The three arrays are index-aligned by selection order and feed one
                // EditTagsCommand. A row that needed no change is still recorded, with its old
                // value equal to its new one.
                TreeNodeAdv[] nodes = new TreeNodeAdv[treeViewCurrent.SelectedNodes.Count];
                string[] oldUsers = new string[treeViewCurrent.SelectedNodes.Count];
                string[] newUsers = new string[treeViewCurrent.SelectedNodes.Count];

                int index = 0;
                Node node;

                foreach (TreeNodeAdv selectedNode in treeViewCurrent.SelectedNodes)
                {
                    node = (Node)selectedNode.Tag;
                    nodes[index] = selectedNode;
                    oldUsers[index] = node.Users;

                    // Users is one string of names, each followed by a comma and led by a comma,
                    // such as ",alpha,beta,". Searching for ",name," matches whole names only, so
                    // "al" never matches inside "alpha".
                    if (item.CheckState == CheckState.Checked && !node.Users.Contains("," + item.Text + ","))
                    {
                        // An empty list gets its leading comma here. Otherwise the name is
                        // appended after the existing trailing comma, for example ",alpha," +
                        // "beta," gives ",alpha,beta,".
                        if (string.IsNullOrEmpty(node.Users))
                        {
                            node.Users = "," + item.Text + ",";
                        }
                        else
                        {
                            node.Users += item.Text + ",";
                        }
                        Changed(false);
                    }
                    else if (item.CheckState != CheckState.Checked && node.Users.Contains("," + item.Text + ","))
                    {
                        // Replacing ",beta," with "," keeps the format: ",alpha,beta," becomes
                        // ",alpha,". Removing the last name leaves ",", which a later check
                        // extends to ",alpha,".
                        node.Users = node.Users.Replace("," + item.Text + ",", ",");
                        Changed(false);
                    }

                    newUsers[index] = node.Users;
                    index++;
                }

                // One command covers the whole selection, so one undo reverts every row touched by
                // this check.
                CommandPerformed(new EditTagsCommand(this, nodes, oldUsers, newUsers, true));
            }
        }

        private void userMenu_MouseDown(object sender, MouseEventArgs e) { _usersMenuMayClose = false; }
        #endregion

        #region Drag and Drop
        /// <summary>
        /// Starts a move drag with the dragged item as the data. DragEnter and DragDrop expect that
        /// data as a TreeNodeAdv array.
        /// </summary>
        private void viewTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeViewAdv tree = sender as TreeViewAdv;
            tree.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void viewTree_DragEnter(object sender, DragEventArgs e)
        {
            // only the outline's own actions are taken; a file or text from elsewhere is refused
            e.Effect = e.Data.GetDataPresent(typeof(TreeNodeAdv[])) ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// Moves the dragged rows either into the drop row as children (Inside) or among the drop
        /// row's siblings (Before or After). The whole drop becomes one MoveCommand. BeginUpdate
        /// holds repainting until the end, so each early return must call EndUpdate too.
        /// </summary>
        private void viewTree_DragDrop(object sender, DragEventArgs e)
        {
            TreeViewAdv tree = sender as TreeViewAdv;
            tree.BeginUpdate();

            TreeNodeAdv[] nodes = (TreeNodeAdv[])e.Data.GetData(typeof(TreeNodeAdv[]));
            Node dropNode = tree.DropPosition.Node.Tag as Node;

            ArrayList dragNodes = new ArrayList(nodes.Length);
            ArrayList oldIndexes = new ArrayList(nodes.Length);
            ArrayList newIndexes = new ArrayList(nodes.Length);
            ArrayList oldParents = new ArrayList(nodes.Length);

            TreeNodeAdv newParent = null;
            int movedCount = 0;

            // Dropping into the top Inbox node, or into a direct child of it, is refused entirely.
            if (tree.DropPosition.Position == NodePosition.Inside)
            {
                if (TopInboxNode(dropNode) || TopInboxNode(dropNode.Parent))
                {
                    tree.EndUpdate();
                    return;
                }
                else
                {

                    bool expand = false;
                    foreach (TreeNodeAdv n in nodes)
                    {
                        Node draggedNode = n.Tag as Node;

                        // A dragged action is skipped when it is the top Inbox, comes right after
                        // it, is the drop target itself, or contains the target. The last two
                        // checks keep an action from being moved under itself.
                        if (!TopInboxNode(draggedNode) && !TopInboxNode(draggedNode.PreviousNode) && draggedNode != dropNode && !draggedNode.Contains(dropNode))
                        {
                            newParent = tree.DropPosition.Node;
                            dragNodes.Add(n);
                            // Earlier moves have already shifted later siblings up. Adding
                            // movedCount restores the index from before the drop: rows at 2 and 5
                            // of one parent give 2, then 4 + 1 = 5.
                            oldIndexes.Add(n.Index + movedCount);
                            oldParents.Add(n.Parent);
                            Changed(false);
                            draggedNode.Parent = dropNode;
                            NodeChanged(draggedNode);
                            SetHeight(draggedNode, n);
                            expand = true;
                            newIndexes.Add(draggedNode.Index);
                            movedCount++;
                        }
                    }

                    if (expand)
                    {
                        // The target row is expanded only if at least one action moved into it.
                        tree.DropPosition.Node.IsExpanded = true;
                    }
                }
            }
            else
            {
                // For Before and After, the new parent is the drop row's parent, on both the model
                // side (parentNode) and the row side (newParent).
                Node parentNode = dropNode.Parent;
                newParent = tree.DropPosition.Node.Parent;
                if (TopInboxNode(dropNode) || TopInboxNode((Node)newParent.Tag))
                {
                    tree.EndUpdate();
                    return;
                }
                else
                {
                    Node insertBeforeNode = dropNode;

                    if (tree.DropPosition.Position == NodePosition.After)
                    {
                        // With After, insertion goes before the drop row's next sibling. A null
                        // value means appending at the end.
                        insertBeforeNode = dropNode.NextNode;
                    }
                    // Dropping after an action that is itself dragged means after the next one that is not.
                    while (insertBeforeNode != null && Array.Exists(nodes, t => t.Tag == insertBeforeNode))
                    {
                        insertBeforeNode = insertBeforeNode.NextNode;
                    }

                    // First pass: every eligible dragged action is detached, and its old parent
                    // and index are recorded. The Contains test on parentNode keeps an action from
                    // becoming its own descendant.
                    foreach (TreeNodeAdv n in nodes)
                    {
                        Node draggedNode = n.Tag as Node;
                        if (!TopInboxNode(draggedNode))
                        {
                            if (!TopInboxNode(insertBeforeNode))
                            {
                                if (draggedNode != parentNode && !draggedNode.Contains(parentNode))
                                {
                                    dragNodes.Add(n);
                                    oldParents.Add(n.Parent);
                                    oldIndexes.Add(n.Index + movedCount);
                                    draggedNode.Parent = null;
                                    movedCount++;
                                }
                            }
                        }
                    }

                    // The place is found once the dragged actions are out, so their going does not shift it.
                    int insertIndex = parentNode.Nodes.IndexOf(insertBeforeNode);
                    foreach (TreeNodeAdv n in nodes)
                    {
                        Node draggedNode = n.Tag as Node;
                        if (!TopInboxNode(draggedNode))
                        {
                            if (!TopInboxNode(insertBeforeNode))
                            {
                                if (draggedNode != parentNode && !draggedNode.Contains(parentNode))
                                {
                                    // IndexOf gives -1 when insertBeforeNode is null, so the
                                    // actions are appended. Otherwise they go in one after
                                    // another, in the array's order, from insertIndex. Example:
                                    // dropping A and C after B among A B C D skips C to D; with A
                                    // and C removed, D is at 1, giving B A C D.
                                    if (insertIndex == -1)
                                    {
                                        Changed(false);
                                        parentNode.Nodes.Add(draggedNode);
                                        NodeChanged(draggedNode);
                                    }
                                    else
                                    {
                                        Changed(false);
                                        parentNode.Nodes.Insert(insertIndex, draggedNode);
                                        NodeChanged(draggedNode);
                                        insertIndex++;
                                    }

                                    newIndexes.Add(draggedNode.Index);
                                }   
                                SetHeight(draggedNode, n);
                            }
                        }
                    }
                }
            }

            // The MoveCommand is recorded even if every dragged action was refused, in which case
            // its lists are empty.
            CommandPerformed(new MoveCommand(this, dragNodes, newParent, oldParents, oldIndexes, newIndexes));
            tree.EndUpdate();
        }
        #endregion
        #region NodeDateTime
        /// <summary>
        /// Opens the due-date picker at the click point, but only when no picker is open. The
        /// Disposed handler is attached before Show, so any way the picker closes clears _isPopped.
        /// Deactivate disposes it, so clicking elsewhere closes it.
        /// </summary>
        private void _dueDate_OnMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            if (!_isPopped && e.Button == MouseButtons.Left)
            {
                _duePick = new NodeDateTimePicker(DUE_DATE_TEXT, true);
                _duePick.Deactivate += _datePick_Deactivate;
                _duePick.Disposed += new EventHandler(pick_Disposed);
                _duePick.Calendar.DateSelected += DueCalendar_DateSelected;
                _duePick.NoDate.Click += NoDate_Click;
                _isPopped = true;
                _duePick.Location = PointToScreen(e.Location);
                _duePick.Show();
                _duePick.Activate();
            }
        }

        /// <summary>
        /// "No date" stores DateTime.MinValue, which this code uses as the no-date value. Each
        /// selected row's old date is kept for the undo command.
        /// </summary>
        private void NoDate_Click(object sender, EventArgs e)
        {
            TreeNodeAdv[] nodes = new TreeNodeAdv[treeViewCurrent.SelectedNodes.Count];
            DateTime[] oldDates = new DateTime[treeViewCurrent.SelectedNodes.Count];
            int index = 0;
            Node node;

            foreach (TreeNodeAdv selectedNode in treeViewCurrent.SelectedNodes)
            {
                node = (Node)selectedNode.Tag;
                nodes[index] = selectedNode;
                oldDates[index] = node.DueDate;
                index++;
                node.DueDate = DateTime.MinValue;
            }

            // With nothing selected, no command is recorded. The picker is still disposed, which
            // clears _isPopped through pick_Disposed.
            if (nodes.Length > 0)
                CommandPerformed(new EditDateCommand(this, nodes, oldDates, DateTime.MinValue, false));

            Changed(false);
            _duePick.Dispose();
        }

        private void _datePick_Deactivate(object sender, EventArgs e)
        {
            ((NodeDateTimePicker)sender).Dispose();
        }

        /// <summary>
        /// The new due date is the calendar's start date plus only the hour of the time picker;
        /// minutes are dropped. A picked 14:45 on a given day stores 14:00 of that day.
        /// </summary>
        private void DueCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            TreeNodeAdv[] nodes = new TreeNodeAdv[treeViewCurrent.SelectedNodes.Count];
            DateTime[] oldDates = new DateTime[treeViewCurrent.SelectedNodes.Count];
            int index = 0;
            Node node;

            foreach (TreeNodeAdv selectedNode in treeViewCurrent.SelectedNodes)
            {
                node = (Node)selectedNode.Tag;
                nodes[index] = selectedNode;
                oldDates[index] = node.DueDate;
                index++;
                node.DueDate = e.Start;
                node.DueDate = node.DueDate.AddHours(_duePick.TimePicker.Value.Hour);
            }

            // The command's new value repeats the same date-plus-hour sum as the loop, so undo and
            // redo use the same value that was stored.
            if (nodes.Length > 0)
                CommandPerformed(new EditDateCommand(this, nodes, oldDates, e.Start.AddHours(_duePick.TimePicker.Value.Hour), false));

            Changed(false);

            _duePick.Dispose();
        }

        /// <summary>
        /// Opens the begin-date picker the same way as the due-date one. It shares _isPopped, so
        /// only one of the two pickers can be open at a time.
        /// </summary>
        private void _beginDate_OnMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            if (!_isPopped && e.Button == MouseButtons.Left)
            {
                _beginPick = new NodeDateTimePicker(START_DATE_TEXT, false);
                _beginPick.Disposed += new EventHandler(pick_Disposed);
                _beginPick.Deactivate += _datePick_Deactivate;
                _beginPick.Calendar.DateSelected += BeginCalendar_DateSelected;
                _beginPick.NoDate.Click += BeginNoDate_Click;
                _isPopped = true;
                _beginPick.Location = PointToScreen(e.Location);
                _beginPick.Show();
                _beginPick.Activate();
            }
        }

        /// <summary>
        /// Clears begin dates to DateTime.MinValue like NoDate_Click, but also recalculates each
        /// row's height and repaints the form afterwards.
        /// </summary>
        private void BeginNoDate_Click(object sender, EventArgs e)
        {
            TreeNodeAdv[] nodes = new TreeNodeAdv[treeViewCurrent.SelectedNodes.Count];
            DateTime[] oldDates = new DateTime[treeViewCurrent.SelectedNodes.Count];
            int index = 0;
            Node node;

            foreach (TreeNodeAdv selectedNode in treeViewCurrent.SelectedNodes)
            {
                node = (Node)selectedNode.Tag;
                nodes[index] = selectedNode;
                oldDates[index] = node.BeginDate;
                index++;
                node.BeginDate = DateTime.MinValue;
                SetHeight(node, selectedNode);
            }

            if (nodes.Length > 0)
                CommandPerformed(new EditDateCommand(this, nodes, oldDates, DateTime.MinValue, true));

            Changed(false);
            _beginPick.Dispose();
            this.Refresh();
        }

        /// <summary>
        /// Same date-plus-hour rule as DueCalendar_DateSelected. Row height and icon are refreshed
        /// for each row, because they are set again here after BeginDate changes.
        /// </summary>
        private void BeginCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            TreeNodeAdv[] nodes = new TreeNodeAdv[treeViewCurrent.SelectedNodes.Count];
            DateTime[] oldDates = new DateTime[treeViewCurrent.SelectedNodes.Count];
            int index = 0;
            Node node;

            foreach (TreeNodeAdv selectedNode in treeViewCurrent.SelectedNodes)
            {
                node = (Node)selectedNode.Tag;
                nodes[index] = selectedNode;
                oldDates[index] = node.BeginDate;
                index++;
                node.BeginDate = e.Start;
                node.BeginDate = node.BeginDate.AddHours(_beginPick.TimePicker.Value.Hour);
                SetHeight(node, selectedNode);
                SetImage(node);
            }

            if (nodes.Length > 0)
                CommandPerformed(new EditDateCommand(this, nodes, oldDates, e.Start.AddHours(_beginPick.TimePicker.Value.Hour), true));

            Changed(false);

            _beginPick.Dispose();
        }

        /// <summary>
        /// The only place that clears _isPopped, so the pickers' click handlers open a new picker
        /// only after the old one is disposed.
        /// </summary>
        private void pick_Disposed(object sender, EventArgs e)
        {
            _isPopped = false;
        }
        #endregion
        #region Status and Priority
        /// <summary>
        /// Remembers the clicked row in the menu's Tag and shows the status menu at the cursor. The
        /// menu handlers then work on the current selection.
        /// </summary>
        private void _nodeIcon_OnMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                iconMenu.Tag = e.Node;
                iconMenu.Show(PointToScreen(e.Location), ToolStripDropDownDirection.BelowRight);
            }
        }

        private void _nodePriorityText_OnMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                priorityMenu.Tag = e.Node;
                priorityMenu.Show(PointToScreen(e.Location), ToolStripDropDownDirection.BelowRight);
            }
        }

        /// <summary>
        /// Moves a Done action down to just above the first Done sibling below it, or to the end if
        /// there is none. The index is taken before the action is detached: with [X, a, b, Done],
        /// newIndex is 3 - 1 = 2, and removing X then inserting at 2 gives [a, b, X, Done].
        /// </summary>
        private void BubbleDownDoneActions(TreeNodeAdv tna)
        {
            Node node = tna.Tag as Node;
            Node parentNode = node.Parent;
            TreeNodeAdv parentTNA = tna.Parent;
            // Count - 1 is the last slot once the action itself is removed, so without a Done
            // sibling below it, the action ends up last.
            int newIndex = parentTNA.Children.Count-1;

            foreach (TreeNodeAdv childTNA in parentTNA.Children)
            {
                Node childNode = (Node)childTNA.Tag;
                if (childTNA.Index > tna.Index && childNode.Status == Node.ENodeStatus.Done)
                {
                    newIndex = childTNA.Index - 1;
                    break;
                }
            }

            // Moves only downward. An action already at or below the target stays where it is.
            if (node.Index < newIndex)
            {
                node.Parent = null;
                node.SetParent(parentNode, newIndex);
            }
        }

        /// <summary>
        /// Moves a NextAction up to the end of the leading run of NextAction and Reference
        /// siblings. With [Ref, Next, Action, OnHold, Next], newIndex is 2, and the last entry is
        /// moved to index 2.
        /// </summary>
        private void BubbleUpNextActions(TreeNodeAdv tna)
        {
            Node node = tna.Tag as Node;
            Node parentNode = node.Parent;
            TreeNodeAdv parentTNA = tna.Parent;
            // If every sibling is NextAction or Reference, newIndex stays 0 and the action moves
            // to the top.
            int newIndex = 0;

            foreach (TreeNodeAdv childTNA in parentTNA.Children)
            {
                Node childNode = (Node)childTNA.Tag;
                if (childNode.Status != Node.ENodeStatus.NextAction && childNode.Status != Node.ENodeStatus.Reference)
                {
                    newIndex = childTNA.Index;
                    break;
                }
            }

            if (node.Index > newIndex)
            {
                node.Parent = null;
                node.SetParent(parentNode, newIndex);
            }
        }

        /// <summary>
        /// Orders by the numeric value of the status enum. newIndex ends at the last sibling, in
        /// child order, that is either below with a higher value or above with a lower one. For
        /// values [1, 3, 2*, 0, 4], index 0 matches first, then index 4, so the starred action is
        /// reinserted at 4, which is the end once it is detached.
        /// </summary>
        private void BubbleActionsStatus(TreeNodeAdv tna)
        {
            Node node = tna.Tag as Node;
            Node parentNode = node.Parent;
            TreeNodeAdv parentTNA = tna.Parent;
            int nodeStatusPriority = (int)node.Status;
            int newIndex = tna.Index;

            foreach (TreeNodeAdv childTNA in parentTNA.Children)
            {
                Node childNode = (Node)childTNA.Tag;
                int childNodeStatusPriority = (int)childNode.Status;
                if ((childTNA.Index > tna.Index && childNodeStatusPriority > nodeStatusPriority) || ((childTNA.Index < tna.Index && childNodeStatusPriority < nodeStatusPriority)))
                {
                    newIndex = childTNA.Index;
                }
            }

            if (node.Index != newIndex)
            {
                node.Parent = null;
                node.SetParent(parentNode, newIndex);
            }
        }

        /// <summary>
        /// Sets the status on this row and, recursively, on every row below it. So marking a
        /// project Done marks its whole subtree Done.
        /// </summary>
        private void ChangeNodeIcon(TreeNodeAdv tna, Node.ENodeStatus newStatus)
        {
            TreeNodeAdv[] rows = new TreeNodeAdv[1];
            Node.ENodeStatus[] oldStatus = new Node.ENodeStatus[1];

            Node node = (Node)tna.Tag;
            rows[0] = tna;
            oldStatus[0] = node.Status;
            node.Status = newStatus;
            SetImage(node);
            // Done stamps CompletedDate with the current time. Any other status clears
            // CompletedDate back to MinValue.
            if (node.Status == Node.ENodeStatus.Done)
            {
                node.CompletedDate = DateTime.Now;
            }
            else
            {
                node.CompletedDate = DateTime.MinValue;
                if (node.Status == Node.ENodeStatus.NextAction)
                {
                    // A NextAction without a begin date starts now. If it has a duration, the due
                    // date is begin plus duration, for example begin 09:00 with a two-hour
                    // duration gives 11:00.
                    if (node.BeginDate == DateTime.MinValue)
                    {
                        node.BeginDate = DateTime.Now;
                    }
                    if (node.Duration != "")
                    {
                        node.DueDate = node.BeginDate + node.DurationTimeSpan;
                    }
                }
            }

            // While a batch is open, the row and its old status are only collected. Without one,
            // each row, each child included, gets its own EditStatusCommand.
            if (_statusBatch != null)
            {
                _statusBatch.Add(tna);
                _statusBatchOld.Add(oldStatus[0]);
            }
            else
            {
                CommandPerformed(new EditStatusCommand(this, rows, oldStatus, newStatus));
            }
            foreach (TreeNodeAdv child in tna.Children)
            {
                ChangeNodeIcon(child, newStatus);
            }
        }

        /// <summary>
        /// Applies the status to the rows that OutlineRows returns for the selection. It then
        /// reorders each row among its siblings by its new status. Those moves happen after the
        /// batch command is built and are not part of it.
        /// </summary>
        private void IconMenuItemClick(Node.ENodeStatus newStatus)
        {
            int index = 0;
            TreeNodeAdv[] nodes = new TreeNodeAdv[treeViewCurrent.SelectedNodes.Count];
            Node node;
            // Opens a batch only if the caller has not already done so. ownBatch makes sure only
            // the caller that opened a batch closes it.
            bool ownBatch = OpenStatusBatch();
            foreach (TreeNodeAdv n in OutlineRows(treeViewCurrent.SelectedNodes))
            {
                ChangeNodeIcon(n, newStatus);
                node = (Node)n.Tag;
                NodeChanged(node);
                nodes[index] = n;
                index++;
            }
            if (ownBatch)
            {
                CloseStatusBatch(newStatus);
            }
            foreach (TreeNodeAdv nodeAdv in nodes)
            {
                Node childNode = (Node)nodeAdv.Tag;
                if (childNode.Status == Node.ENodeStatus.Done)
                {
                    BubbleDownDoneActions(nodeAdv);
                }
                else if (childNode.Status == Node.ENodeStatus.NextAction)
                {
                    BubbleUpNextActions(nodeAdv);
                }
                else
                {
                    BubbleActionsStatus(nodeAdv);
                }
            }
            Changed(false);
        }

        /// <summary>One click is one undo step, however many actions and sub-actions it changes: false when the click's batch is open already.</summary>
        private bool OpenStatusBatch()
        {
            if (_statusBatch != null)
            {
                return false;
            }
            // _statusBatchOld stays aligned with _statusBatch by index, because ChangeNodeIcon
            // always adds to both together.
            _statusBatch = new System.Collections.Generic.List<TreeNodeAdv>();
            _statusBatchOld = new System.Collections.Generic.List<Node.ENodeStatus>();
            return true;
        }

        /// <summary>
        /// Records the collected rows as one EditStatusCommand, skipped if nothing was collected.
        /// Setting _statusBatch to null ends the batch; _statusBatchOld is replaced on the next
        /// open.
        /// </summary>
        private void CloseStatusBatch(Node.ENodeStatus newStatus)
        {
            if (_statusBatch.Count > 0)
            {
                CommandPerformed(new EditStatusCommand(this, _statusBatch.ToArray(), _statusBatchOld.ToArray(), newStatus));
            }
            _statusBatch = null;
        }

        private void nextActionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IconMenuItemClick(Node.ENodeStatus.NextAction);
        }

        private void actionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IconMenuItemClick(Node.ENodeStatus.Action);
        }

        private void onHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IconMenuItemClick(Node.ENodeStatus.OnHold);
        }

        /// <summary>
        /// Opens the batch itself, so IconMenuItemClick does not close it. Parents that become
        /// complete are then added to the same undo step.
        /// </summary>
        private void doneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenStatusBatch();
            IconMenuItemClick(Node.ENodeStatus.Done);
            int index = 0;
            TreeNodeAdv[] nodes = new TreeNodeAdv[treeViewCurrent.SelectedNodes.Count];
            Node node;
            foreach (TreeNodeAdv n in treeViewCurrent.SelectedNodes)
            {
                node = (Node)n.Tag;
                int doneCount = 0;

                // Counts the selected action's siblings, itself included, that are now Done.
                foreach (Node childNode in node.Parent.Nodes)
                {
                    if (childNode.Status == Node.ENodeStatus.Done)
                    {
                        doneCount++;
                    }
                }
                
                // top-level actions have the model's hidden root as parent, which has no row
                if (doneCount == node.Parent.Nodes.Count && node.Parent.Parent != null)
                {
                    // The parent's row is looked up in the outline tree. Marking it Done also
                    // marks all its children again through ChangeNodeIcon's recursion. Only one
                    // level up is checked.
                    TreeNodeAdv tnaTemp = treeViewOutline.FindNodeByTag(node.Parent);
                    ChangeNodeIcon(tnaTemp, Node.ENodeStatus.Done);
                    NodeChanged(node.Parent);
                    nodes[index++] = tnaTemp;
                }
            }
            // Parents are moved down only after the one status command is recorded, in the same
            // way IconMenuItemClick moves the selected rows.
            CloseStatusBatch(Node.ENodeStatus.Done);
            for (int i = 0; i < index; i++)
            {
                BubbleDownDoneActions(nodes[i]);
            }
        }

        private void somedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IconMenuItemClick(Node.ENodeStatus.Wishlist);
        }

        /// <summary>
        /// Same pattern as ChangeNodeIcon for priority: applied to the row and every descendant,
        /// and collected in _priorityBatch while it is open.
        /// </summary>
        private void ChangeNodePriority(TreeNodeAdv tna, Node.EPriority newPriority)
        {
            TreeNodeAdv[] rows = new TreeNodeAdv[1];
            Node.EPriority[] oldPriority = new Node.EPriority[1];

            Node node = (Node)tna.Tag;
            rows[0] = tna;
            oldPriority[0] = node.Priority;
            node.Priority = newPriority;
            if (_priorityBatch != null)
            {
                _priorityBatch.Add(tna);
                _priorityBatchOld.Add(oldPriority[0]);
            }
            else
            {
                CommandPerformed(new EditPriorityCommand(this, rows, oldPriority, newPriority));
            }
            foreach (TreeNodeAdv child in tna.Children)
            {
                ChangeNodePriority(child, newPriority);
            }
        }

        /// <summary>
        /// Same reordering rule as BubbleActionsStatus, with the numeric value of the priority
        /// enum: the last sibling below with a higher value, or above with a lower value, sets the
        /// target index.
        /// </summary>
        private void BubbleActionsPriority(TreeNodeAdv tna)
        {
            Node node = tna.Tag as Node;
            Node parentNode = node.Parent;
            TreeNodeAdv parentTNA = tna.Parent;
            int nodeStatusPriority = (int)node.Priority;
            int newIndex = tna.Index;

            foreach (TreeNodeAdv childTNA in parentTNA.Children)
            {
                Node childNode = (Node)childTNA.Tag;
                int childNodeStatusPriority = (int)childNode.Priority;
                if ((childTNA.Index > tna.Index && childNodeStatusPriority > nodeStatusPriority) || ((childTNA.Index < tna.Index && childNodeStatusPriority < nodeStatusPriority)))
                {
                    newIndex = childTNA.Index;
                }
            }

            if (node.Index != newIndex)
            {
                node.Parent = null;
                node.SetParent(parentNode, newIndex);
            }
        }

        /// <summary>
        /// Always opens a fresh priority batch, so the whole selection and all descendants become
        /// one EditPriorityCommand. No command is recorded when no rows were changed.
        /// </summary>
        private void PriorityMenuItemClick(Node.EPriority newPriority)
        {
            Node node;
            _priorityBatch = new System.Collections.Generic.List<TreeNodeAdv>();
            _priorityBatchOld = new System.Collections.Generic.List<Node.EPriority>();
            foreach (TreeNodeAdv n in OutlineRows(treeViewCurrent.SelectedNodes))
            {
                ChangeNodePriority(n, newPriority);
                node = (Node)n.Tag;
                NodeChanged(node);
            }
            if (_priorityBatch.Count > 0)
            {
                CommandPerformed(new EditPriorityCommand(this, _priorityBatch.ToArray(), _priorityBatchOld.ToArray(), newPriority));
            }
            _priorityBatch = null;
            Changed(false);
        }

        private void toolStripMenuItemHighest_Click(object sender, EventArgs e)
        {
            PriorityMenuItemClick(Node.EPriority.Highest);
        }

        private void toolStripMenuItemHigh_Click(object sender, EventArgs e)
        {
            PriorityMenuItemClick(Node.EPriority.High);
        }

        private void toolStripMenuItemMedium_Click(object sender, EventArgs e)
        {
            PriorityMenuItemClick(Node.EPriority.Medium);
        }

        private void toolStripMenuItemLow_Click(object sender, EventArgs e)
        {
            PriorityMenuItemClick(Node.EPriority.Low);
        }

        private void toolStripMenuItemLowest_Click(object sender, EventArgs e)
        {
            PriorityMenuItemClick(Node.EPriority.Lowest);
        }
        #endregion

        #region tagMenuItemWork
        /// <summary>
        /// Cancels exactly one close after a mouse-down on a tag item, then resets the flag, so the
        /// next close, such as a click outside the menu, goes through.
        /// </summary>
        private void TagsDropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (!_tagsMenuMayClose)
            {
                e.Cancel = true;
                _tagsMenuMayClose = true;
            }
        }

        /// <summary>
        /// Under Mono an open menu sees the keys before the control in it: Enter typed in the menu's
        /// new tag or user box is left to the box instead of clicking the menu item.
        /// </summary>
        private void TextBoxDropDown_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ToolStripDropDown dropDown = (ToolStripDropDown)sender;
            // The text box is taken to be the drop-down's last item. If that item is not a text
            // box, or it is not focused, Enter keeps its usual menu handling.
            ToolStripTextBox textBox = dropDown.Items[dropDown.Items.Count - 1] as ToolStripTextBox;
            if (e.KeyCode == Keys.Return && textBox != null && textBox.Focused)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Same one-shot close cancelling as TagsDropDown_Closing, using the flag that
        /// userMenu_MouseDown sets.
        /// </summary>
        private void UsersDropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (!_usersMenuMayClose)
            {
                e.Cancel = true;
                _usersMenuMayClose = true;
            }
        }
        #endregion

        #region Element Sync
        private void toolStripButtonNewAction_Click(object sender, EventArgs e)
        {
            // New actions are created only while the first tab is selected.
            if (tabControlMain.SelectedIndex == 0)
            {
                newNote(AddNodeCommand.EActionType.EAT_Action);
            }
        }

        private void toolStripButtonNewSubAction_Click(object sender, EventArgs e)
        {
            if (tabControlMain.SelectedIndex == 0)
            {
                newNote(AddNodeCommand.EActionType.EAT_SubAction);
            }
        }

        private void toolStripButtonDeleteAction_Click(object sender, EventArgs e)
        {
            DeletePressed();
        }

        private void menuItemDelete_Click(object sender, EventArgs e)
        {
            DeletePressed();
        }

        /// <summary>
        /// Clears the begin date of each selected row directly. No EditDateCommand is passed to
        /// CommandPerformed here, unlike the picker's "no date" button.
        /// </summary>
        private void removeStartDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (TreeNodeAdv n in treeViewCurrent.SelectedNodes)
            {
                (n.Tag as Node).BeginDate = DateTime.MinValue;
            }
            Changed(false);
            this.Refresh();
        }

        /// <summary>
        /// Clears due dates the same direct way, again without an undo command.
        /// </summary>
        private void removeDueDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (TreeNodeAdv node in treeViewCurrent.SelectedNodes)
            {
                (node.Tag as Node).DueDate = DateTime.MinValue;
            }
            Changed(false);
            this.Refresh();
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _nodeTextBox.BeginEdit();
        }

        /// <summary>
        /// On right-click, adding a sub-action and deleting are enabled only when a row is under
        /// the cursor. The menu is shown either way.
        /// </summary>
        private void viewTree_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeViewAdv tree = (TreeViewAdv)sender;
                if (tree.GetNodeAt(e.Location) == null)
                {
                    newSubnoteToolStripMenuItem.Enabled = false;
                    deleteActionToolStripMenuItem.Enabled = false;
                }
                else
                {
                    newSubnoteToolStripMenuItem.Enabled = true;
                    deleteActionToolStripMenuItem.Enabled = true;
                }
                rightClickMenu.Show(tree.PointToScreen(e.Location), ToolStripDropDownDirection.BelowRight);
            }
        }

        /// <summary>
        /// Here the command makes the change itself through Do(), and is then passed to
        /// CommandPerformed for undo.
        /// </summary>
        private void newNote(AddNodeCommand.EActionType option)
        {
            Changed(false);
            AddNodeCommand newCommand = new AddNodeCommand(this, null, option);
            newCommand.Do();
            CommandPerformed(newCommand);
            this.Refresh();
        }

        #endregion

        #region Load/Save/New

        /// <summary>
        /// Looks only at top-level nodes for one whose text is "Inbox" and whose status is
        /// Reference. A top-level "Inbox" with any other status does not match, and a new Inbox is
        /// put at index 0.
        /// </summary>
        private Node FindInboxNode()
        {
            foreach (Node node in _model.Nodes)
            {
                if (node.Text == "Inbox" && node.Status == Node.ENodeStatus.Reference)
                {
                    return node;
                }
            }
            Node inboxNode = new Node("Inbox", Node.ENodeStatus.Reference);
            _model.Nodes.Insert(0, inboxNode);
            SetImage(inboxNode);
            return inboxNode;
        }

        /// <summary>
        /// Adds a captured thought as a Reference action under the Inbox. It creates the Inbox if
        /// needed, then selects the new row and scrolls to it.
        /// </summary>
        public void NewNoteInbox(string thoughts, string note, string duration)
        {
            Changed(false);

            //Find or Create Node for Inbox
            Node inboxNode = FindInboxNode();
            TreeNodeAdv tnaInbox = treeViewOutline.FindNodeByTag(inboxNode);
            tnaInbox.IsExpanded = true;

            //Create new node for the inbox
            Node newNode = new Node(thoughts, Node.ENodeStatus.Reference);
            newNode.Note = note;
            newNode.Duration = duration;
            SetImage(newNode);
            
            //Add new Node under Inbox node
            inboxNode.Nodes.Add(newNode);
            InsertToNextActions(inboxNode);
            SortNextActions();
            // The new row is looked up only after the node has been added to the model,
            // InsertToNextActions has been called on the Inbox, and SortNextActions has run.
            TreeNodeAdv tnaNewNote = treeViewOutline.FindNodeByTag(newNode);
            SetHeight(newNode, tnaNewNote);

            //Update selected
            while (treeViewOutline.SelectedNodes.Count > 0)
            {
                // Deselecting removes a row from SelectedNodes, so index 0 always names a
                // remaining row and the loop ends when none is left.
                treeViewOutline.SelectedNodes[0].IsSelected = false;
            }

            tnaNewNote.IsSelected = true;
            treeViewOutline.ScrollTo(tnaNewNote);
        }

        private void deleteActionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeletePressed();
        }
        #endregion
    }
}
