using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SlideMax.Tests
{
    /// <summary>
    /// The program started as a user starts it: its Main runs on the one window thread of the
    /// tests, in a new folder that holds its SlideMax.ini, and the test drives its windows
    /// through Invoke.
    /// </summary>
    sealed class RunningProgram : IDisposable
    {
        private static readonly BlockingCollection<Action> windowThreadWork = new BlockingCollection<Action>();

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "slidemax-test-" + Guid.NewGuid().ToString("N"));
        public FormMain Form;
        private ManualResetEvent ended;
        private IAsyncResult opening;

        static RunningProgram()
        {
            // Mono's windowing keeps state per thread, so every program of the run uses one thread.
            Thread windowThread = new Thread(() =>
            {
                foreach (Action work in windowThreadWork.GetConsumingEnumerable())
                {
                    work();
                }
            });
            windowThread.IsBackground = true;
            windowThread.SetApartmentState(ApartmentState.STA);
            windowThread.Start();
        }

        public RunningProgram()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        private string IniPath { get { return Path.Combine(Folder, "SlideMax.ini"); } }

        public string Ini { get { return File.ReadAllText(IniPath); } }

        /// <summary>Writes SlideMax.ini (when given) and starts the program.</summary>
        public RunningProgram Start(string ini = null)
        {
            if (ini != null)
            {
                File.WriteAllText(IniPath, ini);
            }
            ManualResetEvent programEnded = ended = new ManualResetEvent(false);
            windowThreadWork.Add(() =>
            {
                try
                {
                    // ExecuteAssembly makes SlideMax.exe the entry assembly, as it is when a user starts it.
                    AppDomain.CurrentDomain.ExecuteAssembly(typeof(FormMain).Assembly.Location);
                }
                catch (Exception failure)
                {
                    Console.WriteLine(failure);
                }
                programEnded.Set();
            });
            Form = (FormMain)WaitForForm(f => f is FormMain);
            return this;
        }

        /// <summary>Ends the program through ファイル → 終了, and waits for it to end.</summary>
        public void Exit()
        {
            Click("終了AltFToolStripMenuItem");
            if (!ended.WaitOne(10000))
            {
                throw new TimeoutException("the program did not end");
            }
        }

        /// <summary>The saved picture list of SlideMax.ini.</summary>
        public static string List(params string[] paths)
        {
            return "[SlidePicureList]\n" + string.Concat(paths.Select((path, i) => "picpath" + i.ToString("D5") + "=" + path + "\n"));
        }

        /// <summary>A picture of one colour, saved in the format its extension names.</summary>
        public string Picture(string name, int width, int height, Color color)
        {
            string path = Path.Combine(Folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
                ImageFormat format = name.EndsWith(".jpg") ? ImageFormat.Jpeg
                    : name.EndsWith(".bmp") ? ImageFormat.Bmp : ImageFormat.Png;
                bitmap.Save(path, format);
            }
            return path;
        }

        public void Do(Action action)
        {
            Form.Invoke(action);
        }

        public T Get<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        /// <summary>A control of the main window, by its field name.</summary>
        public T Control<T>(string name)
        {
            return Get(() => Field<T>(Form, name));
        }

        /// <summary>A click on a button or menu item of the main window, by its field name.</summary>
        public Action Clicking(string name)
        {
            return () =>
            {
                object clicked = Control<object>(name);
                if (clicked is ToolStripItem)
                {
                    ((ToolStripItem)clicked).PerformClick();
                }
                else
                {
                    ((Button)clicked).PerformClick();
                }
            };
        }

        public void Click(string name)
        {
            Do(Clicking(name));
        }

        /// <summary>The paths in the picture list.</summary>
        public string[] Items()
        {
            return Get(() => Field<ListBox>(Form, "listSlide").Items.Cast<string>().ToArray());
        }

        /// <summary>Starts an action that opens a modal window, and returns that window.</summary>
        public Form Open(Action action)
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            opening = Form.BeginInvoke(action);
            return WaitForForm(f => !before.Contains(f));
        }

        /// <summary>Closes the modal window through answer, and waits for what opened it to go on to its end.</summary>
        public void Answer(Form dialog, Action answer)
        {
            dialog.Invoke(answer);
            while (dialog.Visible)
            {
                Thread.Sleep(20);
            }
            Form.EndInvoke(opening);
            Do(() => { });
        }

        private static Form WaitForForm(Func<Form, bool> match)
        {
            // Mono's Form sets shown_raised once its Load has run and it is shown.
            FieldInfo shown = typeof(Form).GetField("shown_raised", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < 200; i++)
            {
                Form found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => (bool)shown.GetValue(f) && match(f));
                if (found != null)
                {
                    return found;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("no such window opened");
        }

        /// <summary>A private field of the program's object.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Raises an event of a control as the windowing system does, through its On method.</summary>
        public static void Raise(Control control, string onMethod, EventArgs e)
        {
            control.GetType().GetMethod(onMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static void Press(Form form, Keys key)
        {
            Raise(form, "OnKeyDown", new KeyEventArgs(key));
        }

        public void Dispose()
        {
            if (ended != null && !ended.WaitOne(0))
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open != Form).Reverse().ToArray())
                {
                    Answer(dialog, () => dialog.Close());
                }
                Exit();
            }
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Folder, true);
        }
    }
}
