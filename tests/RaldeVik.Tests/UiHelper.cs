using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace RaldeVik.Tests
{
    /// <summary>
    /// Answers the modal dialogs (message boxes and the program's own dialogs) that code under test
    /// opens: a timer on the UI thread closes each new modal form with the next wanted result and
    /// records its text.
    /// </summary>
    class UiHelper : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<DialogResult> answers;
        private readonly Func<Form, bool> onDialog;
        private readonly Timer timer = new Timer();

        /// <summary>
        /// Each modal form is answered with the next result of the list (the last one repeats).
        /// onDialog, when given, runs first and may fill the dialog and close it itself (return true).
        /// </summary>
        public UiHelper(Func<Form, bool> onDialog, params DialogResult[] results)
        {
            this.onDialog = onDialog;
            answers = new Queue<DialogResult>(results.Length == 0 ? new[] { DialogResult.OK } : results);
            timer.Interval = 50;
            timer.Tick += tick;
            timer.Start();
        }

        public UiHelper(params DialogResult[] results) : this(null, results)
        {
        }

        /// <summary>
        /// Runs act later, from the dialog's own message loop: Mono does not tick a timer again
        /// while its tick runs, so the message boxes act opens are answered then. An exception goes
        /// to errors; the dialog is closed afterwards if act left it open.
        /// </summary>
        public static void Later(Form dialog, Action act, List<Exception> errors)
        {
            dialog.BeginInvoke((MethodInvoker)delegate
            {
                try { act(); }
                catch (Exception ex) { errors.Add(ex); }
                if (!dialog.IsDisposed && dialog.Visible && dialog.DialogResult == DialogResult.None)
                    dialog.Close();
            });
        }

        public static string TextOf(Form form)
        {
            string text = form.Text;
            for (Type t = form.GetType(); t != null && t != typeof(Form); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (f.FieldType == typeof(string) && f.GetValue(form) != null)
                        text += "\n" + f.GetValue(form);
            foreach (Control c in form.Controls)
                text += "\n" + c.Text;
            return text;
        }

        private void tick(object sender, EventArgs e)
        {
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                if (!form.Modal || !form.Visible || form.IsDisposed)
                    continue;
                Messages.Add(TextOf(form));
                if (onDialog != null && onDialog(form))
                    continue;
                DialogResult result = answers.Count > 1 ? answers.Dequeue() : answers.Peek();
                form.DialogResult = result;
                form.Close();
            }
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form f in Application.OpenForms)
                yield return f;
        }

        public string All
        {
            get { return string.Join("\n---\n", Messages); }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
