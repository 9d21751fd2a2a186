/*
 * Checks the tag and user menus, the tag, user, action and date filters, and the find box on a
 * five-row sample. Sample writes rows A to E with tags, users, statuses and dates counted from
 * today. Shown lists the visible top-level rows by taking those with a nonzero Height, because
 * filtered rows stay in the tree. Check sets a filter button's Checked state the way a click
 * would, and the tests expect the outline to refilter from that alone.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Xunit;

namespace Todo.Tests
{
    public class FilterTests
    {
        private static Todo Sample()
        {
            // D is done and was due yesterday; E is next, due in two days and starting in five.
            return App.Start(App.Write(
                App.Note("A", "action", "", "<Tags>,home,</Tags><Users>,ann,</Users>") +
                App.Note("B", "action", "", "<Tags>,work,</Tags><Users>,bob,</Users>") +
                App.Note("C", "action", "", "<Tags>,home,work,</Tags>") +
                App.Note("D", "done", "", "<DueDate>" + DateTime.Today.AddDays(-1) + "</DueDate>") +
                App.Note("E", "next", "", "<DueDate>" + DateTime.Today.AddDays(2) + "</DueDate><BeginDate>" + DateTime.Today.AddDays(5) + "</BeginDate>")));
        }

        private static string Shown(Todo todo)
        {
            // Row texts are joined with no separator, e.g. AC when only A and C show.
            return string.Concat(todo.treeViewOutline.Root.Children.Where(t => t.Height > 0).Select(t => ((Node)t.Tag).Text));
        }

        private static void Check(ToolStripDropDownButton dropDown, string text, bool on)
        {
            dropDown.DropDownItems.Cast<ToolStripItem>().OfType<ToolStripButton>().First(b => b.Text == text).Checked = on;
        }

        [Fact]
        public void TagsAreAddedToTheSelectionShownWithTheirCheckStatesAndUndone()
        {
            Todo todo = Sample();
            Node a = App.Find(todo, "A"), b = App.Find(todo, "B");
            App.Select(todo.treeViewOutline, a, b);
            ToolStripMenuItem tags = App.Field<ToolStripMenuItem>(todo, "editTagsToolStripMenuItem");
            // Opening the drop-down builds one item per tag, with a check state taken from the
            // selection.
            App.Call(todo, "TagsDropDown_Opening", tags.DropDown, new System.ComponentModel.CancelEventArgs());
            ToolStripMenuItem home = tags.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "home");
            // home is on A but not on B, so it shows Indeterminate; with A alone selected it shows
            // Checked.
            Assert.Equal(CheckState.Indeterminate, home.CheckState);
            Assert.Equal(CheckState.Indeterminate, tags.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "work").CheckState);
            App.Select(todo.treeViewOutline, a);
            App.Call(todo, "TagsDropDown_Opening", tags.DropDown, new System.ComponentModel.CancelEventArgs());
            // The same home item object is checked again, so reopening updates the existing items
            // in place.
            Assert.Equal(CheckState.Checked, home.CheckState);
            App.Select(todo.treeViewOutline, a, b);

            ToolStripTextBox box = (ToolStripTextBox)tags.DropDownItems[tags.DropDownItems.Count - 1];
            box.Text = "errands";
            // The typed tag goes at the end of each selected row's list, after its own tags.
            App.Call(todo, "textBoxTags_KeyDown", box, new KeyEventArgs(Keys.Return));
            Assert.Equal(",home,errands,", a.Tags);
            Assert.Equal(",work,errands,", b.Tags);
            // TagsDisplay drops the outer commas and joins the tags with a comma and a space.
            Assert.Equal("home, errands", a.TagsDisplay);
            App.Click(todo, "undoToolStripMenuItem_Click");
            Assert.Equal(",home,", a.Tags);
        }

        [Fact]
        public void TagAndUserFiltersShowMatchingActionsUntilCleared()
        {
            Todo todo = Sample();
            ToolStripDropDownButton tags = App.Field<ToolStripDropDownButton>(todo, "toolStripDropDownButtonTags");
            ToolStripDropDownButton users = App.Field<ToolStripDropDownButton>(todo, "toolStripDropDownButtonUsers");
            // home shows A and C; checking work as well widens the filter to rows with any checked
            // tag, ABC.
            Check(tags, "home", true);
            Assert.Equal("AC", Shown(todo));
            Check(tags, "work", true);
            Assert.Equal("ABC", Shown(todo));
            Assert.True(App.Field<ToolStripButton>(todo, "toolStripButtonTags").Enabled);
            // The user filter narrows the tag filter: only B has both a checked tag and the
            // checked user.
            Check(users, "bob", true);
            Assert.Equal("B", Shown(todo));
            // Clearing tags keeps the user filter, so B alone shows; clearing users then shows
            // every row and disables the users button.
            App.Click(todo, "toolStripButtonTags_Click");
            Assert.Equal("B", Shown(todo));
            App.Click(todo, "toolStripButtonUsers_Click");
            Assert.Equal("ABCDE", Shown(todo));
            Assert.False(App.Field<ToolStripButton>(todo, "toolStripButtonUsers").Enabled);
        }

        [Fact]
        public void ActionAndDateFiltersPickTheirActions()
        {
            Todo todo = Sample();
            ToolStripComboBox action = App.Field<ToolStripComboBox>(todo, "_comboboxActionFilter");
            ToolStripComboBox date = App.Field<ToolStripComboBox>(todo, "_comboBoxDateFilter");
            // Expected rows for each action-filter index in turn; index 3 shows all but the done
            // row D, and index 4 none.
            string[] byAction = { "ABCDE", "E", "D", "ABCE", "" };
            for (int i = 0; i < byAction.Length; i++)
            {
                action.SelectedIndex = i;
                // When nothing matches, the _noNode row shows, so its text is removed and an empty
                // string means no real row.
                Assert.Equal(byAction[i], Shown(todo).Replace(App.Field<Node>(todo, "_noNode").Text, ""));
            }
            // The action filter is set back to 0 so that only the date filter decides below.
            action.SelectedIndex = 0;
            string[] byDate = { "ABCDE", "D", "E", "E", "", "E" };
            for (int i = 0; i < byDate.Length; i++)
            {
                date.SelectedIndex = i;
                Assert.Equal(byDate[i], Shown(todo).Replace(App.Field<Node>(todo, "_noNode").Text, ""));
            }
        }

        [Fact]
        public void FindHighlightsMatchesAndShowsTheNoMatchRowWhenNothingMatches()
        {
            Todo todo = Sample();
            ToolStripTextBox find = App.Field<ToolStripTextBox>(todo, "_textboxFind");
            find.Text = "c";
            // The handler reads the box on key up; lower-case c finds C, so matching ignores case,
            // and C is highlighted.
            App.Call(todo, "_textboxFind_KeyUp", find, new KeyEventArgs(Keys.C));
            Assert.Equal("C", Shown(todo));
            Assert.True(App.Find(todo, "C").Highlighted);

            find.Text = "zzz";
            App.Call(todo, "_textboxFind_KeyUp", find, new KeyEventArgs(Keys.Z));
            Node none = App.Field<Node>(todo, "_noNode");
            // With no match, _noNode is added to the model and the tree is disabled; clearing the
            // box removes it and enables the tree again.
            Assert.Contains(none, todo._model.Nodes);
            Assert.False(todo.treeViewOutline.Enabled);

            find.Text = "";
            App.Call(todo, "_textboxFind_KeyUp", find, new KeyEventArgs(Keys.Back));
            Assert.DoesNotContain(none, todo._model.Nodes);
            Assert.True(todo.treeViewOutline.Enabled);
            Assert.Equal("ABCDE", Shown(todo));

            // The Next Actions tab does the same on its own model and tree once the tab handler
            // has run.
            App.Field<TabControl>(todo, "tabControlMain").SelectedIndex = 1;
            App.Call(todo, "tabControlMain_SelectedIndexChanged", null, EventArgs.Empty);
            find.Text = "zzz";
            App.Call(todo, "_textboxFind_KeyUp", find, new KeyEventArgs(Keys.Z));
            Assert.Contains(none, todo._modelNextActions.Nodes);
            Assert.False(todo.treeViewNextActions.Enabled);
        }
    }
}
