// Stand-in for the Windows Script Host object model (IWshRuntimeLibrary), a COM library that only
// Windows has. It holds only what Program.cs calls; Save() writes the shortcut's fields as
// Name=value text lines into the shortcut's file instead of a Windows .lnk.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string Description { get; set; }
        string Hotkey { get; set; }
        string TargetPath { get; set; }
        string Arguments { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string path)
        {
            return new Shortcut(path);
        }

        class Shortcut : IWshShortcut
        {
            readonly string path;

            public Shortcut(string path)
            {
                this.path = path;
            }

            public string Description { get; set; }
            public string Hotkey { get; set; }
            public string TargetPath { get; set; }
            public string Arguments { get; set; }

            public void Save()
            {
                File.WriteAllLines(path, new[] { "Description=" + Description, "Hotkey=" + Hotkey, "TargetPath=" + TargetPath, "Arguments=" + Arguments });
            }
        }
    }
}
