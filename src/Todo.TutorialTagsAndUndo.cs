/*
 * Builds the starter tutorial notes file, tracks whether the open notes differ from the last save
 * using the undo and redo stacks, and runs the tag and user menus that edit and filter the tree's
 * actions. CreateFile writes a nested tree of Note elements, each with Status and Text children,
 * into the user's local application data folder and stores that path in Settings.NotesFile. Each
 * edit arrives as a Command through CommandPerformed, which pushes it on _undo and empties _redo.
 * Undo and redo move commands between the two stacks, and UndoneOrRedone compares the newest
 * command's SavePoint flag with the last save to set the title's '*' marker. Tag and user
 * membership is kept on each Node as a comma-wrapped string such as ",a,b,": the right-click menu
 * items edit that string for every selected node, while the toolbar toggle buttons only collect
 * _checkedTags or _checkedUsers for Refilter.
 */
using Aga.Controls.Tree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Utility;

namespace Todo
{
    public partial class Todo : Form, MRUSample.IMRUClient
    {
        /// <summary>
        /// Creates the default file
        /// </summary>
        /// <returns>True if successful</returns>
        private bool CreateFile()
        {
            // success starts true and only the catch block clears it, so the caller gets false
            // exactly when one of the steps below threw.
            bool success = true;
            // LocalApplicationData is a per-user folder, so each Windows account gets its own
            // tutorial file.
            string userPath = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.LocalApplicationData);

            // The path is stored in Settings.NotesFile before any writing happens, so it stays set
            // even when creating the file fails below.
            Settings.NotesFile = userPath + @"\" + Settings.FILE_PATH_SETTING;
            // Declared outside the try so the finally block can close it; it stays null if the
            // constructor throws.
            XmlTextWriter writer = null;
            try
            {
                // CreateDirectory does nothing when the folder already exists, and if the folder
                // cannot be made it throws into the catch below.
                System.IO.Directory.CreateDirectory(userPath);
                // UTF8Encoding built with no arguments writes no byte order mark, and opening by
                // file name replaces any file already at NotesFile.
                writer = new XmlTextWriter(Settings.NotesFile,
                    new System.Text.UTF8Encoding());
                // Indentation only changes layout; a reader sees the same element tree either way.
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                // Notes is the single root element; every step below is a Note child of it, and it
                // is closed by the WriteEndElement just before WriteEndDocument.
                writer.WriteStartElement("Notes");

                string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                writer.WriteElementString("Version", version);

                //  Intro
                writer.WriteStartElement("Note");
                // Step 1 is the only top-level note given status "next"; every other note written
                // here gets "action".
                writer.WriteElementString("Status", "next");
                writer.WriteElementString("Text", "Step 1.  Create an action");
                {
                    // A child note is nested by opening it after the parent's Text and before the
                    // parent's WriteEndElement; the braces around these blocks group the code
                    // visually and have no effect on the XML.
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "There are many ways to create an action.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "The 1st way is to Ctrl+N/Ctrl+Shift+N to new action or sub action.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "The 2nd way is to right click anywhere and select New Action or New Sub-Action.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "The 3rd way is to click the Add icons in the toolbar.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "The 4th way is to click Edit->New action by the menu.");
                    writer.WriteEndElement();

                    // This note is still open when the hot-key note below is written, so that note
                    // becomes its child.
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "The other way is to WIN+SHIFT+N to rapidly input new entry into inbox.");

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "In the preferences, You can reconfig the hot key.");
                    writer.WriteEndElement();
                }
                // Closes the WIN+SHIFT+N note opened above, so its only child is the hot-key note.
                writer.WriteEndElement();
                // Closes Step 1; each later top-level step follows the same order of open, Status,
                // Text, children, close.
                writer.WriteEndElement();

                // From here on every note, top-level or nested, is written with status "action".
                writer.WriteStartElement("Note");
                writer.WriteElementString("Status", "action");
                writer.WriteElementString("Text", "Step 2.  Action status");
                {
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "To change the status of an action, click on the icon to the left of it.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "Change the status of Step 1 to done.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "There are 5 statuses: Next Action, Action, On Hold, Done, and Someday/Maybe.");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Note");
                writer.WriteElementString("Status", "action");
                writer.WriteElementString("Text", "Step 3.  Action Priority");
                {
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "To change the priority of an action, left click on the Priority cell.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "There are 3 Priorities: Low, Medium, High.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "Priority is the ABSOLUTE priority.");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Note");
                writer.WriteElementString("Status", "action");
                writer.WriteElementString("Text", "Step 4.  Action Move");
                {
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You can move actions by 'drag and drop' using mouse.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You can also move actions by Ctrl+Arrow(Left/Right/Up/Down) using keyboard.");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                // Dates
                writer.WriteStartElement("Note");
                // Step 5 nests notes two and three levels deep, so the closing calls near its end
                // must match the opens one for one.
                writer.WriteElementString("Status", "action");
                writer.WriteElementString("Text", "Step 5.  Dates");
                {
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    // Concatenating with "" calls DateTime.ToString(), so the date is stored in
                    // the current culture's format; AddDays(1) makes this note due tomorrow.
                    writer.WriteElementString("DueDate", DateTime.Today.AddDays(1).Date + "");
                    writer.WriteElementString("Text", "Change the due date of this action by clicking the date on the right.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "Actions that are due today have their due dates highlighted in yellow.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "Actions that are overdue have their due dates highlighted in red.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You can enter a start date by using the same method.");
                    writer.WriteEndElement();

                    // This note stays open for one child note, closed first by the inner
                    // WriteEndElement and then by the outer one.
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "There is a setting in the options menu to hide actions until their start date.");
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "This can keep you focused on actions that need to be completed now.");
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "There is a button in the date pop up window to remove an actions date.");
                    writer.WriteEndElement();

                    // Duration
                    writer.WriteStartElement("Note");
                    // The Duration note holds a format note, which in turn holds four unit notes;
                    // the last two closes finish the format note and then the Duration note.
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You can enter the duration for an action by click the Duration cell.");
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "Duration is formatted as a character appended an integer number.");
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "w for week.");
                    writer.WriteEndElement();
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "d for day.");
                    writer.WriteEndElement();
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "h for hour.");
                    writer.WriteEndElement();
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "m for minute.");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                // Closes Step 5 after both of its deep-nested groups are finished.
                writer.WriteEndElement();

                writer.WriteStartElement("Note");
                writer.WriteElementString("Status", "action");
                writer.WriteElementString("Text", "Step 6.  Note and Log history");
                // Step 6 is the only note written with a Comment element besides Status and Text.
                writer.WriteElementString("Comment", "you can enter some notes/comments here");
                {
                    // This note holds four children and is closed only after the CTRL+TAB note, so
                    // the two notes after it are siblings again.
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "the window is splitted into two parts");
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "the above part is the action list view");
                    writer.WriteEndElement();
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "the bottom part is for Note and log of the current selected action");
                    writer.WriteEndElement();
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You can double click the Note/Log panel to toggle the Note/Log panel");
                    writer.WriteEndElement();
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You can switch to the other one by CTRL+TAB");
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You can enter some notes for the selected Action, do it now");
                    writer.WriteEndElement();
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You can log what you've done and how long you've worked on for the Selected Action, do it now");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();


                writer.WriteStartElement("Note");
                writer.WriteElementString("Status", "action");
                writer.WriteElementString("Text", "Step 7.  Filters");
                {
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    // A sub-heading inside Step 7 whose children describe tags; the users
                    // sub-heading below has the same shape.
                    writer.WriteElementString("Text", "Tags");
                    {
                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "To create a tag, right click an action and hover over \"Tags\".");
                        writer.WriteEndElement();

                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "Then input the tag you want to create in to the text box and hit enter.");
                        writer.WriteEndElement();

                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "Create a tag for this action.");
                        writer.WriteEndElement();


                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "It appears to the right of the action, and in the Tags Dropdown button on the toolbar.");
                        writer.WriteEndElement();



                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "Click the tag you just created in the Tags Dropdown button on the toolbar.  This displays actions with that tag.");
                        writer.WriteEndElement();

                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "If you click 2 or more tags, actions with any one selected tag will appear.");
                        writer.WriteEndElement();

                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "You can click the button next to Tags Dropdown button to clear the tags filter.");
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    // Mirrors the Tags sub-heading, with the same seven child notes written for
                    // users.
                    writer.WriteElementString("Text", "Users");
                    {
                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "To assigna an action to a new user, right click an action and hover over \"Users\".");
                        writer.WriteEndElement();

                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "Then input the user you want to create in to the text box and hit enter.");
                        writer.WriteEndElement();

                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "Create a tag for this action.");
                        writer.WriteEndElement();


                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "It appears to the right of the action, and in the Users Dropdown button on the toolbar.");
                        writer.WriteEndElement();



                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "Click the user you just created in the Users Dropdown button on the toolbar.  This displays actions assigned to that user.");
                        writer.WriteEndElement();

                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "If you click 2 or more users, actions with any one selected user will appear.");
                        writer.WriteEndElement();

                        writer.WriteStartElement("Note");
                        writer.WriteElementString("Status", "action");
                        writer.WriteElementString("Text", "You can click the button next to Users Dropdown button to clear the users filter.");
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    // These two notes sit directly under Step 7, after both sub-headings are
                    // closed.
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You can filter by action type, start and due date by using the menus above.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "If multiple filters are selected, actions that match all filters will be displayed.");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();


                writer.WriteStartElement("Note");
                writer.WriteElementString("Status", "action");
                writer.WriteElementString("Text", "Step 8.  Find");
                {
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "To search for an action, start typing in the text box above labeled \"Find.\"");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You can press Ctrl+F or click in the search box to begin typing.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "Searching will highlight actions that contain the text you type.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "If no filters are selected, searching will display only actions with that text.");

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Note");
                writer.WriteElementString("Status", "action");
                writer.WriteElementString("Text", "Step 9.  Alerts");
                {
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    // ToString() again uses the current culture format; AddDays(-1) puts the due
                    // date at yesterday, so both alert notes start out past due.
                    writer.WriteElementString("DueDate", DateTime.Today.AddDays(-1).ToString());
                    writer.WriteElementString("Text", "Click the yellow icon in the lower right corner to display the alerts.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("DueDate", DateTime.Today.AddDays(-1).ToString());
                    writer.WriteElementString("Text", "An alert is created for every action or next action that is overdue.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "If you click view action the action will become visible on the screen.");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "There are a few options for alerts in the settings window in the edit menu.");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Note");
                writer.WriteElementString("Status", "action");
                // The file keeps the order the elements are written, so this note follows Step 9
                // regardless of the number in its text.
                writer.WriteElementString("Text", "Step 0.  Actions are sorted in the Tab of NextActions");
                {
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "Next actions are before other actions, done actions are at the last");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "Actions at the beginning are also sorted before others");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();


                //  End
                writer.WriteStartElement("Note");
                writer.WriteElementString("Status", "action");
                writer.WriteElementString("Text", "Step 11.  Finish");
                {
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "You now know the main features of GTDTodo.");
                    writer.WriteEndElement();
                    writer.WriteStartElement("Note");
                    writer.WriteElementString("Status", "action");
                    writer.WriteElementString("Text", "Select the 7 steps and hit the delete key to delete them.");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                // Closes the Notes root opened at the top of the document.
                writer.WriteEndElement();


                // End document
                writer.WriteEndDocument();
                // Flush pushes buffered output to the file before the finally block closes the
                // writer.
                writer.Flush();
            }
            catch (Exception ex)
            {
                // Any exception from directory creation, opening the file or writing lands here;
                // the user sees its message and the method returns false without rethrowing.
                success = false;
                MessageBox.Show("Error creating demo file: " + ex.Message,
                    "Error Creating Demo File", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // writer is null only when the constructor never completed, so the file is closed
                // on both success and failure whenever it was opened.
                if (writer != null) writer.Close();
            }
            return success;
        }

        private void saveToolStripMenuSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Repaints and re-sorts the tree after any change, then updates the unsaved state: with
        /// justSaved false the title gets one '*'; with justSaved true the '*' is removed and the
        /// save point is moved to the newest undo command.
        /// </summary>
        private void Changed(bool justSaved)
        {
            treeViewCurrent.Invalidate();
            // The sorted flag is cleared before SortNextActions is called, on saves as well as
            // edits.
            treeViewNextActionsSorted = false;
            SortNextActions();
            if (!justSaved)
            {
                // _changed keeps the marker single, so three edits in a row still leave one '*' on
                // the title.
                if (!_changed)
                {
                    Text += "*";
                    _changed = true;
                }
            }
            else
            {
                _changed = false;
                // The '*' is removed only when present, so calling this twice after a save does
                // not cut a real character off the title.
                if (Text.EndsWith("*"))
                {
                    Text = Text.Remove(Text.Length - 1, 1);
                }


                // Clearing every flag in both stacks first leaves at most one command marked as
                // the save point.
                foreach (Command c in _undo)
                {
                    c.SavePoint = false;
                }
                foreach (Command c in _redo)
                {
                    c.SavePoint = false;
                }

                // With an empty _undo at save time no command is marked; UndoneOrRedone then uses
                // _neverSaved for the empty-stack case. Example: after commands A and B a save
                // marks B; undoing B leaves A on top with SavePoint false, so the title regains
                // '*', and redoing B puts it back on top and clears the '*'.
                if (_undo.Count > 0)
                {
                    _undo.Peek().SavePoint = true;
                }
            }
        }

        /// <summary>
        /// Records a newly performed edit; it does not touch the title, so callers call Changed
        /// themselves when the edit altered data.
        /// </summary>
        private void CommandPerformed(Command c)
        {
            _undo.Push(c);
            // A new edit starts a new line of history, so undone commands can no longer be redone:
            // undo B, then perform C, and B is dropped from _redo.
            if (_redo.Count > 0)
            {
                _redo.Clear();
            }

            // Menu enablement is refreshed after the stack counts change.
            CheckUndoRedo();
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With nothing to undo the click is ignored.
            if (_undo.Count == 0) return;
            Command c = _undo.Pop();
            // Undo runs before the command moves to _redo, and the move happens before
            // UndoneOrRedone, so the menus and the save-point check see the stacks after the move.
            c.Undo();
            _redo.Push(c);
            UndoneOrRedone(c);
        }

        /// <summary>
        /// Shared tail of undo and redo: repaint what the command touched, refresh menu enablement,
        /// then set the unsaved state from whichever command is now on top of _undo.
        /// </summary>
        private void UndoneOrRedone(Command c)
        {
            FollowUpCommand(c);
            CheckUndoRedo();
            // The file is clean again when the newest command is the one it was saved at.
            Changed(_undo.Count == 0 ? _neverSaved : _undo.Peek().SavePoint);
            // A full refresh repaints the form after the title and tree were updated.
            this.Refresh();
        }

        /// <summary>
        /// Repairs display details that a command's Undo or Redo changed in the node data: status
        /// changes need new icons, begin-date changes need new row heights and icons, and tag
        /// changes need a repaint. Any other command type gets nothing here beyond the refresh in
        /// UndoneOrRedone.
        /// </summary>
        private void FollowUpCommand(Command c)
        {
            if (c is EditStatusCommand)
            {
                EditStatusCommand editstatusCommand = c as EditStatusCommand;
                foreach (TreeNodeAdv nodeAdv in editstatusCommand.Nodes)
                {
                    // Each tree row's Tag holds the data Node behind it, which SetImage reads.
                    SetImage(nodeAdv.Tag as Node);
                }

            }
            if (c is EditDateCommand)
            {
                EditDateCommand editDateCommand = c as EditDateCommand;
                // Only begin-date changes re-run SetHeight and SetImage; due-date changes get only
                // the Refresh below.
                if (editDateCommand.IsBeginDate)
                {
                    foreach (TreeNodeAdv nodeAdv in editDateCommand.Nodes)
                    {
                        SetHeight(nodeAdv.Tag as Node, nodeAdv);
                        SetImage(nodeAdv.Tag as Node);
                    }
                }
                this.Refresh();
            }
            if (c is EditTagsCommand)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Each menu item is enabled exactly when its stack is non-empty, so this must run after
        /// every push or pop.
        /// </summary>
        private void CheckUndoRedo()
        {
            if (_undo.Count == 0)
            {
                menuItemUndo.Enabled = false;
            }
            else
            {
                menuItemUndo.Enabled = true;
            }

            if (_redo.Count == 0)
            {
                menuItemRedo.Enabled = false;
            }
            else
            {
                menuItemRedo.Enabled = true;
            }
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With nothing to redo the click is ignored; otherwise the steps mirror undo in the
            // opposite direction.
            if (_redo.Count == 0) return;
            Command c = _redo.Pop();
            c.Redo();
            _undo.Push(c);
            UndoneOrRedone(c);
        }

        /// <summary>
        /// Sets the tag menu's check marks from the current selection: Checked for a tag on every
        /// selected node, Indeterminate for a tag on only some, Unchecked for a tag on none.
        /// </summary>
        private void TagsDropDown_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Raised before any CheckState is set below, because each change fires
            // tagMenu_CheckedChanged, which does nothing while this flag is set.
            _isEditingTags = true;
            // Maps every tag found on any selected node to 1; the next pass lowers it to 0 for a
            // tag that some selected node lacks.
            Dictionary<string, int> tagsSelected = new Dictionary<string, int>();
            foreach (TreeNodeAdv vTreeNodeAdv in treeViewCurrent.SelectedNodes)
            {
                Node node = vTreeNodeAdv.Tag as Node;
                // Tags are stored wrapped in commas, so ",a,b," splits into "", "a", "b", "" and
                // the empty entry also becomes a key. Each selected Node needs non-null Tags here.
                string[] nodeTags = node.Tags.Split(',');
                foreach (string tag in nodeTags)
                {
                    // A tag on several nodes is added once, so duplicates collapse into one key.
                    if (!tagsSelected.ContainsKey(tag))
                    {
                        tagsSelected.Add(tag, 1);
                    }
                }
            }

            // Check for tags not common to all selected nodes.
            foreach (TreeNodeAdv vTreeNodeAdv in treeViewCurrent.SelectedNodes)
            {
                // Keys to lower are gathered first because a Dictionary cannot be changed while it
                // is being enumerated.
                ArrayList tagsToZero = new ArrayList(tagsSelected.Count);
                Node node = vTreeNodeAdv.Tag as Node;

                foreach (KeyValuePair<string, int> kvp in tagsSelected)
                {
                    // Matching ",tag," rather than the bare tag keeps "a" from matching inside
                    // ",ab,". Example: nodes ",a,b," and ",a," give a:1 and b:0, so a shows
                    // Checked and b Indeterminate. The Value == 1 test skips keys already lowered.
                    if (!node.Tags.Contains(","+kvp.Key+",") && kvp.Value == 1)
                    {
                        // Zero it by adding it to a list, which is iterated through
                        // below (can't iterate and remove at same time)
                        tagsToZero.Add(kvp.Key);
                    }
                }
                foreach (string key in tagsToZero)
                {
                    tagsSelected[key] = 0;
                }
            }
            // Every menu item starts Unchecked, so a tag on no selected node stays unchecked; the
            // trailing text box fails the ToolStripMenuItem test and is left alone.
            for (int i = 0; i < editTagsToolStripMenuItem.DropDownItems.Count; i++)
            {
                if (editTagsToolStripMenuItem.DropDownItems[i] is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = (ToolStripMenuItem)editTagsToolStripMenuItem.DropDownItems[i];
                    item.CheckState = CheckState.Unchecked;
                    if (tagsSelected.ContainsKey(item.Text))
                    {
                        if (tagsSelected[item.Text] == 1)
                        {
                            item.CheckState = CheckState.Checked;
                        }
                        else
                        {
                            item.CheckState = CheckState.Indeterminate;
                        }
                    }
                }
            }

            // Lowered only after all check states are set, so later clicks by the user are treated
            // as edits again.
            _isEditingTags = false;


        }

        /// <summary>
        /// Same three passes as TagsDropDown_Opening, applied to Node.Users and the users menu,
        /// with _isEditingUsers raised while check states are set.
        /// </summary>
        private void UsersDropDown_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _isEditingUsers = true;
            Dictionary<string, int> usersSelected = new Dictionary<string, int>();
            foreach (TreeNodeAdv vTreeNodeAdv in treeViewCurrent.SelectedNodes)
            {
                Node node = vTreeNodeAdv.Tag as Node;
                string[] nodeUsers = node.Users.Split(',');
                foreach (string user in nodeUsers)
                {
                    if (!usersSelected.ContainsKey(user))
                    {
                        usersSelected.Add(user, 1);
                    }
                }
            }

            // Check for users not common to all selected nodes.
            foreach (TreeNodeAdv vTreeNodeAdv in treeViewCurrent.SelectedNodes)
            {
                ArrayList usersToZero = new ArrayList(usersSelected.Count);
                Node node = vTreeNodeAdv.Tag as Node;

                foreach (KeyValuePair<string, int> kvp in usersSelected)
                {
                    // As with tags, ",user," matching keeps one name from matching inside a longer
                    // one.
                    if (!node.Users.Contains("," + kvp.Key + ",") && kvp.Value == 1)
                    {
                        // Zero it by adding it to a list, which is iterated through
                        // below (can't iterate and remove at same time)
                        usersToZero.Add(kvp.Key);
                    }
                }
                foreach (string key in usersToZero)
                {
                    usersSelected[key] = 0;
                }
            }
            for (int i = 0; i < usersToolStripMenuItem.DropDownItems.Count; i++)
            {
                if (usersToolStripMenuItem.DropDownItems[i] is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = (ToolStripMenuItem)usersToolStripMenuItem.DropDownItems[i];
                    item.CheckState = CheckState.Unchecked;
                    if (usersSelected.ContainsKey(item.Text))
                    {
                        if (usersSelected[item.Text] == 1)
                        {
                            item.CheckState = CheckState.Checked;
                        }
                        else
                        {
                            item.CheckState = CheckState.Indeterminate;
                        }
                    }
                }
            }

            _isEditingUsers = false;


        }

        /// <summary>
        /// Sorts _tags in place with the default string comparer, then gives each tag two controls:
        /// a right-click menu item that edits the selected nodes and a toolbar toggle that filters.
        /// The text box is added last; textBoxTags_KeyDown reads it as the final item and inserts
        /// new tags just before it.
        /// </summary>
        private void LoadTags()
        {
            _tags.Sort();
            foreach (string item in _tags)
            {
                editTagsToolStripMenuItem.DropDown.Items.Add(CreateNewTagItem(item));
                toolStripDropDownButtonTags.DropDownItems.Add(CreateNewTagDropdownButton(item));
            }

            ToolStripTextBox toolStripTextBox = new ToolStripTextBox();
            toolStripTextBox.KeyDown += new KeyEventHandler(textBoxTags_KeyDown);
            // With Multiline and AcceptsReturn the box takes the Return key, which
            // textBoxTags_KeyDown handles and then suppresses.
            toolStripTextBox.AcceptsReturn = true;
            toolStripTextBox.TextBox.Multiline = true;
            toolStripTextBox.AcceptsTab = false;
            editTagsToolStripMenuItem.DropDown.Items.Add(toolStripTextBox);

        }


        /// <summary>
        /// Builds a toolbar filter toggle: CheckOnClick flips Checked on each click, which raises
        /// button_CheckedChanged to update _checkedTags and the filter.
        /// </summary>
        private ToolStripButton CreateNewTagDropdownButton(string tag)
        {
            ToolStripButton tsb = new ToolStripButton(tag);
            tsb.CheckOnClick = true ;
            tsb.ForeColor = Utility.Settings.TAG_BAR_UNCLICKED_TEXT_COLOR;
            tsb.BackColor = Utility.Settings.TAG_BAR_UNCLICKED_BACK_COLOR;
            tsb.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            tsb.CheckedChanged += new EventHandler(this.button_CheckedChanged);
            return tsb;

        }

        /// <summary>
        /// Keeps _checkedTags in step with the checked toolbar tag buttons, enables the clear
        /// button while any tag is checked, and re-runs the filter after every toggle.
        /// </summary>
        private void button_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripButton tsb = (ToolStripButton)sender;
            if (tsb.Checked)
            {
                _checkedTags.Add(tsb.Text);
                toolStripButtonTags.Enabled = true;
            }
            else
            {
                _checkedTags.Remove(tsb.Text);
                // When the last tag is unchecked the clear button is disabled; if _checkedTags
                // matches the buttons none is still checked, so ClearTagsFilter raises no further
                // events here.
                if (_checkedTags.Count == 0)
                {

                    toolStripButtonTags.Enabled = false;
                    ClearTagsFilter();
                }

    
            }
            // Runs on both checking and unchecking, so the view always reflects the current
            // _checkedTags.
            Refilter(false);

        }

        /// <summary>
        /// Mirror of LoadTags for _users; its trailing text box is the item textBoxUsers_KeyDown
        /// reads as the last one.
        /// </summary>
        private void LoadUsers()
        {
            _users.Sort();
            foreach (string item in _users)
            {
                this.usersToolStripMenuItem.DropDown.Items.Add(CreateNewUserItem(item));
                this.toolStripDropDownButtonUsers.DropDownItems.Add(CreateNewUserDropdownButton(item));
            }

            ToolStripTextBox toolStripTextBox = new ToolStripTextBox();
            toolStripTextBox.KeyDown += new KeyEventHandler(textBoxUsers_KeyDown);
            toolStripTextBox.AcceptsReturn = true;
            toolStripTextBox.TextBox.Multiline = true;
            toolStripTextBox.AcceptsTab = false;
            this.usersToolStripMenuItem.DropDown.Items.Add(toolStripTextBox);
        }

        /// <summary>
        /// Same as CreateNewTagDropdownButton but with the user colors and
        /// button_UserCheckedChanged as the handler.
        /// </summary>
        private ToolStripButton CreateNewUserDropdownButton(string user)
        {
            ToolStripButton tsb = new ToolStripButton(user);
            tsb.CheckOnClick = true;
            tsb.ForeColor = Utility.Settings.TAG_BAR_UNCLICKED_TEXT_COLOR_USER;
            tsb.BackColor = Utility.Settings.TAG_BAR_UNCLICKED_BACK_COLOR_USER;
            tsb.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            tsb.CheckedChanged += new EventHandler(this.button_UserCheckedChanged);
            return tsb;

        }

        /// <summary>
        /// Every item in the users toolbar dropdown must be a ToolStripButton, since the as-cast
        /// gives null for anything else and the next line would throw. Unchecking a checked button
        /// raises button_UserCheckedChanged, which removes it from _checkedUsers and re-filters, so
        /// clearing three checked buttons re-filters three times.
        /// </summary>
        private void ClearUsersFilter()
        {
            //  Loop through each checkbox on dropdown and uncheck them
            foreach (System.Windows.Forms.ToolStripItem item in this.toolStripDropDownButtonUsers.DropDownItems)
            {
                System.Windows.Forms.ToolStripButton buttonStrip = item as System.Windows.Forms.ToolStripButton;
                buttonStrip.Checked = false;
            }
        }

        /// <summary>
        /// Same rules as ClearUsersFilter, for the tag buttons and button_CheckedChanged.
        /// </summary>
        private void ClearTagsFilter()
        {
            //  Loop through each checkbox on dropdown and uncheck them
            foreach (System.Windows.Forms.ToolStripItem item in this.toolStripDropDownButtonTags.DropDownItems)
            {
                System.Windows.Forms.ToolStripButton buttonStrip = item as System.Windows.Forms.ToolStripButton;
                buttonStrip.Checked = false;
            }
        }

        /// <summary>
        /// Mirror of button_CheckedChanged for _checkedUsers, the users clear button and
        /// ClearUsersFilter.
        /// </summary>
        private void button_UserCheckedChanged(object sender, EventArgs e)
        {
            ToolStripButton tsb = (ToolStripButton)sender;
            if (tsb.Checked)
            {
                _checkedUsers.Add(tsb.Text);
                toolStripButtonUsers.Enabled = true;
            }
            else
            {
                _checkedUsers.Remove(tsb.Text);
                if (_checkedUsers.Count == 0)
                {
                    toolStripButtonUsers.Enabled = false;
                    ClearUsersFilter();
                }
            }
            Refilter(false);

        }

        void textBoxTags_KeyDown(object sender, KeyEventArgs e)
        {
            // The last toolstrip button of the menu "editTagsToolStripMenuItem" is a textbox, which is at position "editTagsToolStripMenuItem.DropDown.Items.Count - 1"
            // To add a new button, insert it at that position
            if (e.KeyCode == Keys.Return)
            {
                // The cast holds only while the text box added by LoadTags stays the last item in
                // this menu.
                ToolStripTextBox textBox = (ToolStripTextBox)editTagsToolStripMenuItem.DropDown.Items[editTagsToolStripMenuItem.DropDown.Items.Count - 1];
                // Trimming means "  work " becomes "work", and input of only spaces becomes "".
                ToolStripMenuItem newButton = CreateNewTagItem(textBox.Text.Trim());
                // The box is emptied before the checks, so it is blank the next time the menu
                // opens, whatever was typed.
                textBox.Clear();
                // a blank name makes nothing, and a known one goes on the selection without a second item
                if (newButton.Text != "" && !_tags.Contains(newButton.Text))
                {
                    _tags.Add(newButton.Text);
                    editTagsToolStripMenuItem.DropDown.Items.Insert(editTagsToolStripMenuItem.DropDown.Items.Count - 1, newButton);
                    // The toolbar button is appended at the end; only LoadTags sorts, so tags
                    // added here stay in the order they were typed until the next load.
                    toolStripDropDownButtonTags.DropDownItems.Add(CreateNewTagDropdownButton(newButton.Text));
                }
                // Setting Checked raises tagMenu_CheckedChanged, which adds the tag to every
                // selected node and records an EditTagsCommand; for a known tag this new item is
                // never placed in a menu, only its handler runs.
                if (newButton.Text != "")
                    newButton.CheckState = CheckState.Checked;
                // Closing the menu and focusing the tree returns keyboard input to the action
                // list.
                rightClickMenu.Close();
                treeViewCurrent.Focus();
                // Suppressing the key press keeps the Return from being typed into the multiline
                // box as a newline.
                e.SuppressKeyPress = true;
            } 
        }

        /// <summary>
        /// Mirror of textBoxTags_KeyDown for _users, the users menu and the users toolbar dropdown.
        /// </summary>
        private void textBoxUsers_KeyDown(object sender, KeyEventArgs e)
        {
            // The last toolstrip button of the menu "usersToolStripMenuItem" is a textbox, which is at position "usersToolStripMenuItem.DropDown.Items.Count - 1"
            // To add a new button, insert it at that position
            if (e.KeyCode == Keys.Return)
            {
                ToolStripTextBox textBox = (ToolStripTextBox)this.usersToolStripMenuItem.DropDown.Items[this.usersToolStripMenuItem.DropDown.Items.Count - 1];
                ToolStripMenuItem newButton = CreateNewUserItem(textBox.Text.Trim());
                textBox.Clear();
                // a blank name makes nothing, and a known one goes on the selection without a second item
                if (newButton.Text != "" && !_users.Contains(newButton.Text))
                {
                    _users.Add(newButton.Text);
                    this.usersToolStripMenuItem.DropDown.Items.Insert(this.usersToolStripMenuItem.DropDown.Items.Count - 1, newButton);
                    this.toolStripDropDownButtonUsers.DropDownItems.Add(CreateNewUserDropdownButton(newButton.Text));
                }
                if (newButton.Text != "")
                    newButton.CheckState = CheckState.Checked;
                rightClickMenu.Close();
                treeViewCurrent.Focus();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Builds a right-click tag item: CheckOnClick toggles it on click, and
        /// tagMenu_CheckedChanged applies the new state to the selected nodes.
        /// </summary>
        private ToolStripMenuItem CreateNewTagItem(string text)
        {
            ToolStripMenuItem output = new ToolStripMenuItem(text);
            output.CheckOnClick = true;
            output.MouseDown += new MouseEventHandler(tagMenu_MouseDown);
            output.CheckedChanged += new EventHandler(tagMenu_CheckedChanged);
            return output;
        }

        /// <summary>
        /// Applies one tag item's check state to every selected node and records each node's Tags
        /// before and after for undo; it does nothing while TagsDropDown_Opening is setting check
        /// states or when nothing is selected.
        /// </summary>
        private void tagMenu_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isEditingTags && treeViewCurrent.SelectedNodes.Count > 0)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                // Three parallel arrays, sized to the selection and filled at the same index by
                // count, hold each node with its old and new Tags for EditTagsCommand.
                TreeNodeAdv[] nodes = new TreeNodeAdv[treeViewCurrent.SelectedNodes.Count];
                string[] oldTags = new string[treeViewCurrent.SelectedNodes.Count];
                string[] newTags = new string[treeViewCurrent.SelectedNodes.Count];
                bool changed = false;
                int count = 0;
                foreach (TreeNodeAdv vTreeNodeAdv in treeViewCurrent.SelectedNodes)
                {
                    Node node = vTreeNodeAdv.Tag as Node;
                    nodes[count] = vTreeNodeAdv;
                    oldTags[count] = node.Tags;
                    // Checked and missing means add: "" becomes ",x," and ",a," becomes ",a,x,".
                    if (item.CheckState == CheckState.Checked && !node.Tags.Contains("," + item.Text + ","))
                    {
                        if (string.IsNullOrEmpty(node.Tags))
                        {
                            node.Tags = "," + item.Text + ",";
                        }
                        else
                        {
                            node.Tags = node.Tags + item.Text + ",";
                        }

                        changed = true;
                    }
                    else if (item.CheckState != CheckState.Checked && node.Tags.Contains("," + item.Text + ","))
                    {
                        // Any state other than Checked, Indeterminate included, means remove:
                        // ",a,x,b," becomes ",a,b," and ",x," becomes ",", which is not empty, so
                        // a later add appends to give ",y,".
                        node.Tags = node.Tags.Replace("," + item.Text + ",", ",");
                        changed = true;
                    }
                    // Recorded for every selected node, including ones left unchanged, so old and
                    // new line up by index.
                    newTags[count] = node.Tags;
                    count++;
                }
                // The title is marked only when at least one node's string actually changed.
                if (changed)
                {
                    Changed(false);
                }
                // The command is pushed whether or not anything changed, and pushing it also
                // empties the redo stack.
                CommandPerformed(new EditTagsCommand(this, nodes, oldTags, newTags));
            }
        }
    }
}
