/*
 * Checks reading and writing the notes file: the tutorial on a first start, a save and reload of
 * every field, the text forms of statuses and priorities, files that cannot be read or written,
 * and opening another file. The private Save, OpenFile and conversion methods are called by name
 * through App.Call, and steps that show message boxes run inside App.AnsweringMessageBoxes so they
 * close instead of blocking. Utility.Settings.NotesFile is shared state: App.Start sets it, and
 * the tests read it back to see which file the window ended on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aga.Controls.Tree;
using Xunit;

namespace Todo.Tests
{
    public class NotesFileTests
    {
        [Fact]
        public void FirstStartShowsTheTutorialNamedInTheTitle()
        {
            Todo todo = App.Start();
            Assert.Equal(Node.ENodeStatus.Next, App.Find(todo, "Step 1.  Create an action").Status);
            Assert.Equal(Node.ENodeStatus.Action, App.Find(todo, "Step 2.  Action status").Status);
            Assert.True(File.Exists(Utility.Settings.NotesFile));
            // Backslashes become slashes before Path.GetFileName, so the name comes out the same
            // with either separator.
            Assert.Equal("GTDTodo - " + Path.GetFileName(Utility.Settings.NotesFile.Replace('\\', '/')), todo.Text);
        }

        [Fact]
        public void SaveAndLoadKeepEveryField()
        {
            Todo todo = App.Start();
            // A sub-action of Step 3, so the reload also checks the parent link.
            Node n = App.Find(todo, "Priority is the ABSOLUTE priority.");
            n.Status = Node.ENodeStatus.Hold;
            n.Priority = Node.EPriority.Highest;
            n.BeginDate = new DateTime(2026, 3, 4, 9, 0, 0);
            n.DueDate = new DateTime(2026, 3, 5, 17, 0, 0);
            n.CompletedDate = new DateTime(2026, 3, 6);
            n.Duration = "2d";
            n.Tags = ",home,work,";
            n.Users = ",ann,";
            n.Note = "a comment";
            n.LogHistory = new List<Node.LogEntity> { new Node.LogEntity { text = "did it", duration = "30m", time = "then" } };
            string outline = App.Outline(todo);
            // Save writes to Utility.Settings.NotesFile, which the next App.Start opens again.
            App.Call(todo, "Save");

            Todo again = App.Start(Utility.Settings.NotesFile);
            Node m = App.Find(again, "Priority is the ABSOLUTE priority.");
            // The same outline text means the same order, nesting and statuses.
            Assert.Equal(outline, App.Outline(again));
            Assert.Equal("Step 3.  Action Priority", m.Parent.Text);
            Assert.Equal(Node.ENodeStatus.Hold, m.Status);
            Assert.Equal(Node.EPriority.Highest, m.Priority);
            Assert.Equal(n.BeginDate, m.BeginDate);
            Assert.Equal(n.DueDate, m.DueDate);
            Assert.Equal(n.CompletedDate, m.CompletedDate);
            Assert.Equal("2d", m.Duration);
            Assert.Equal(",home,work,", m.Tags);
            Assert.Equal(",ann,", m.Users);
            Assert.Equal("a comment", m.Note);
            Assert.Equal("did it", m.LogHistory[0].text);
            Assert.Equal("30m", m.LogHistory[0].duration);

            // A file that cannot be written: an error shown, and the reload watcher on again.
            Utility.Settings.NotesFile = Path.Combine(App.Root, "gone", "notes.xml");
            // Save returns false when the folder does not exist; its message box is answered so
            // the call can return.
            App.AnsweringMessageBoxes(() => Assert.False((bool)App.Call(again, "Save")));
            Assert.True(App.Field<FileSystemWatcher>(again, "fileChangeWatcher").EnableRaisingEvents);
        }

        [Fact]
        public void EveryStatusAndPriorityReadsBackAsWritten()
        {
            Todo todo = App.Start();
            // Each status goes to its file text and back, and must come back as the same value.
            foreach (Node.ENodeStatus status in new[] { Node.ENodeStatus.Inbox, Node.ENodeStatus.Next, Node.ENodeStatus.Action, Node.ENodeStatus.Hold, Node.ENodeStatus.Someday, Node.ENodeStatus.Done })
            {
                string text = (string)App.Call(todo, "GetNodeStatusString", status);
                Assert.Equal(status, (Node.ENodeStatus)App.Call(todo, "ConvertToStatus", text));
            }
            // Every EPriority value must survive PriorityText followed by ConvertToPriority.
            foreach (Node.EPriority priority in Enum.GetValues(typeof(Node.EPriority)))
            {
                Node n = new Node { Priority = priority };
                Assert.Equal(priority, (Node.EPriority)App.Call(todo, "ConvertToPriority", n.PriorityText));
            }
        }

        [Fact]
        public void AFileThatCannotBeReadIsLeftAsItIsAndTheOutlineKeepsAWritableFile()
        {
            string newer = App.Write(App.Note("Future", "action"));
            // The version in the file is raised above the one the program writes, so the loader
            // refuses the file.
            File.WriteAllText(newer, File.ReadAllText(newer).Replace("1.0.0.0", "99.0.0.0"));
            Todo todo = null;
            App.AnsweringMessageBoxes(() => todo = App.Start(newer));
            // The window moves to another file instead of the refused one, shows none of its
            // actions, and leaves the tree's _updateCount at 0.
            Assert.NotEqual(newer, Utility.Settings.NotesFile);
            Assert.DoesNotContain(todo._model.Nodes, n => n.Text == "Future");
            Assert.Equal(0, App.Field<int>(todo.treeViewOutline, "_updateCount"));
            Assert.True((bool)App.Call(todo, "Save"));
            // Saving writes to the new file, so the refused file still holds its raised version.
            Assert.Contains("99.0.0.0", File.ReadAllText(newer));

            // A file that fails partway: the previous outline comes back as it was.
            string before = App.Outline(todo);
            // Good reads but Bad's due date does not, so the load fails partway through the file.
            string broken = App.Write(App.Note("Good", "action") + App.Note("Bad", "action", "", "<DueDate>not a date</DueDate>"));
            App.AnsweringMessageBoxes(() => App.Call(todo, "OpenFile", broken, true));
            Assert.Equal(before, App.Outline(todo));
            // The failed open leaves no unsaved mark in the title.
            Assert.False(todo.Text.EndsWith("*"));

            // No folder can be made for the default file: the start shows errors and an empty outline.
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // A data folder under a regular file cannot be created.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(newer, "data"));
            try
            {
                App.AnsweringMessageBoxes(() => todo = App.Start(Path.Combine(App.Root, "missing.xml")));
            }
            finally
            {
                // Restored in finally, since the environment is shared by the whole test run.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            }
            Assert.Empty(todo._model.Nodes);
        }

        [Fact]
        public void OpeningAnotherFileShowsItAndKeepsItInRecentFiles()
        {
            Todo todo = App.Start();
            string other = App.Write(App.Note("Only action", "next"));
            // OpenFile switches Settings.NotesFile to the new file and replaces the model with its
            // single action.
            App.Call(todo, "OpenFile", other, true);
            Assert.Equal(other, Utility.Settings.NotesFile);
            Assert.Equal("Only action", Assert.Single(todo._model.Nodes).Text);
            Assert.Contains(todo.treeViewOutline.AllNodes, t => ((Node)t.Tag).Text == "Only action");
            var recent = App.Field<System.Windows.Forms.MenuItem>(todo, "menuItemRecentFiles");
            // The recent-files menu gets an item whose text contains the opened path.
            Assert.Contains(recent.MenuItems.Cast<System.Windows.Forms.MenuItem>(), i => i.Text.Contains(other));
        }
    }
}
