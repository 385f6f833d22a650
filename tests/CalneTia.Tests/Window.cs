using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CalneTia.Tests
{
    // Opens the program's main window as Main does and answers its dialogs as a user would.
    static class Window
    {
        /// <summary>
        /// shared by every window in the process; Unanswered empties it between tests
        /// </summary>
        static readonly Queue<object> answers = new Queue<object>();
        static Timer answering;

        // the program lists its languages from the culture folders beside the running
        // executable, which here is the test host: give it the program's en folder
        public static StartForm Open(params string[] args)
        {
            // StartupPath is the test host's folder; the program's en resources sit in the test's
            // base directory and are copied once
            string en = Path.Combine(Application.StartupPath, "en");
            if (!File.Exists(Path.Combine(en, "App.resources.dll")))
            {
                Directory.CreateDirectory(en);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "en", "App.resources.dll"), Path.Combine(en, "App.resources.dll"));
            }
            StartForm form = new StartForm(args);
            form.Show();   // raises Load
            // lets the messages queued by Show run before the test acts
            Application.DoEvents();
            return form;
        }

        // plugs the simulated devices: one folder each, holding its configuration record
        public static string Plug(params string[] configs)
        {
            // a new folder each call, holding no device when configs is empty
            string folder = Path.Combine(Path.GetTempPath(), "devices" + Guid.NewGuid().ToString("N"));
            for (int i = 0; i < configs.Length; i++)
            {
                Directory.CreateDirectory(Path.Combine(folder, "dev" + i));
                File.WriteAllText(Path.Combine(folder, "dev" + i, "CFG"), configs[i]);
            }
            Environment.SetEnvironmentVariable("HIDLIBRARY_DEVICES", folder);
            return folder;
        }

        public static T Field<T>(object form, string name)
        {
            // unlike Project's Hidden flags this also finds public fields; a wrong name throws
            // NullReferenceException
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(form, args);
        }

        // the next message boxes get these buttons (a DialogResult), and the next NameQuery this text (a string)
        public static void Answer(params object[] replies)
        {
            foreach (object reply in replies)
                answers.Enqueue(reply);
            // one timer serves every call; later calls only add to the queue
            if (answering != null)
                return;
            answering = new Timer();
            answering.Interval = 50;
            answering.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // the timer keeps running with an empty queue and answers whatever is queued
                    // later
                    if (answers.Count == 0)
                        return;
                    // answers go in order: a dialog whose kind differs from the head of the queue
                    // waits for a later tick
                    if (open.GetType().Name == "MessageBoxForm" && answers.Peek() is DialogResult)
                        open.DialogResult = (DialogResult)answers.Dequeue();
                    else if (open is NameQuery && answers.Peek() is string)
                    {
                        Field<TextBox>(open, "textBoxName").Text = (string)answers.Dequeue();
                        Field<Button>(open, "buttonOK").PerformClick();
                    }
                }
            };
            answering.Start();
        }

        // answers left over mean a dialog the test waited for never came
        public static int Unanswered()
        {
            int left = answers.Count;
            // cleared so the next test starts with no answers
            answers.Clear();
            return left;
        }
    }
}
