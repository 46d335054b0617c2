using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Xunit;

// The working directory is process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AllLaunch.Tests
{
    /// <summary>
    /// Each test runs in a fresh working directory, where the program keeps its files. The
    /// programs to launch are shell scripts in its "progs" folder: each writes its process id to
    /// NAME.mark in its working directory and to the shared file "pids", then sleeps.
    /// </summary>
    public abstract class FormTestBase : IDisposable
    {
        protected readonly string Dir =
            Path.Combine(Path.GetTempPath(), "AllLaunchTest" + Guid.NewGuid().ToString("N"));
        private readonly List<Form> m_forms = new List<Form>();

        protected FormTestBase()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "progs"));
            Environment.CurrentDirectory = Dir;
        }

        public void Dispose()
        {
            foreach (string pid in Launched())
            {
                try { Process.GetProcessById(int.Parse(pid)).Kill(); }
                catch (ArgumentException) { } // already ended
                catch (InvalidOperationException) { }
            }
            foreach (Form form in m_forms)
            {
                form.Dispose();
            }
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Dir, true);
        }

        protected string Program(string name)
        {
            string path = Path.Combine(Dir, "progs", name + ".sh");
            File.WriteAllText(path, "#!/bin/sh\necho $$ >> pids\necho $$ > " + name + ".mark\nexec sleep 60\n");
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        protected SoftList Group(string title, params string[] tickedPrograms)
        {
            SoftList group = new SoftList();
            group.Title = title;
            foreach (string name in tickedPrograms)
            {
                group.Add(true, Program(name));
            }
            return group;
        }

        /// <summary>Waits for a program's mark; returns its process id, or 0 when it did not start.</summary>
        protected int Started(string name)
        {
            string mark = Path.Combine(Dir, "progs", name + ".mark");
            WaitUntil(() => File.Exists(mark) && File.ReadAllText(mark).EndsWith("\n"));
            return File.Exists(mark) ? int.Parse(File.ReadAllText(mark)) : 0;
        }

        /// <summary>The process ids of every program started so far, in order.</summary>
        protected string[] Launched()
        {
            string pids = Path.Combine(Dir, "progs", "pids");
            return File.Exists(pids) ? File.ReadAllLines(pids) : new string[0];
        }

        /// <summary>Lets the forms handle their events until the condition holds or the time is up.</summary>
        protected static void WaitUntil(Func<bool> condition, int milliseconds = 5000)
        {
            for (int waited = 0; !condition() && waited < milliseconds; waited += 50)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>Writes SoftManage.xml through FormMain's own save, as the soft-management OK does.</summary>
        protected void SaveSoft(params SoftList[] groups)
        {
            using (FormMain form = new FormMain())
            {
                Set(form, "m_softListMain", new List<SoftList>(groups));
                Call(form, "SaveSoftXmlFile", Get(form, "XML_SOFT_PATH"));
            }
        }

        protected void SaveConfig(Config config)
        {
            using (XmlTextWriter writer = new XmlTextWriter(Path.Combine(Dir, "Config.xml"), Encoding.UTF8))
            {
                config.GetXmlTextWriter(writer);
            }
        }

        protected Config LoadConfig()
        {
            Config config = new Config();
            using (XmlTextReader reader = new XmlTextReader(Path.Combine(Dir, "Config.xml")))
            {
                config.SetXmlTextReader(reader);
            }
            return config;
        }

        protected T Show<T>(T form) where T : Form
        {
            m_forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Gives the next message box the given answer from a timer that ticks in the box's own
        /// modal loop, so a path that reports or asks does not wait for a click.
        /// </summary>
        protected static void AnswerMessageBox(DialogResult answer)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        timer.Dispose();
                        form.DialogResult = answer;
                        return;
                    }
                }
            };
            timer.Start();
        }

        protected static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>A menu item of the main menu or the tray menu, by its field's name.</summary>
        protected static ToolStripMenuItem MenuItem(FormMain form, string name)
        {
            return (ToolStripMenuItem)Get(form, name);
        }

        protected static object Get(object target, string field)
        {
            return Field(target, field).GetValue(target);
        }

        protected static void Set(object target, string field, object value)
        {
            Field(target, field).SetValue(target, value);
        }

        protected static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(target, args);
        }

        private static FieldInfo Field(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
        }
    }
}
