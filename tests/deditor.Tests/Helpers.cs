using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using deditor.api;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace deditor.Tests
{
    /// <summary>
    /// The message bus is static and the controls leave it only when disposed, so each test starts
    /// with it empty.
    /// </summary>
    public abstract class WindowTest
    {
        protected WindowTest()
        {
            typeof(MiddleModule).GetField("eventSend", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        protected static T Find<T>(Control root) where T : Control
        {
            return root.Controls.OfType<T>().Concat(root.Controls.Cast<Control>().Select(Find<T>)).FirstOrDefault(c => c != null);
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        protected static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "deditor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        protected static string WriteFile(string folder, string name, string text, Encoding encoding)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text, encoding);
            return path;
        }
    }
}
