using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Solvivia.DirectArchive;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DirectArchivUpload.Tests
{
    /// <summary>
    /// Drives the program's windows in a test: closes each message box it meets and keeps its
    /// text, and runs one step a timer tick while a window is open.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<Action> m_Steps = new Queue<Action>();
        private readonly Timer m_Timer = new Timer { Interval = 200 };

        public Ui(params Action[] steps)
        {
            foreach (Action step in steps) m_Steps.Enqueue(step);
            m_Timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
                else if (m_Steps.Count > 0 && Application.OpenForms.Count > 0)
                    // Run outside the tick: a step that opens a dialog would hold the timer.
                    Application.OpenForms[0].BeginInvoke(m_Steps.Dequeue());
            };
            m_Timer.Start();
        }

        public void Dispose()
        {
            m_Timer.Dispose();
        }

        /// <summary>A private field of one of the program's windows, or of a class it derives from.</summary>
        public static T Get<T>(object form, string name)
        {
            for (Type type = form.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(form);
            }
        }

        /// <summary>The profiles and settings as a new start of the program reads them.</summary>
        public static void ReloadConfig()
        {
            typeof(Config).TypeInitializer.Invoke(null, null);
        }

        public static void DeleteConfig()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Config.R_DIRECTARCHIVE, false);
            ReloadConfig();
        }
    }
}
