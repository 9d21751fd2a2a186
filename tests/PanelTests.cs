using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Xunit;

namespace Todo.Tests
{
    public class PanelTests
    {
        [Fact]
        public void NextActionsListNextFirstDoneLastThenOutlineOrder()
        {
            // A is done with a next sub-action, B is an action with an action and a next
            // sub-action, and C is on hold.
            Todo todo = App.Start(App.Write(
                App.Note("A", "done", App.Note("A1", "next")) + App.Note("B", "action", App.Note("B1", "action") + App.Note("B2", "next")) + App.Note("C", "hold")));
            // Next rows come first and done rows last, the rest in outline order: A1 B2, then B B1
            // C, then A.
            App.Call(todo, "SortNextActions");
            Assert.Equal("A1 B2 B B1 C A", string.Join(" ", todo._modelNextActions.Nodes.Select(n => n.Text)));
            // The Next Actions tree holds the outline's own Node objects, not copies.
            Assert.Same(App.Find(todo, "A1"), todo.treeViewNextActions.Root.Children[0].Tag);

            // A change in the Next Actions tab acts on the outline's own action.
            App.Field<TabControl>(todo, "tabControlMain").SelectedIndex = 1;
            // Switching tabs through the handler makes the Next Actions tree the one the menu
            // handlers act on.
            App.Call(todo, "tabControlMain_SelectedIndexChanged", null, EventArgs.Empty);
            App.Select(todo.treeViewNextActions, App.Find(todo, "B1"));
            // B1, now done, moves to the end of the list and below B2 among B's sub-actions.
            App.Click(todo, "doneToolStripMenuItem_Click");
            Assert.Equal("A1 B2 B C A B1", string.Join(" ", todo._modelNextActions.Nodes.Select(n => n.Text)));
            Assert.Equal("B2 B1", string.Join(" ", App.Find(todo, "B").Nodes.Select(n => n.Text)));

            App.Select(todo.treeViewNextActions, App.Find(todo, "C"));
            // Delete removes C from both models; undo puts it back in both, at its old place in
            // the outline.
            App.Click(todo, "menuItemDelete_Click");
            Assert.DoesNotContain(todo._model.Nodes, n => n.Text == "C");
            Assert.DoesNotContain(todo._modelNextActions.Nodes, n => n.Text == "C");
            App.Click(todo, "undoToolStripMenuItem_Click");
            Assert.Equal("ABC", string.Concat(todo._model.Nodes.Select(n => n.Text)));
            Assert.Contains(todo._modelNextActions.Nodes, n => n.Text == "C");
        }

        [Fact]
        public void NoteAndLogFollowTheSelectedActionAndRefuseABadDuration()
        {
            Todo todo = App.Start(App.Write(App.Note("A", "action") + App.Note("B", "action")));
            Node a = App.Find(todo, "A");
            TextBox note = App.Field<TextBox>(todo, "textBoxNote");
            TextBox duration = App.Field<TextBox>(todo, "textBoxDuration");
            ListView log = App.Field<ListView>(todo, "listViewLog");
            App.Select(todo.treeViewOutline, a);
            note.Text = "call first";
            App.Field<TextBox>(todo, "textBoxLog").Text = "phoned";
            duration.Text = "30m";
            // The log entry takes its text from textBoxLog and its duration from textBoxDuration.
            App.Click(todo, "buttonLog_Click");
            duration.Text = "abc";
            // abc is not a duration, so errorProviderTime flags the box and no second entry is
            // added, as the single log item below shows.
            App.Click(todo, "buttonLog_Click");
            Assert.NotEqual("", App.Field<ErrorProvider>(todo, "errorProviderTime").GetError(duration));

            // Selecting B empties the note and log; selecting A again fills them from A's fields.
            App.Select(todo.treeViewOutline, App.Find(todo, "B"));
            Assert.Equal("", note.Text);
            Assert.Empty(log.Items);
            App.Select(todo.treeViewOutline, a);
            Assert.Equal("call first", note.Text);
            // SubItems[1] holds the duration column.
            Assert.Equal("30m", Assert.Single(log.Items.Cast<ListViewItem>()).SubItems[1].Text);
            Assert.Equal("phoned", a.LogHistory.Single().text);
        }

        [Fact]
        public void StartupAlertsFollowTheOptionsAndOldDoneActionsGoUndoably()
        {
            string file = App.Write(
                App.Note("Late", "action", "", "<DueDate>" + DateTime.Today.AddDays(-1) + "</DueDate>") +
                App.Note("Held", "hold", "", "<DueDate>" + DateTime.Today.AddDays(-1) + "</DueDate>") +
                App.Note("Today", "action", "", "<BeginDate>" + DateTime.Today.AddHours(8) + "</BeginDate>") +
                App.Note("Old", "done", "", "<CompletedDate>" + DateTime.Today.AddDays(-30) + "</CompletedDate>") +
                App.Note("Recent", "done", "", "<CompletedDate>" + DateTime.Today.AddDays(-1) + "</CompletedDate>"));
            // Each call starts a new window on the same file with the given alert options and
            // counts the alerts it raised.
            Func<bool, bool, int> alerts = (extra, today) =>
            {
                Utility.Settings.NotesFile = file;
                Utility.Settings.ShowAlertsOnStartup = true;
                Utility.Settings.CreateExtraAlerts = extra;
                Utility.Settings.AlertTodaysActions = today;
                return App.Field<AlertIcon>(new Todo(), "_alertIcon").Alerts.Count;
            };
            // The count grows with each option: 1 with neither, 2 with extra alerts, 3 with
            // today's actions as well.
            Assert.Equal(1, alerts(false, false));
            Assert.Equal(2, alerts(true, false));
            Assert.Equal(3, alerts(true, true));
            Utility.Settings.ShowAlertsOnStartup = false;
            // With startup alerts off, the new window raises none.
            Assert.Empty(App.Field<AlertIcon>(new Todo(), "_alertIcon").Alerts);

            // With DeleteDoneActions at 7, Old, done 30 days ago, is removed at start and Recent,
            // done yesterday, stays; one undo brings Old back, and the setting is then put back to
            // -1 for the tests that follow.
            Utility.Settings.DeleteDoneActions = 7;
            Utility.Settings.ConfirmOnDelete = false;
            Todo todo = new Todo();
            Assert.Equal("Late Held Today Recent", string.Join(" ", todo._model.Nodes.Select(n => n.Text)));
            App.Click(todo, "undoToolStripMenuItem_Click");
            Assert.Equal("Late Held Today Old Recent", string.Join(" ", todo._model.Nodes.Select(n => n.Text)));
            Utility.Settings.DeleteDoneActions = -1;

            // The autosave interval is given in minutes.
            App.Field<NumericUpDown>(new Options(todo), "numericUpDownAutosave").Value = 7;
            Assert.Equal(7 * 60 * 1000, App.Field<System.Windows.Forms.Timer>(todo, "timerAutoSave").Interval);
        }

        [Fact]
        public void RapidEntryAddsAThoughtUnderInboxAndIgnoresAnEmptyOne()
        {
            Todo todo = App.Start(App.Write(App.Note("A", "action")));
            // The dialog gets the window so that OK adds the thought to its outline.
            GTDTodo.RapidEntry entry = new GTDTodo.RapidEntry(todo);
            App.Field<TextBox>(entry, "textBoxThought").Text = "buy milk";
            App.Field<TextBox>(entry, "textBoxNote").Text = "skimmed";
            App.Field<TextBox>(entry, "textBoxDuration").Text = "15m";
            App.Click(entry, "buttonOK_Click");
            // The thought goes under an Inbox row first at the top level, is selected, and is
            // listed in Next Actions.
            Node inbox = todo._model.Nodes[0];
            Assert.Equal("Inbox", inbox.Text);
            Node thought = Assert.Single(inbox.Nodes);
            Assert.Equal("buy milk", thought.Text);
            Assert.Equal("skimmed", thought.Note);
            Assert.Equal("15m", thought.Duration);
            Assert.True(todo.treeViewOutline.FindNodeByTag(thought).IsSelected);
            Assert.Contains(thought, todo._modelNextActions.Nodes);

            GTDTodo.RapidEntry empty = new GTDTodo.RapidEntry(todo);
            // OK with no thought typed adds nothing.
            App.Click(empty, "buttonOK_Click");
            Assert.Single(inbox.Nodes);
        }

        [Fact]
        public void ANewerVersionOnTheUpdateSiteBecomesAnAlert()
        {
            Todo todo = App.Start(App.Write(App.Note("A", "action")));
            HttpListener server = new HttpListener();
            // Random.Next excludes its upper bound, so the port is between 20000 and 39999.
            int port = new Random().Next(20000, 40000);
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // The listener answers one request with a higher version and some text, separated by a
            // bar.
            server.BeginGetContext(r =>
            {
                HttpListenerContext context = server.EndGetContext(r);
                byte[] body = System.Text.Encoding.ASCII.GetBytes("99.0.0.0|new");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }, null);
            Utility.Settings.UpdateUrl = "http://127.0.0.1:" + port + "/";
            App.Call(todo, "CheckVersionAsync");
            AlertIcon icon = App.Field<AlertIcon>(todo, "_alertIcon");
            // Up to 100 rounds of DoEvents and a 50 ms sleep, about five seconds, let the check
            // finish and add its alert.
            for (int i = 0; i < 100 && icon.Alerts.Count == 0; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            server.Stop();
            // The single alert's Due text names the new version.
            Assert.Equal("New Version Available", Assert.Single(icon.Alerts).Due);
        }
    }
}
