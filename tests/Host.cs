using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace SolveTo.Tests
{
    /// <summary>
    /// Runs acad.exe with SolveTo.dll on a copy of sample.dwg as a user would: the typed commands
    /// and selections come on standard input, and each dialog that shows is handed in turn to the
    /// next step, which reads it and clicks its buttons.
    /// </summary>
    internal static class Host
    {
        public static string CopySample(bool withTemplate)
        {
            string data = Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "data");
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            foreach (string name in withTemplate ? new[] { "sample.dwg", "Styles_Texte_LanlaVan.dwg" } : new[] { "sample.dwg" })
            {
                File.Copy(Path.Combine(data, name), Path.Combine(dir, name));
            }
            return (Path.Combine(dir, "sample.dwg"));
        }

        public static string Run(string drawing, string input, params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            // The dialogs handed to a step, until they are hidden or shown again.
            List<Form> handled = new List<Form>();
            Exception failure = null;
            EventHandler idle = (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if ((form == null) || handled.Contains(form))
                {
                    return;
                }
                handled.Add(form);
                form.VisibleChanged += (s, v) => handled.Remove(form);
                try
                {
                    if (queue.Count == 0)
                    {
                        throw new InvalidOperationException("Unexpected dialog: " + Text(form));
                    }
                    queue.Dequeue()(form);
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                    form.DialogResult = DialogResult.Cancel;
                }
            };

            TextWriter stdout = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            Application.Idle += idle;
            try
            {
                Autodesk.AutoCAD.Program.Main(new[] { drawing, typeof(CnSettingsDlg).Assembly.Location });
            }
            finally
            {
                Application.Idle -= idle;
                Console.SetOut(stdout);
            }
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
            Assert.Empty(queue);
            return (output.ToString());
        }

        /// <summary>
        /// The message of a message box (Mono keeps it in a field), else the form's title.
        /// </summary>
        public static string Text(Form form)
        {
            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return (message == null ? form.Text : (string)message.GetValue(form));
        }

        public static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        /// <summary>
        /// For each block and each insert of the saved drawing, the given attribute of what it holds,
        /// e.g. "CN_PRISE:2.5,2.5 1A:2.5".
        /// </summary>
        public static string Describe(string drawing, string attribute)
        {
            return (string.Join(" ", XElement.Load(drawing).Descendants()
                .Where(e => (e.Name == "block") || (e.Name == "insert"))
                .Select(e => (string)(e.Attribute("handle") ?? e.Attribute("name")) + ":" +
                    string.Join(",", e.Elements().Where(c => c.Name != "insert").Select(c => (string)c.Attribute(attribute))))));
        }
    }
}
