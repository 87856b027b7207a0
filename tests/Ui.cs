using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TalnoVan.Tests
{
    /// <summary>
    /// Drives the screens as a person would: scans through the device stand-in and the trigger
    /// key, presses buttons and menu items, and answers the modal boxes that open meanwhile.
    /// </summary>
    public static class Ui
    {
        private static readonly string scanFile = Path.Combine(Path.GetTempPath(), "talnovan-test-scan.txt");

        private static int depth;

        static Ui()
        {
            File.WriteAllText(scanFile, string.Empty);
            Environment.SetEnvironmentVariable("TALNOVAN_SCAN_FILE", scanFile);
        }

        /// <summary>
        /// Runs action; each message box that opens meanwhile is answered with reply and its text
        /// kept, and every other modal form is handed to onDialog (or closed).
        /// </summary>
        public static List<string> Run(Action action, DialogResult reply = DialogResult.OK, Action<Form> onDialog = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            Exception failure = null;
            int level = ++depth;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (level != depth) return; // a nested Run answers its own boxes
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f)) continue;
                    seen.Add(f);
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add((string)Field(f, "msgbox_text"));
                        f.DialogResult = reply;
                    }
                    else if (onDialog == null) f.DialogResult = DialogResult.Cancel;
                    else
                    {
                        // outside the tick: Mono fires no tick while one runs, and the dialog may open a box
                        Form dialog = f;
                        f.BeginInvoke(new Action(() =>
                        {
                            try { onDialog(dialog); }
                            catch (Exception ex) { failure = failure ?? ex; dialog.DialogResult = DialogResult.Abort; }
                        }));
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); depth--; }
            if (failure != null) throw new Exception("in a dialog", failure);
            return texts;
        }

        /// <summary>
        /// Scans code with the handheld's trigger key on a scan screen.
        /// </summary>
        public static void Scan(Form form, string code)
        {
            File.AppendAllText(scanFile, code + "\n");
            Call(form, "OnKeyDown", new KeyEventArgs(ScanForm.TriggerKey));
        }

        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        public static T Get<T>(object o, string name)
        {
            return (T)Field(o, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// Presses a button, or clicks a menu item, held in the form's field name (the form need not be shown).
        /// </summary>
        public static void Click(object form, string name)
        {
            object c = Field(form, name);
            if (c is Button) Call(c, "OnClick", EventArgs.Empty); // also on a tab page not in front
            else ((MenuItem)c).PerformClick();
        }

        /// <summary>
        /// Types text into the manual-entry window when it opens, then presses OK.
        /// </summary>
        public static Action<Form> Type(string text)
        {
            return f =>
            {
                Get<TextBox>(f, "txtInput").Text = text;
                Get<Button>(f, "btnOK").PerformClick();
            };
        }

        /// <summary>
        /// A tap on a row of the list held in the form's field list: that row alone is selected.
        /// </summary>
        public static ListView Tap(Form f, string list, int row)
        {
            ListView lv = Get<ListView>(f, list);
            lv.SelectedItems.Clear();
            lv.Items[row].Selected = true;
            return lv;
        }

        /// <summary>
        /// A double tap on a row (or on the selection, row -1): the list's ItemActivate.
        /// </summary>
        public static void Activate(Form f, string list, int row = -1)
        {
            ListView lv = row < 0 ? Get<ListView>(f, list) : Tap(f, list, row);
            Call(lv, "OnItemActivate", EventArgs.Empty);
        }

        public static string[] Row(ListView lv, int i)
        {
            return lv.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }
    }
}
