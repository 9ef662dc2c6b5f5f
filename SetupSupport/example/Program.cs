/*
 * Runs the setup installer outside a setup host and prints the registry entry of each extension
 * after installing and again after uninstalling, so the second pass should print "(none)" for
 * both.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using SetupSupport;

// Does the setup host's part: hands FileTypeInstaller the target folder, installs, shows the file types, uninstalls.
class Program
{
    static void Main(string[] args)
    {
        // Install joins file names straight onto this folder, so a folder given as an argument
        // must end with a separator, as BaseDirectory does.
        string targetdir = args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory;
        FileTypeInstaller installer = new FileTypeInstaller();
        installer.Context = new InstallContext();
        installer.Context.Parameters["targetdir"] = targetdir;
        installer.Install(new Hashtable());
        Show("installed");
        installer.Uninstall(new Hashtable());
        Show("uninstalled");
    }

    static void Show(string state)
    {
        foreach (string ext in new string[] { ".prj", ".mst" })
        {
            FileTypeRegInfo info = FileTypeRegister.GetFileTypeRegInfo(ext);
            Console.WriteLine(state + " " + ext + ": " + (info == null ? "(none)" : info.Description + "| " + info.IcoPath + " | " + info.ExePath));
        }
    }
}
