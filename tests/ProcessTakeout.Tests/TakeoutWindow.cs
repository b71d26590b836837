/*
 * TakeoutTestBase gives each test fresh settings, a short random folder that also serves as TEMP,
 * and helpers to write inputs and read metadata back. TakeoutWindow wraps a real SetDatesFromJSON
 * and reaches its private controls and handlers by reflection. A UI timer closes every MessageBox
 * the handlers raise. The handlers run synchronously, and MessageBox.Show runs a modal message
 * loop, so the timer ticks inside that loop and answers each box before the handler can continue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using WindowsFormsApp1;

namespace ProcessTakeout.Tests
{
    /// <summary>
    /// Each test starts with no saved settings and its own short folder, which is also TEMP, so
    /// the log file is the test's own.
    /// </summary>
    public abstract class TakeoutTestBase
    {
        protected readonly string Root;

        protected TakeoutTestBase()
        {
            // Deletes the program's settings key if it is there, so every window starts from
            // defaults. The false argument means a missing key is not an error.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\ProcessTakeout", false);
            // Keeps the first six characters of a random 8.3-style name. Root has no trailing
            // slash, so paths are joined with "/".
            Root = "/tmp/" + Path.GetRandomFileName().Substring(0, 6);
            Directory.CreateDirectory(Root);
            // The trailing slash means a log path built as TEMP plus the file name lands at the
            // path Log reads.
            Environment.SetEnvironmentVariable("TEMP", Root + "/");
        }

        /// <summary>
        /// Throws if no log file has been written yet.
        /// </summary>
        protected string Log => File.ReadAllText(Root + "/ProcessTakeout Log.txt");

        /// <summary>
        /// Encodes a blank size-by-size bitmap. Different sizes give different bytes, so a file of
        /// the same name can differ.
        /// </summary>
        protected static byte[] Jpeg(int size = 8)
        {
            using (Bitmap bitmap = new Bitmap(size, size))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        /// <summary>Writes the files, given as pairs of path (under Root) and content.</summary>
        protected void Files(params (string path, object content)[] files)
        {
            foreach (var file in files)
            {
                string path = Root + "/" + file.path;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (file.content is string)
                    File.WriteAllText(path, (string)file.content);
                else
                    File.WriteAllBytes(path, (byte[])file.content);
            }
        }

        /// <summary>
        /// takenUtc is read as UTC whatever its Kind. For example, May1 (2019-05-01 10:00) gives
        /// 1556704800. The value is written as a quoted string, and more is appended inside the
        /// object, so it must begin with a comma.
        /// </summary>
        protected static string Sidecar(string title, DateTime takenUtc, string more = "")
        {
            long seconds = (long)(takenUtc - new DateTime(1970, 1, 1)).TotalSeconds;
            return "{\"title\": \"" + title + "\", \"photoTakenTime\": {\"timestamp\": \"" + seconds + "\"}" + more + "}";
        }

        protected static string ExifTool(params string[] args)
        {
            // Each argument is wrapped in double quotes, so spaces in paths and values survive.
            ProcessStartInfo startInfo = new ProcessStartInfo("exiftool", string.Join(" ", args.Select(a => "\"" + a + "\"")));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            using (Process process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }
    }

    /// <summary>
    /// Drives the real window through its own controls and handlers, and answers each MessageBox
    /// it shows: OK where that is the only button, else the next of the given answers. Each box is
    /// recorded as "caption: text".
    /// </summary>
    public sealed class TakeoutWindow : IDisposable
    {
        /// <summary>
        /// Built when the wrapper is built, so the window loads its settings before any Set or
        /// Click.
        /// </summary>
        public readonly SetDatesFromJSON Form = new SetDatesFromJSON();
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// This queue is shared by every Click, so answers that were not used stay queued for later
        /// boxes.
        /// </summary>
        readonly Queue<string> answers = new Queue<string>();
        /// <summary>
        /// A Windows Forms timer ticks only on the UI thread while a message loop runs, which here
        /// means during a message box's modal loop.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 50 };

        public TakeoutWindow()
        {
            timer.Tick += AnswerMessageBoxes;
            timer.Start();
        }

        void AnswerMessageBoxes(object sender, EventArgs e)
        {
            // ToList takes a snapshot, because clicking a button closes its box and changes
            // OpenForms during the loop.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Messages.Add(box.Text + ": " + text);
                List<Button> buttons = box.Controls.OfType<Button>().ToList();
                // A box with one button is clicked on that button. Otherwise the next queued
                // answer is used, or "No" when the queue is empty.
                string answer = buttons.Count == 1 ? buttons[0].Text : answers.Count > 0 ? answers.Dequeue() : "No";
                // Throws if the box has no button with the chosen text.
                buttons.First(b => b.Text == answer).PerformClick();
            }
        }

        public T Get<T>(string control) where T : class
        {
            return (T)typeof(SetDatesFromJSON).GetField(control, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public TakeoutWindow Set(string control, object value)
        {
            // A bool sets a CheckBox and anything else a TextBox, as if the user had typed or
            // ticked. The form's change handlers run just as they would for user input.
            if (value is bool)
                Get<CheckBox>(control).Checked = (bool)value;
            else
                Get<TextBox>(control).Text = (string)value;
            return this;
        }

        /// <summary>Calls the window's handler, such as "cmdProcess_Click", answering Yes/No boxes in order.</summary>
        public void Click(string handler, params string[] yesNoAnswers)
        {
            foreach (string answer in yesNoAnswers)
                answers.Enqueue(answer);
            // Called with a null sender. Click returns only after the handler, and every box it
            // raised, has finished.
            typeof(SetDatesFromJSON).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Form, new object[] { null, EventArgs.Empty });
        }

        public void Dispose()
        {
            // The timer is stopped first, so no tick runs against a disposed form.
            timer.Dispose();
            Form.Dispose();
        }
    }
}
