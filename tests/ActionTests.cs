/*
 * Runs the status, priority, due-date, start-date and duration handlers on small outlines written
 * to temporary files, then checks node fields, row order, status images and undo. Each test starts
 * its own window with App.Start(App.Write(...)), selects rows with App.Select and invokes a
 * private handler by name, so the tests depend on those handler and field names. Undo and redo go
 * through the same menu handlers a user clicks, which checks how many steps each action records.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Xunit;

namespace Todo.Tests
{
    public class ActionTests
    {
        [Fact]
        public void StatusChangesFollowChildrenOrderAndUndo()
        {
            // A holds two sub-actions, B is an action and C is done, so the test can see rows
            // change place when their status changes.
            Todo todo = App.Start(App.Write(App.Note("A", "action", App.Note("A1", "action") + App.Note("A2", "action")) + App.Note("B", "action") + App.Note("C", "done")));
            Node a = App.Find(todo, "A");
            App.Select(todo.treeViewOutline, a);
            // Putting A on hold also holds both sub-actions and moves A below B, so the top level
            // reads BAC.
            App.Click(todo, "onHoldToolStripMenuItem_Click");
            Assert.All(new[] { a, a.Nodes[0], a.Nodes[1] }, n => Assert.Equal(Node.ENodeStatus.Hold, n.Status));
            // The image is compared by reference with the window's own hold field, so the row must
            // use that image object itself.
            Assert.Same(App.Field<System.Drawing.Image>(todo, "hold"), a.Nodes[1].Image);
            Assert.Equal("BAC", string.Concat(todo._model.Nodes.Select(n => n.Text)));

            // Done stamps CompletedDate with a value other than DateTime.MinValue, the value a
            // node holds when it has no date.
            App.Click(todo, "doneToolStripMenuItem_Click");
            Assert.Equal(Node.ENodeStatus.Done, a.Status);
            Assert.NotEqual(DateTime.MinValue, a.CompletedDate);
            Assert.Same(App.Field<System.Drawing.Image>(todo, "done"), a.Image);

            App.Select(todo.treeViewOutline, App.Find(todo, "B"));
            // Next moves B to index 0, the top of its level.
            App.Click(todo, "nextActionToolStripMenuItem_Click");
            Assert.Equal(0, App.Find(todo, "B").Index);

            // The first undo reverts only B's Next change, restoring both its status and its icon.
            App.Click(todo, "undoToolStripMenuItem_Click");
            Assert.Equal(Node.ENodeStatus.Action, App.Find(todo, "B").Status);
            Assert.Same(App.Field<System.Drawing.Image>(todo, "action"), App.Find(todo, "B").Image);
            // One undo step gives A and its sub-actions back their status from before Done.
            App.Click(todo, "undoToolStripMenuItem_Click");
            Assert.All(new[] { a, a.Nodes[0], a.Nodes[1] }, n => Assert.Equal(Node.ENodeStatus.Hold, n.Status));
        }

        [Fact]
        public void MarkingTheLastChildDoneMarksTheParentDone()
        {
            // P2 is already done, so marking P1 and P3 done leaves P with no open sub-action.
            Todo todo = App.Start(App.Write(App.Note("P", "action", App.Note("P1", "action") + App.Note("P2", "done") + App.Note("P3", "action")) + App.Note("Q", "action")));
            Node[] family = new[] { "P", "P1", "P2", "P3" }.Select(t => App.Find(todo, t)).ToArray();
            // Select marks each given node selected, so the handler gets a two-row selection.
            App.Select(todo.treeViewOutline, family[1], family[3]);
            App.Click(todo, "doneToolStripMenuItem_Click");
            Assert.Equal(Node.ENodeStatus.Done, family[0].Status);
            // The parent, now done, drops below Q, giving QP.
            Assert.Equal("QP", string.Concat(todo._model.Nodes.Select(n => n.Text)));
            // The parent's change is part of the click's one undo step.
            App.Click(todo, "undoToolStripMenuItem_Click");
            // Each node returns to its status before the click; P2 stays done because it was
            // already done.
            Assert.Equal(new[] { Node.ENodeStatus.Action, Node.ENodeStatus.Action, Node.ENodeStatus.Done, Node.ENodeStatus.Action }, family.Select(n => n.Status).ToArray());
            App.Click(todo, "redoToolStripMenuItem_Click");
            Assert.All(family, n => Assert.Equal(Node.ENodeStatus.Done, n.Status));
            // The last open top-level action: no parent row to mark done.
            App.Select(todo.treeViewOutline, App.Find(todo, "Q"));
            App.Click(todo, "doneToolStripMenuItem_Click");
            // Q has no parent row, and the click still marks it done.
            Assert.Equal(Node.ENodeStatus.Done, App.Find(todo, "Q").Status);
        }

        [Fact]
        public void PriorityAndDatesAreSetOnTheSelectionAndUndone()
        {
            Todo todo = App.Start(App.Write(App.Note("A", "action") + App.Note("B", "action")));
            Node a = App.Find(todo, "A"), b = App.Find(todo, "B");
            App.Select(todo.treeViewOutline, a, b);
            // Highest goes to every selected row; only B is checked here, and A is checked after
            // the undos below.
            App.Click(todo, "toolStripMenuItemHighest_Click");
            Assert.Equal(Node.EPriority.Highest, b.Priority);

            // The mouse click on A's due-date cell is built with TreeNodeAdvMouseEventArgs; it
            // creates the picker kept in _duePick, which the next two lines read.
            App.Call(todo, "_dueDate_OnMouseClick", null, new TreeNodeAdvMouseEventArgs(todo.treeViewOutline.FindNodeByTag(a), MouseButtons.Left, 1, 0, 0));
            NodeDateTimePicker pick = App.Field<NodeDateTimePicker>(todo, "_duePick");
            DateTime day = DateTime.Today.AddDays(-2);
            App.Call(todo, "DueCalendar_DateSelected", pick.Calendar, new DateRangeEventArgs(day, day));
            // The stored due date is the picked day plus the hour shown in the picker's time
            // control, e.g. two days ago at that hour; a past date makes A overdue, and picking
            // closes the picker.
            Assert.Equal(day.AddHours(pick.TimePicker.Value.Hour), a.DueDate);
            Assert.True(a.Overdue);
            Assert.True(pick.IsDisposed);

            // Undo is last in, first out: the date step goes first and also clears B's due date,
            // showing the date went to both rows; then the priority step puts both back to Medium.
            App.Click(todo, "undoToolStripMenuItem_Click");
            Assert.Equal(DateTime.MinValue, b.DueDate);
            App.Click(todo, "undoToolStripMenuItem_Click");
            Assert.Equal(Node.EPriority.Medium, a.Priority);
            Assert.Equal(Node.EPriority.Medium, b.Priority);

            // A date picked with no action selected records no undo step.
            todo.treeViewOutline.SelectedNode = null;
            App.Call(todo, "_dueDate_OnMouseClick", null, new TreeNodeAdvMouseEventArgs(todo.treeViewOutline.FindNodeByTag(a), MouseButtons.Left, 1, 0, 0));
            App.Call(todo, "DueCalendar_DateSelected", App.Field<NodeDateTimePicker>(todo, "_duePick").Calendar, new DateRangeEventArgs(day, day));
            Assert.Empty(App.Field<System.Collections.Generic.Stack<Command>>(todo, "_undo"));
        }

        [Fact]
        public void ActionsAreHiddenUntilTheirStartDateWhenAsked()
        {
            // Later starts three days ahead; its BeginDate is written with DateTime's default text
            // form.
            Todo todo = App.Start(App.Write(App.Note("Later", "action", "", "<BeginDate>" + DateTime.Today.AddDays(3) + "</BeginDate>") + App.Note("Now", "action")));
            Utility.Settings.HideActionsUntilStartDate = true;
            // Setting the option alone does not refilter; the checkbox handler applies it, after
            // which a hidden row has zero height.
            App.Call(todo, "_hideActionsCheckBox_CheckedChanged", null, EventArgs.Empty);
            Assert.Equal(0, todo.treeViewOutline.FindNodeByTag(App.Find(todo, "Later")).Height);
            Assert.NotEqual(0, todo.treeViewOutline.FindNodeByTag(App.Find(todo, "Now")).Height);
        }

        [Fact]
        public void DurationKeepsOnlyANumberAndAUnit()
        {
            // A refused value leaves the last good one: "x" is dropped and "2d" stays.
            Node n = new Node("A", Node.ENodeStatus.Next);
            n.Duration = "2d";
            n.Duration = "x";
            Assert.Equal("2d", n.Duration);
            Assert.Equal(TimeSpan.FromDays(2), n.DurationTimeSpan);
            // The m suffix reads as minutes, so 90m is an hour and a half.
            n.Duration = "90m";
            Assert.Equal(TimeSpan.FromMinutes(90), n.DurationTimeSpan);
        }
    }
}
