using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiriRio;

namespace MiriRio.Tests
{
    /// <summary>
    /// Runs the main window as Program.Main creates it, on a UI thread of its own, in a RaceFolder
    /// with the program's runtime files. The dialogs it opens are answered: message boxes are
    /// closed (their texts are kept in Shown), file dialogs take the next path of FileAnswers, and a
    /// file or colour dialog with no answer left is cancelled.
    /// </summary>
    public sealed class Gui
    {
        public Principale Window;
        public RaceFolder Folder;
        public readonly List<string> Shown = new List<string>();
        public readonly Queue<string> FileAnswers = new Queue<string>();
        /// <summary>Colours that the next colour dialogs take.</summary>
        public readonly Queue<System.Drawing.Color> ColorAnswers = new Queue<System.Drawing.Color>();

        public static void Run(Action<Gui> test, Action<RaceFolder> prepare = null)
        {
            Exception failure = null;
            // As Program.Main (in a later test, the one control that Mono's context posts through
            // would also belong to the UI thread of an ended test).
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Thread ui = new Thread(() =>
            {
                Gui g = new Gui();
                try
                {
                    using (g.Folder = new RaceFolder())
                    {
                        foreach (string f in new[] { "net.ini", @"Img/ns.ico" })
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(g.Folder.Path, f)));
                            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(g.Folder.Path, f));
                        }
                        if (prepare != null)
                            prepare(g.Folder);
                        System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
                        answer.Tick += (s, e) => g.AnswerDialogs();
                        answer.Start();
                        try
                        {
                            g.Window = new Principale();
                            g.Window.Show();
                            g.Pump(300);
                            test(g);
                        }
                        finally
                        {
                            answer.Stop();
                            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                                f.Dispose();
                            Application.DoEvents();
                        }
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            // A window test that hangs must not keep the runner from ending.
            ui.IsBackground = true;
            ui.Start();
            if (!ui.Join(TimeSpan.FromMinutes(3)))
                throw new TimeoutException("the window test did not end");
            if (failure != null)
                throw new Exception("window test failed: " + failure.Message, failure);
        }

        private void AnswerDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                string type = f.GetType().FullName;
                if (type.Contains("MessageBox"))
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Shown.Add(f.Text + ": " + (text != null ? text.GetValue(f) : ""));
                    f.Close();
                }
                else if (type.Contains("CommonDialog") && f.Text == "Color" && ColorAnswers.Count > 0)
                {
                    ((ColorDialog)Get<CommonDialog>(f, "owner")).Color = ColorAnswers.Dequeue();
                    Descendants(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
                else if (type.Contains("CommonDialog") && FileAnswers.Count > 0)
                {
                    List<Control> all = Descendants(f).ToList();
                    all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = FileAnswers.Dequeue();
                    // Clicked after this tick, so that a message box that the click opens is answered too.
                    f.BeginInvoke((Action)all.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick);
                }
                else if (type.Contains("CommonDialog"))
                    f.Close(); // no answer left: cancelled, so the test fails on what it waits for, not hangs
            }
        }

        public static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in Descendants(x))
                    yield return y;
            }
        }

        /// <summary>
        /// A left click, or double-click, at (x, y) of a control, through its own window procedure
        /// as a real one comes.
        /// </summary>
        public static void LeftClick(Control c, int x, int y, bool twice = false)
        {
            // WM_LBUTTONDOWN, WM_LBUTTONUP; the second press of a double-click is WM_LBUTTONDBLCLK.
            foreach (int msg in twice ? new[] { 0x201, 0x202, 0x203, 0x202 } : new[] { 0x201, 0x202 })
            {
                object[] m = { Message.Create(c.Handle, msg, (IntPtr)(msg != 0x202 ? 1 : 0), (IntPtr)((y << 16) | x)) };
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, m);
            }
        }

        /// <summary>Lets the window work for ms milliseconds.</summary>
        public void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        public void WaitFor(Func<bool> done, string what, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("waited in vain for " + what + "; dialogs: " + string.Join(" | ", Shown));
                Pump(100);
            }
        }

        /// <summary>A private field of the main window, such as a menu item.</summary>
        public T Field<T>(string name)
        {
            return Get<T>(Window, name);
        }

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>Clicks a menu item or toolbar button of the main window.</summary>
        public void Click(string item)
        {
            Field<ToolStripItem>(item).PerformClick();
            Pump(200);
        }

        /// <summary>The panel called name on the selected worksheet.</summary>
        public T Panel<T>(string name) where T : Control
        {
            return Field<TabControl>("tabControl1").SelectedTab.Controls.Find(name, false).OfType<T>().FirstOrDefault();
        }

        /// <summary>Loads the session Saved\name.lmc through File > Load Session.</summary>
        public void LoadSession(string name)
        {
            FileAnswers.Enqueue(Path.Combine(Folder.Path, "Saved", name + ".lmc"));
            Click("loadSessionToolStripMenuItem");
            WaitFor(() => Window.giri != null && Window.giri.ListaGiri.Count > 0, "the session's laps");
        }
    }
}
