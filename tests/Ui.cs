using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AdamNET;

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

        public static void Menu(FormMain form, string item)
        {
            Field<MenuItem>(form, item).PerformClick();
        }

        /// <summary>
        /// One step per dialog, in the order they open; each step gets the open dialog.
        /// </summary>
        public static void Answer(params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            Timer timer = new Timer { Interval = 50 };
            Form busy = null;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null || dialog == busy)
                    return;
                busy = dialog;
                dialog.VisibleChanged += delegate { busy = null; };
                queue.Dequeue()(dialog);
                if (queue.Count == 0)
                    timer.Stop();
            };
            timer.Start();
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
