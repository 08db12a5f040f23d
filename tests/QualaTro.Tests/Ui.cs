using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QualaTro.Tests
{
    /// <summary>
    /// Runs a test on its own STA thread, pumps its messages while it waits, and answers every
    /// window the program opens that the test did not: with the handler the test gave for that
    /// window's type, else with Cancel, so that no test waits on a dialog. A window shown again is answered again.
    /// </summary>
    internal sealed class Ui
    {
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly List<KeyValuePair<string, Action<Form>>> handlers = new List<KeyValuePair<string, Action<Form>>>();
        private readonly HashSet<Form> known = new HashSet<Form>();
        private readonly Dictionary<Form, Action<Form>> boxes = new Dictionary<Form, Action<Form>>();

        /// <summary>Each window answered: its type name, or "MessageBox:" and its text.</summary>
        public readonly List<string> Seen = new List<string>();

        public static void Run(Action<Ui> body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                Ui ui = new Ui();
                try { body(ui); }
                catch (Exception e) { error = e; }
                ui.timer.Stop();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60)))
            {
                thread.Abort();
                throw new TimeoutException("the test did not end");
            }
            if (error != null) throw new Exception(error.Message, error);
        }

        private Ui()
        {
            timer.Tick += Answer;
            timer.Start();
        }

        public T Own<T>(T form) where T : Form
        {
            known.Add(form);
            return form;
        }

        /// <summary>Answers the next window of type T; the answer runs outside the timer's tick.</summary>
        public Ui On<T>(Action<T> answer) where T : Form
        {
            handlers.Add(new KeyValuePair<string, Action<Form>>(typeof(T).Name, f => answer((T)f)));
            return this;
        }

        /// <summary>Answers the next message box with the given result.</summary>
        public Ui OnMessage(DialogResult result)
        {
            handlers.Add(new KeyValuePair<string, Action<Form>>("MessageBoxForm", f => f.DialogResult = result));
            return this;
        }

        /// <summary>Answers the next folder dialog with OK and the given folder.</summary>
        public Ui OnFolder(FolderBrowserDialog dialog, string folder)
        {
            dialog.SelectedPath = folder;
            handlers.Add(new KeyValuePair<string, Action<Form>>("DialogForm", f => f.DialogResult = DialogResult.OK));
            return this;
        }

        private void Answer(object sender, EventArgs e)
        {
            known.RemoveWhere(f => !f.Visible);
            // A message box shown from a worker thread can drop an answer that comes before its
            // loop runs, so one still shown is answered again.
            foreach (KeyValuePair<Form, Action<Form>> box in boxes.ToList())
            {
                if (box.Key.IsDisposed || !box.Key.Visible) boxes.Remove(box.Key);
                else try { box.Key.BeginInvoke(box.Value, box.Key); } catch (InvalidOperationException) { }
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || !known.Add(form)) continue;
                string name = form.GetType().Name;
                Seen.Add(name == "MessageBoxForm" ? "MessageBox:" + Get<string>(form, "msgbox_text") : name);
                int i = handlers.FindIndex(h => h.Key == name);
                Action<Form> answer = i >= 0 ? handlers[i].Value : f => f.DialogResult = DialogResult.Cancel;
                if (i >= 0) handlers.RemoveAt(i);
                if (name == "MessageBoxForm") boxes[form] = answer;
                form.BeginInvoke(answer, form);
            }
        }

        public void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("waited in vain; seen: " + string.Join(", ", Seen));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Runs the action as soon as the list holds the given number of rows, while a worker still fills it.</summary>
        public void WhenListed(ListView list, int rows, Action action)
        {
            System.Windows.Forms.Timer check = new System.Windows.Forms.Timer { Interval = 1 };
            check.Tick += (sender, e) =>
            {
                if (list.Items.Count < rows) return;
                check.Stop();
                action();
            };
            check.Start();
            WaitFor(() => !check.Enabled);
        }

        public void WaitForThread(object target, string field)
        {
            WaitFor(() => Get<Thread>(target, field) == null || !Get<Thread>(target, field).IsAlive);
        }

        public static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Members);
                if (field != null) return (T)field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Calls an event handler of the form as the control's event would.</summary>
        public static void Click(object target, string handler)
        {
            MethodInfo method = target.GetType().GetMethod(handler, Members);
            method.Invoke(target, new object[] { null, method.GetParameters()[1].ParameterType == typeof(MouseEventArgs) ? new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) : EventArgs.Empty });
        }

        /// <summary>Shows the main window as the program starts it, answering its open-files dialog with Cancel.</summary>
        public Dashboard Start()
        {
            Dashboard dashboard = Own(new Dashboard());
            dashboard.Show();
            WaitFor(() => Seen.Contains("OpenFile"));
            return dashboard;
        }

        /// <summary>Opens a folder through the main window's Open and its PathResolver.</summary>
        public Dashboard Open(Dashboard dashboard, string folder, bool thunderbird = false)
        {
            On<PathResolver>(p =>
            {
                Get<TextBox>(p, "txtFolder").Text = folder;
                Get<RadioButton>(p, thunderbird ? "rdoThunderbird" : "rdoMbox").Checked = true;
                Click(p, "btnOk_Click");
            });
            Click(dashboard, "btnOpenFile_Click");
            WaitForThread(dashboard, "thrBrowser");
            return dashboard;
        }

        public static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        public static TreeNode Node(TreeView tree, string textStart)
        {
            return Nodes(tree.Nodes).First(n => n.Text.StartsWith(textStart));
        }
    }
}
