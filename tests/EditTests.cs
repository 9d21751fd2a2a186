/*
 * Checks that the editing handlers (new action and sub-action, delete, moves, copy and paste, tag
 * and user entry, drag and drop) change the tree as expected, and that undoing every recorded step
 * gives back the exact starting outline while redoing gives back the edited one. UndoAll and
 * RedoAll click the menu handlers until the window's private _undo or _redo stack is empty, so
 * each loop relies on every click taking one command off the stack. Outlines are compared as text
 * from App.Outline, which holds each row's indentation and status.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Xunit;

namespace Todo.Tests
{
    public class EditTests
    {
        private static void UndoAll(Todo todo)
        {
            while (App.Field<Stack<Command>>(todo, "_undo").Count > 0) App.Click(todo, "undoToolStripMenuItem_Click");
        }

        private static void RedoAll(Todo todo)
        {
            while (App.Field<Stack<Command>>(todo, "_redo").Count > 0) App.Click(todo, "redoToolStripMenuItem_Click");
        }

        [Fact]
        public void EveryEditUndoesAndRedoesBackToTheSameOutline()
        {
            // With no file given, the window opens a new tutorial file, so the step names below
            // are the tutorial's rows.
            Todo todo = App.Start();
            string start = App.Outline(todo);
            TreeViewAdv tree = todo.treeViewOutline;

            App.Select(tree, App.Find(todo, "Step 2.  Action status"));
            // The new action goes right after the selected one, so Step 2 becomes its previous
            // sibling.
            App.Click(todo, "toolStripButtonNewAction_Click");
            Assert.Equal("Step 2.  Action status", ((Node)tree.SelectedNode.Tag).PreviousNode.Text);
            App.Click(todo, "toolStripButtonNewSubAction_Click");
            // Two rows are selected, later one first, and deleted together in one click.
            App.Select(tree, App.Find(todo, "Step 4.  Action Move"), App.Find(todo, "Step 3.  Action Priority"));
            App.Click(todo, "menuItemDelete_Click");
            App.Select(tree, App.Find(todo, "Step 5.  Dates"));
            // Step 5 moves up, then right, which makes it a sub-action of the row now above it.
            App.Call(todo, "MoveUp");
            App.Call(todo, "MoveRight");
            App.Select(tree, App.Find(todo, "Step 8.  Find"));
            App.Call(todo, "MoveDown");
            App.Select(tree, App.Find(todo, "Step 6.  Note and Log history"), App.Find(todo, "Step 7.  Filters"));
            // The two copied rows are pasted at Step 11, so Step 7 appears twice with one space of
            // indent, one level down.
            App.Click(todo, "menuItemCopy_Click");
            App.Select(tree, App.Find(todo, "Step 11.  Finish"));
            App.Click(todo, "menuItemPaste_Click");
            string end = App.Outline(todo);

            Assert.DoesNotContain("Step 3.  Action Priority", end);
            Assert.Equal(2, end.Split('\n').Count(l => l.StartsWith(" Step 7.  Filters")));
            // A trailing asterisk in the title marks unsaved changes; undoing everything takes it
            // away.
            Assert.EndsWith("*", todo.Text);

            UndoAll(todo);
            Assert.Equal(start, App.Outline(todo));
            Assert.False(todo.Text.EndsWith("*"));
            RedoAll(todo);
            Assert.Equal(end, App.Outline(todo));
        }

        [Fact]
        public void MovesKeepTheOrderOfTheSelectedActions()
        {
            Todo todo = App.Start(App.Write(App.Note("A", "action") + App.Note("B", "action") + App.Note("C", "action") + App.Note("D", "action")));
            App.Select(todo.treeViewOutline, App.Find(todo, "B"), App.Find(todo, "C"));
            // B and C move up together as a block in their own order: ABCD becomes BCAD.
            App.Call(todo, "MoveUp");
            Assert.Equal("BCAD", string.Concat(todo._model.Nodes.Select(n => n.Text)));
            App.Call(todo, "MoveDown");
            // Two moves down: BCAD becomes ABCD, then ADBC.
            App.Call(todo, "MoveDown");
            Assert.Equal("ADBC", string.Concat(todo._model.Nodes.Select(n => n.Text)));
            // Moving right puts B and C under D, the row just above them, still in order.
            App.Call(todo, "MoveRight");
            Assert.Equal("AD", string.Concat(todo._model.Nodes.Select(n => n.Text)));
            Assert.Equal("BC", string.Concat(App.Find(todo, "D").Nodes.Select(n => n.Text)));
            App.Select(todo.treeViewOutline, App.Find(todo, "B"), App.Find(todo, "C"));
            // Moving left puts them back at the top level right after D, their former parent.
            App.Call(todo, "MoveLeft");
            Assert.Equal("ADBC", string.Concat(todo._model.Nodes.Select(n => n.Text)));
            UndoAll(todo);
            Assert.Equal("ABCD", string.Concat(todo._model.Nodes.Select(n => n.Text)));
            RedoAll(todo);
            Assert.Equal("ADBC", string.Concat(todo._model.Nodes.Select(n => n.Text)));
        }

        [Fact]
        public void EnterInTheMenusBoxMakesATagOrUserOnTheSelectionThatUndoes()
        {
            // B already has the same tag and user that the loop adds, so B tests the duplicate
            // case.
            Todo todo = App.Start(App.Write(App.Note("A", "action") + App.Note("B", "action", "", "<Tags>,carol,</Tags><Users>,carol,</Users>")));
            Node a = App.Find(todo, "A");
            Node b = App.Find(todo, "B");
            App.Select(todo.treeViewOutline, a, b);
            foreach (string menu in new[] { "editTagsToolStripMenuItem", "usersToolStripMenuItem" })
            {
                // The text box is the last item of each menu's drop-down.
                ToolStripItemCollection items = App.Field<ToolStripMenuItem>(todo, menu).DropDown.Items;
                ToolStripTextBox box = (ToolStripTextBox)items[items.Count - 1];
                box.Text = "carol";
                // Return in the box adds the typed name to each selected row and empties the box.
                App.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal("", box.Text);
            }
            Assert.Equal(",carol,", a.Tags);
            Assert.Equal(",carol,", a.Users);
            // B's lists are unchanged, so a name a row already has is not added twice.
            Assert.Equal(",carol,,carol,", b.Tags + b.Users);
            App.Click(todo, "undoToolStripMenuItem_Click");
            // Two undos remove the user step and then the tag step, one each.
            App.Click(todo, "undoToolStripMenuItem_Click");
            Assert.Equal("", a.Tags + a.Users);
            Assert.Equal(",carol,,carol,", b.Tags + b.Users);
        }

        [Fact]
        public void DraggedActionsDropInOrderAndOtherDataIsRefused()
        {
            Todo todo = App.Start(App.Write(App.Note("A", "action") + App.Note("B", "action") + App.Note("C", "action") + App.Note("D", "action")));
            TreeViewAdv tree = todo.treeViewOutline;
            TreeNodeAdv[] dragged = { tree.FindNodeByTag(App.Find(todo, "A")), tree.FindNodeByTag(App.Find(todo, "B")) };
            // DropPosition's Node and Position are set by reflection so the drop lands after C.
            typeof(DropPosition).GetProperty("Node").SetValue(tree.DropPosition, tree.FindNodeByTag(App.Find(todo, "C")));
            typeof(DropPosition).GetProperty("Position").SetValue(tree.DropPosition, NodePosition.After);
            // The data object carries the dragged TreeNodeAdv array; A and B land after C in their
            // order, giving CABD.
            App.Call(todo, "viewTree_DragDrop", tree, new DragEventArgs(new DataObject(dragged), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
            Assert.Equal("CABD", string.Concat(todo._model.Nodes.Select(n => n.Text)));
            UndoAll(todo);
            Assert.Equal("ABCD", string.Concat(todo._model.Nodes.Select(n => n.Text)));

            // A drag that carries plain text is refused: DragEnter sets the effect to None.
            DragEventArgs text = new DragEventArgs(new DataObject("words"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            App.Call(todo, "viewTree_DragEnter", tree, text);
            Assert.Equal(DragDropEffects.None, text.Effect);
        }

        [Fact]
        public void UndoingAUsersChangeGivesTheUsersBack()
        {
            Todo todo = App.Start();
            Node n = App.Find(todo, "Step 2.  Action status");
            // Tags set directly record no undo step, so the undo below must change only the users.
            n.Tags = ",home,";
            App.Select(todo.treeViewOutline, n);
            // The sender's text names the user and its Checked state adds that user to the
            // selected row.
            App.Call(todo, "userMenu_CheckedChanged", new ToolStripMenuItem("ann") { Checked = true }, System.EventArgs.Empty);
            Assert.Equal(",ann,", n.Users);
            App.Click(todo, "undoToolStripMenuItem_Click");
            Assert.Equal("", n.Users);
            Assert.Equal(",home,", n.Tags);
            App.Click(todo, "redoToolStripMenuItem_Click");
            Assert.Equal(",ann,", n.Users);
        }
    }
}
