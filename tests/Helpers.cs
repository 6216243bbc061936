using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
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
            if (!thread.Join(TimeSpan.FromMinutes(5)))
            {
                // A window that nothing answers would hold the run until CI's time is up: end it, naming the windows.
                List<string> open = new List<string>();
                foreach (Form f in OpenForms())
                    open.Add(f.GetType().Name + " '" + f.Text + "'" + (f.Modal ? " modal" : ""));
                Console.Error.WriteLine("test hung; windows: " + string.Join(" | ", open.ToArray()) + "; messages: "
                    + string.Join(" | ", Modal.Messages.ToArray()) + "; in " + new System.Diagnostics.StackFrame(1).GetMethod().Name);
                Environment.Exit(1);
            }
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

        /// <summary>Clicks a grid cell: makes it current and raises CellClick (or the given handler, e.g. OnCellDoubleClick).</summary>
        public static void ClickCell(DataGridView grid, string column, int row, string handler = "OnCellClick")
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            typeof(DataGridView).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }

        /// <summary>A mouse click at the middle of a displayed grid cell, as Mono's grid takes it: down, up, click.</summary>
        public static void MouseClick(DataGridView grid, string column, int row)
        {
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
        }

        /// <summary>The rows of a query on the test database.</summary>
        public static DataTable Rows(string sql, params object[] args)
        {
            return AppServer.Query(sql, args);
        }

        /// <summary>The values of a field in the grid's rows, in order.</summary>
        public static string[] Column(DataGridView grid, string field)
        {
            List<string> values = new List<string>();
            foreach (DataGridViewRow r in grid.Rows)
                values.Add(((DataRowView)r.DataBoundItem)[field].ToString());
            return values.ToArray();
        }

        /// <summary>The control of a field on the form's card.</summary>
        public static Control Card(Sylelin.UI.Base.DictBase form, string field)
        {
            return form.panRelGradeDict1.panDictCard.FindControlByName(field);
        }

        /// <summary>Clicks the lookup button of a card field.</summary>
        public static void Help(Sylelin.UI.Base.DictBase form, string field)
        {
            ((Button)PubClass.FindControl(form.panRelGradeDict1.panDictCard, "Help" + field)).PerformClick();
        }

        /// <summary>A button of an item grid's button panel on the card (0 insert, 1 delete, 2 copy).</summary>
        public static Button GridButton(Sylelin.UI.Base.DictBase form, string grid, int index)
        {
            return (Button)PubClass.FindControl(form.panRelGradeDict1.panDictCard, grid + "_ButtonPanel").Controls[index];
        }

        /// <summary>Runs an action with a setting of settings.xml (as PubClass.GetConfig reads it) overridden, then puts it back.</summary>
        public static void WithSetting(string key, string value, Action action)
        {
            PubClass.GetConfig(key);
            Hashtable settings = (Hashtable)typeof(PubClass).GetField("settings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            object old = settings[key];
            settings[key] = value;
            try { action(); }
            finally { settings[key] = old; }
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
        /// <summary>The first failure in a Dialog answer, thrown by Run.</summary>
        private static Exception failure;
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
                    if (Array.IndexOf(values, ((DataRowView)r.DataBoundItem)[column].ToString()) >= 0)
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
                    shown.Add(((DataRowView)r.DataBoundItem)[column].ToString());
                return Pick(column, values)(f);
            };
        }

        /// <summary>Acts in a dialog of the given type from its own message loop (so that the dialogs it opens are
        /// answered too); a failure closes the dialog and is thrown by Run.</summary>
        public static Func<Form, bool> Dialog<T>(Action<T> act) where T : Form
        {
            return delegate (Form f)
            {
                if (!(f is T))
                    return false;
                f.BeginInvoke((MethodInvoker)delegate
                {
                    try { act((T)f); }
                    catch (Exception e) { failure = failure ?? e; f.DialogResult = DialogResult.Cancel; }
                });
                return true;
            };
        }

        /// <summary>Types the file's path into Mono's open-file dialog and presses Open. The dialog opens in the
        /// file's folder: Mono would open the last folder it kept in the user's home, and ask about it if it is gone.</summary>
        public static Func<Form, bool> OpenFile(string file)
        {
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue")
                .Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetDirectoryName(file) });
            return delegate (Form f)
            {
                foreach (Control c in f.Controls)
                    if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        c.Text = file;
                        ((Button)f.AcceptButton).PerformClick();
                        return true;
                    }
                return false;
            };
        }

        /// <summary>Records the text of the check report and closes it.</summary>
        public static Func<Form, bool> Report(List<string> texts)
        {
            return delegate (Form f)
            {
                if (f.Text != "校验报告")
                    return false;
                foreach (Control c in f.Controls)
                    if (c is TextBox)
                        texts.Add(c.Text);
                f.DialogResult = DialogResult.Cancel;
                return true;
            };
        }

        /// <summary>Runs an action while its modal windows are answered; every answer must have been used.</summary>
        public static void Run(Action action, params Func<Form, bool>[] answers)
        {
            Messages.Clear();
            failure = null;
            Expect(answers);
            try
            {
                action();
                Application.DoEvents();
                Assert.True(handlers.Count == 0, "modal windows not shown: " + handlers.Count + "; messages: " + string.Join(" | ", Messages.ToArray()));
            }
            finally
            {
                if (failure != null)
                    throw new Exception("in a dialog", failure);
            }
        }
    }
}
