// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which is not on this
// machine. It holds only the members image_translate calls; Save() writes the shortcut's fields
// as a small text file at the shortcut's path.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut { FullName = pathLink };
        }

        private class Shortcut : IWshShortcut
        {
            public string FullName { get; set; }
            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }
            public string Description { get; set; }
            public string IconLocation { get; set; }

            public void Save()
            {
                File.WriteAllLines(FullName, new[]
                {
                    "[Shortcut]",
                    "TargetPath=" + TargetPath,
                    "WorkingDirectory=" + WorkingDirectory,
                    "Description=" + Description,
                    "IconLocation=" + IconLocation
                });
            }
        }
    }
}
