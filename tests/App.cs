// Starts the organiser for the tests on a notes file of its own, with its settings and data in a
// folder of the test run's, and reaches its handlers the way the window's controls do.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Aga.Controls.Tree;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Todo.Tests
{
    static class App
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "todo-tests-" + Guid.NewGuid().ToString("N"));

        static App()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            Directory.CreateDirectory(Path.Combine(Root, "data"));
        }

        /// <summary>A new window on the given file, or on a new tutorial file when there is none.</summary>
        public static Todo Start(string notesFile = null)
        {
            Utility.Settings.NotesFile = notesFile ?? Path.Combine(Root, Guid.NewGuid().ToString("N") + ".xml");
            Utility.Settings.ConfirmOnDelete = false;
            Utility.Settings.ShowAlertsOnStartup = false;
            Utility.Settings.DeleteDoneActions = -1;
            Utility.Settings.HideActionsUntilStartDate = false;
            Utility.Settings.UpdateUrl = "http://127.0.0.1:9/";
            return new Todo();
        }

        public static string Write(string notes)
        {
            string file = Path.Combine(Root, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><Notes><Version>1.0.0.0</Version>" + notes + "</Notes>");
            return file;
        }

        /// <summary>A note as the file holds it: its fields first, its text, then its sub-actions.</summary>
        public static string Note(string text, string status, string children = "", string fields = "")
        {
            return "<Note><Status>" + status + "</Status>" + fields + "<Text>" + text + "</Text>" + children + "</Note>";
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Runs the action and answers each message box it shows, as a user pressing its first button would.</summary>
        public static void AnsweringMessageBoxes(Action action)
        {
            using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                answer.Tick += delegate
                {
                    foreach (System.Windows.Forms.Form box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        box.Close();
                    }
                };
                answer.Start();
                action();
            }
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static Node Find(Todo todo, string text)
        {
            return todo.treeViewOutline.AllNodes.Select(t => (Node)t.Tag).First(n => n.Text == text);
        }

        public static void Select(TreeViewAdv tree, params Node[] nodes)
        {
            tree.SelectedNode = null;
            foreach (Node n in nodes)
            {
                tree.FindNodeByTag(n).IsSelected = true;
            }
        }

        /// <summary>The outline as text: one line a node, indented, with its status.</summary>
        public static string Outline(Todo todo)
        {
            StringBuilder text = new StringBuilder();
            foreach (TreeNodeAdv tna in todo.treeViewOutline.AllNodes)
            {
                Node n = (Node)tna.Tag;
                text.Append(' ', tna.Level).Append(n.Text).Append(" [").Append(n.Status).Append("]\n");
            }
            return text.ToString();
        }
    }
}
