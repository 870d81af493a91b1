/*
 * Drives one MainWindow the way the wizard does, through its own handlers and fields. The window is
 * never shown, so every control call stays on the calling thread. Each driver has its own folder,
 * install folder (with the report template) and registry key, removed again on Dispose, and answers
 * every modal box with Answer, noting its text in Messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BribeTia;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BribeTia.Tests
{
    internal sealed class WindowDriver : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly MainWindow Window = new MainWindow();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "bribetia-test-" + Guid.NewGuid().ToString("N"));
        public readonly string Install;
        public readonly string RegistryKey = "BribeTiaTest" + Guid.NewGuid().ToString("N");
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        private readonly Thread answerer;
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private volatile bool disposed;

        public WindowDriver()
        {
            Install = Path.Combine(Folder, "install") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Install);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(WindowDriver).Assembly.Location), "8785"), Install + "8785");
            Set("installDirectory", Install);
            Set("registryKeyPath", RegistryKey);
            answerer = new Thread(AnswerModalBoxes) { IsBackground = true };
            answerer.Start();
        }

        public T Get<T>(string field)
        {
            return (T)typeof(MainWindow).GetField(field, Members).GetValue(Window);
        }

        public void Set(string field, object value)
        {
            typeof(MainWindow).GetField(field, Members).SetValue(Window, value);
        }

        public object Call(string method, params object[] arguments)
        {
            MethodInfo info = typeof(MainWindow).GetMethods(Members).First(m => m.Name == method && m.GetParameters().Length == arguments.Length
                && (arguments.Length != 2 || m.GetParameters()[1].ParameterType.IsInstanceOfType(arguments[1])));
            try { return info.Invoke(Window, arguments); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>
        /// Runs an event handler as the control's event would.
        /// </summary>
        public void Raise(string handler)
        {
            Call(handler, Window, EventArgs.Empty);
        }

        /// <summary>
        /// Leaves the window where the wizard is after the first choice and Next up to step 5, with
        /// the given entries selected and secure mode on, so that no box waits for a click.
        /// </summary>
        public void ReachFileWipeStep(params string[] selected)
        {
            Raise("ChooseFileWipe");
            Get<TextBox>("pathTextBox").Text = Path.GetDirectoryName(selected[0]);
            Get<System.Collections.ArrayList>("selectedEntries").AddRange(selected);
            Set("wizardStep", 5);
            Set("UseSecureMode", true);
        }

        /// <summary>
        /// A folder below this driver's folder holding the given files, each with its text.
        /// </summary>
        public string MakeFolder(string name, params string[] files)
        {
            string folder = Path.Combine(Folder, name);
            Directory.CreateDirectory(folder);
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
                File.WriteAllText(Path.Combine(folder, file), "secret data of " + file + new string('x', 3000));
            }
            return folder;
        }

        public string ActivityLog()
        {
            string log = Install + @"\BribeTia_Reports.log";
            if (!File.Exists(log)) return "";
            using (StreamReader reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        private void AnswerModalBoxes()
        {
            while (!disposed)
            {
                Thread.Sleep(50);
                foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (box is MainWindow || !box.IsHandleCreated || !box.Visible) continue;
                    FieldInfo text = box.GetType().GetField("msgbox_text", Members);
                    if (answered.Add(box)) lock (Messages) Messages.Add(text == null ? box.Text : (string)text.GetValue(box));
                    try { box.Invoke(new MethodInvoker(() => box.DialogResult = Answer)); }
                    catch (Exception) { }
                }
            }
        }

        public void Dispose()
        {
            disposed = true;
            answerer.Join();
            Window.Dispose();
            Registry.ClassesRoot.DeleteSubKeyTree(RegistryKey, false);
            try { Directory.Delete(Folder, true); } catch (Exception) { }
        }
    }
}
