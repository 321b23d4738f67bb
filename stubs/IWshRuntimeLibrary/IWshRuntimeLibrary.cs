// Stand-in for the Windows Script Host object model (wshom.ocx, COM interop IWshRuntimeLibrary),
// which no registry serves and which does not exist off Windows. It holds only the members that
// 011_Shortcut calls: WshShell.CreateShortcut and IWshShortcut.TargetPath, Description,
// WorkingDirectory and Save. Save writes a plain-text shortcut file (not the binary .lnk format)
// holding the target, the working folder and the description.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Description { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell
    {
        // Like the COM object, this only builds the shortcut in memory; Save writes it.
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    class WshShortcut : IWshShortcut
    {
        readonly string fullName;

        public WshShortcut(string fullName)
        {
            this.fullName = fullName;
        }

        public string TargetPath { get; set; }
        public string Description { get; set; }
        public string WorkingDirectory { get; set; }

        public void Save()
        {
            File.WriteAllText(fullName,
                "[Shortcut]\r\n" +
                "TargetPath=" + TargetPath + "\r\n" +
                "WorkingDirectory=" + WorkingDirectory + "\r\n" +
                "Description=" + Description + "\r\n");
        }
    }
}
