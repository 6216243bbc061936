using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Sylelin.UI;
using Sylelin.UI.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Disposal.Tests
{
    /// <summary>Runs a test's UI work on its own STA thread, against a fresh database, signed in as a seed user.</summary>
    public static class Ui
    {
        public static void Run(Action body, string user = "zhangsan")
        {
            ExceptionDispatchInfo error = null;
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    string db = Path.Combine(Path.GetTempPath(), "disposal-test-" + Guid.NewGuid().ToString("N") + ".db");
                    AppServer.UseDatabase(db);
                    Assert.True(Shell.Program.SignIn(user));
                    body();
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
                finally
                {
                    Modal.Stop();
                    foreach (Form f in new List<Form>(OpenForms()))
                        f.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                error.Throw();
        }

        public static IEnumerable<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
                forms.Add(f);
            return forms;
        }

        /// <summary>Opens a function of functions.xml the way the shell does.</summary>
        public static Form OpenFunction(string caption)
        {
            Form form = Shell.Function.Load().Find(f => f.Caption == caption).CreateForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Clicks the menu item whose Tag is the command (the form's own items merged into the base menu).</summary>
        public static void Command(Sylelin.UI.Base.DictBase form, string tag)
        {
            ToolStripMenuItem item = Find(form.mainMenu_DocBase.Items, tag);
            Assert.True(item != null && item.Available && item.Enabled, "command " + tag + " not available");
            item.PerformClick();
        }

        /// <summary>Clicks the button whose Tag is the command on the form's own toolbars.</summary>
        public static void Tool(Control control, string tag)
        {
            ToolStripItem item = FindTool(control, tag);
            Assert.True(item != null && item.Available && item.Enabled, "tool " + tag + " not available");
            // As a mouse click does: the toolbar's ItemClicked (which Mono's PerformClick leaves out), then Click.
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
            item.PerformClick();
        }

        private static ToolStripItem FindTool(Control control, string tag)
        {
            foreach (Control c in control.Controls)
            {
                if (c is ToolStrip && !(c is MenuStrip) && c.Visible)
                    foreach (ToolStripItem i in ((ToolStrip)c).Items)
                        if (i.Tag != null && string.Equals(i.Tag.ToString(), tag, StringComparison.OrdinalIgnoreCase))
                            return i;
                ToolStripItem found = FindTool(c, tag);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static ToolStripMenuItem Find(ToolStripItemCollection items, string tag)
        {
            foreach (ToolStripItem i in items)
            {
                ToolStripMenuItem m = i as ToolStripMenuItem;
                if (m == null)
                    continue;
                if (m.Tag != null && string.Equals(m.Tag.ToString(), tag, StringComparison.OrdinalIgnoreCase))
                    return m;
                ToolStripMenuItem found = Find(m.DropDownItems, tag);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Clicks a grid cell: makes it current and raises CellClick.</summary>
        public static void ClickCell(DataGridView grid, string column, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }

        /// <summary>Creates a form with its Tag, as the shell does, and shows it.</summary>
        public static T Open<T>(string tag) where T : Form, new()
        {
            T form = new T();
            form.Tag = tag;
            form.Show();
            Application.DoEvents();
            return form;
        }
    }

    /// <summary>Answers the modal windows the code opens, in order, from a timer started before the call.</summary>
    public static class Modal
    {
        private static readonly Queue<Func<Form, bool>> handlers = new Queue<Func<Form, bool>>();
        private static readonly HashSet<Form> seen = new HashSet<Form>();
        private static System.Windows.Forms.Timer timer;
        /// <summary>The texts of the message boxes answered so far.</summary>
        public static readonly List<string> Messages = new List<string>();

        public static void Expect(params Func<Form, bool>[] answers)
        {
            foreach (Func<Form, bool> a in answers)
                handlers.Enqueue(a);
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer { Interval = 30 };
                timer.Tick += Tick;
                timer.Start();
            }
        }

        public static void Stop()
        {
            if (timer != null)
                timer.Dispose();
            timer = null;
            handlers.Clear();
            seen.Clear();
            Messages.Clear();
        }

        private static void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Ui.OpenForms())
            {
                if (!f.Modal || !f.Visible || seen.Contains(f))
                    continue;
                seen.Add(f);
                if (IsMessageBox(f))
                    Messages.Add(Text(f));
                if (handlers.Count == 0 || !handlers.Dequeue()(f))
                {
                    Messages.Add("unexpected window: " + f.Text + " " + Text(f));
                    f.DialogResult = DialogResult.Cancel;
                }
                return;
            }
        }

        public static bool IsMessageBox(Form f)
        {
            return f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm";
        }

        private static string Text(Form f)
        {
            FieldInfo field = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? "" : (string)field.GetValue(f);
        }

        /// <summary>Presses the given button of a message box.</summary>
        public static Func<Form, bool> Answer(DialogResult result)
        {
            return delegate (Form f) { f.DialogResult = result; return IsMessageBox(f); };
        }

        public static Func<Form, bool> Ok { get { return Answer(DialogResult.OK); } }

        /// <summary>Picks the pick-list rows whose column holds the given values, then OK.</summary>
        public static Func<Form, bool> Pick(string column, params string[] values)
        {
            return delegate (Form f)
            {
                DataSelectionForm pick = f as DataSelectionForm;
                if (pick == null)
                    return false;
                pick.Grid.ClearSelection();
                foreach (DataGridViewRow r in pick.Grid.Rows)
                    if (Array.IndexOf(values, ((System.Data.DataRowView)r.DataBoundItem)[column].ToString()) >= 0)
                        r.Selected = true;
                pick.DialogResult = DialogResult.OK;
                return true;
            };
        }

        /// <summary>Records a pick list's rows (the values of a column) into shown, then picks the given values.</summary>
        public static Func<Form, bool> PickFrom(List<string> shown, string column, params string[] values)
        {
            return delegate (Form f)
            {
                DataSelectionForm pick = f as DataSelectionForm;
                if (pick == null)
                    return false;
                foreach (DataGridViewRow r in pick.Grid.Rows)
                    shown.Add(((System.Data.DataRowView)r.DataBoundItem)[column].ToString());
                return Pick(column, values)(f);
            };
        }

        /// <summary>Runs an action while its modal windows are answered; every answer must have been used.</summary>
        public static void Run(Action action, params Func<Form, bool>[] answers)
        {
            Messages.Clear();
            Expect(answers);
            action();
            Application.DoEvents();
            Assert.True(handlers.Count == 0, "modal windows not shown: " + handlers.Count + "; messages: " + string.Join(" | ", Messages.ToArray()));
        }
    }
}
