using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MBOXConverterWizard;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace vCardDuplicateRemover.Tests
{
    /// <summary>
    /// The program's window, shown as the program shows it (its Load handler runs), with its private
    /// members reached by name, and a scratch folder for the files of one test.
    /// </summary>
    internal sealed class Wizard : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        public readonly MainWindow Form = new MainWindow();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "vcdr-tests", Guid.NewGuid().ToString("N"));

        public Wizard()
        {
            Directory.CreateDirectory(Folder);
            Form.Show();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(MainWindow).GetField(name, Members).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            typeof(MainWindow).GetField(name, Members).SetValue(Form, value);
        }

        public object Call(string name, params object[] args)
        {
            return typeof(MainWindow).GetMethod(name, Members).Invoke(Form, args);
        }

        public string Write(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Presses Next, then lets the window handle its messages until done holds.</summary>
        public void Next(Func<bool> done = null)
        {
            Get<Button>("startButton").PerformClick();
            var clock = Stopwatch.StartNew();
            while (done != null && !done() && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Closes each message box that a run shows on its own thread, as OK would.</summary>
        public void DismissMessageBoxes()
        {
            Form[] boxes;
            lock (Application.OpenForms)
                boxes = Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray();
            foreach (Form box in boxes)
                box.BeginInvoke(new MethodInvoker(box.Close));
        }

        public void Dispose()
        {
            Form.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), Form, "MainWindowClosing");
            Form.Dispose();
            Directory.Delete(Folder, true);
        }

        public static string Card(string given, string family, string mobile, string email, string note)
        {
            return "BEGIN:VCARD\r\nVERSION:3.0\r\nN:" + family + ";" + given + ";;;\r\nFN:" + given + " " + family +
                "\r\nTEL;TYPE=CELL:" + mobile + "\r\nEMAIL:" + email + "\r\nNOTE:" + note + "\r\nEND:VCARD";
        }
    }
}
