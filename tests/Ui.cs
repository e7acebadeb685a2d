using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AdamNET;
using Advantech.AdamForm;

namespace Tests
{
    /// <summary>
    /// Drives the program as a user would: its menu items, and the answers to the modal dialogs
    /// and message boxes the next call opens.
    /// </summary>
    internal static class Ui
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The program's main window, created as Main creates it, and shown.
        /// </summary>
        public static FormMain Start()
        {
            FormMain form = new FormMain();
            form.Show();
            return form;
        }

        public static TreeView Tree(FormMain form)
        {
            return Field<TreeView>(form, "treeView1");
        }

        /// <summary>
        /// The page the main window shows in its panel.
        /// </summary>
        public static Form Page(FormMain form)
        {
            return Field<FormPanelMain>(form, "panelMain").m_frm;
        }

        public static void Menu(FormMain form, string item)
        {
            Field<MenuItem>(form, item).PerformClick();
        }

        private static Timer answering;

        /// <summary>
        /// One step per dialog or message box, in the order they open; each step gets the open
        /// dialog, and one that has no step left is closed. Gives the texts of the message boxes,
        /// "unexpected" and the title of each dialog closed for want of a step, and "failed" and
        /// the error of each step that threw. Holds until the next call.
        /// </summary>
        public static List<string> Answer(params Action<Form>[] steps)
        {
            if (answering != null)
                answering.Dispose();
            List<string> shown = new List<string>();
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            Form busy = null;
            answering = new Timer { Interval = 50 };
            answering.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null || dialog == busy)
                    return;
                busy = dialog;
                dialog.VisibleChanged += delegate { busy = null; };
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    shown.Add((string)text.GetValue(dialog));
                else if (queue.Count == 0)
                    shown.Add("unexpected " + dialog.Text);
                Action<Form> step = queue.Count > 0 ? queue.Dequeue() : d => d.Close();
                // The step runs after the tick: Mono ticks no timer whose tick is still running, and
                // a step may open a dialog (a file dialog) for the next step. A step that fails
                // closes its dialog, which would otherwise keep the test waiting.
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        step(dialog);
                    }
                    catch (Exception e)
                    {
                        shown.Add("failed " + e.Message);
                        dialog.Close();
                    }
                });
            };
            answering.Start();
            return shown;
        }

        /// <summary>
        /// Selects the node at the path below this one (this one for no path), as a click does.
        /// </summary>
        public static TreeNode Select(FormMain form, TreeNode node, params string[] path)
        {
            foreach (string text in path)
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
            Tree(form).SelectedNode = node;
            return node;
        }

        /// <summary>
        /// Clicks a control that has no PerformClick (a check box, a picture), as the user does.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void Wait(int ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
        }

        public static Control Find(Control parent, Func<Control, bool> match)
        {
            foreach (Control c in parent.Controls)
            {
                if (match(c))
                    return c;
                Control found = Find(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Presses the button with this text; for a message box, its answer.
        /// </summary>
        public static Action<Form> Press(string button)
        {
            return dialog => ((Button)Find(dialog, c => c is Button && c.Text == button)).PerformClick();
        }

        /// <summary>
        /// Fills the named fields ("name", "value", ...) and presses OK.
        /// </summary>
        public static Action<Form> Fill(params string[] fieldsAndValues)
        {
            return dialog =>
            {
                for (int i = 0; i < fieldsAndValues.Length; i += 2)
                {
                    Control c = Find(dialog, x => x.Name == fieldsAndValues[i]);
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList)
                        ((ComboBox)c).SelectedIndex = ((ComboBox)c).FindStringExact(fieldsAndValues[i + 1]);
                    else
                        c.Text = fieldsAndValues[i + 1];
                }
                Press("OK")(dialog);
            };
        }

        /// <summary>
        /// Types a path into a file dialog and presses its Open or Save button.
        /// </summary>
        public static Action<Form> File(string path, string button)
        {
            return dialog =>
            {
                Find(dialog, c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Press(button)(dialog);
            };
        }
    }
}
