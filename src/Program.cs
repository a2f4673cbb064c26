using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using IWshRuntimeLibrary;

namespace pENGuin_compiler
{
    class Program
    {
        static void Main(string[] args)
        {

            System.Net.WebClient wc = new System.Net.WebClient();

            string updateversion = wc.DownloadString(ConfigurationManager.AppSettings["UpdateServer"] + "pENGuin/version.txt");
            string directory = AppContext.BaseDirectory;
            string versionfile = directory + "version.txt";
            if (File.Exists(versionfile))
            {
                string currentversion = File.ReadAllText(versionfile);
                int currversionint = int.Parse(currentversion);
                int updversionint = int.Parse(updateversion);
                if (updversionint > currversionint)
                {
                    string message = "There is a new version of pENGuin available.\nYou are running pENGuin " + currentversion + " and the newest version is " + updateversion + "\nWould you like to update?";
                    string title = "Update available";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    DialogResult result = MessageBox.Show(message, title, buttons);
                    if (result == DialogResult.Yes)
                    {

                        string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                        if (currentDirectory[currentDirectory.Length - 1].ToString() != @"\")
                        {
                            currentDirectory += @"\";
                        }
                        System.Net.WebClient client = new System.Net.WebClient();
                        client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "pENGuin-Installer/master.zip", currentDirectory + "temp.zip");
                        string filename = currentDirectory + "temp.zip";

                        System.IO.Compression.ZipFile.ExtractToDirectory(filename, directory);
                        File.Delete(filename);

                        Environment.CurrentDirectory = currentDirectory;
                        File.Move(currentDirectory + "pENGuin-Installer-master\\pENGuin Installer.exe", currentDirectory + "Update.exe");
                        Directory.Delete(currentDirectory + "pENGuin-Installer-master", true);
                        Process.Start("Update.exe", "update");

                        Application.Exit();
                    }
                }
            }
            if (args.Length > 0)
            {
                string src = args[0];
                if (File.Exists(src))
                {
                    string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    if (currentDirectory[currentDirectory.Length - 1].ToString() != @"\")
                    {
                        currentDirectory += @"\";
                    }
                    string gamename = (Path.GetFileNameWithoutExtension(src));
                    if (Directory.Exists(currentDirectory + gamename))
                    {
                        Directory.Delete(currentDirectory + gamename, true);
                    }
                    string coredir = currentDirectory + gamename;
                    Directory.CreateDirectory(coredir);
                    Directory.CreateDirectory(coredir + "\\bin");
                    string bindir = coredir + "\\bin\\";
                    Directory.CreateDirectory(coredir + "\\src");
                    string srcdir = coredir + "\\src\\";
                    if (Directory.Exists(Path.GetFullPath(Path.Combine(src, @"..\sounds\"))) == true)
                    {
                        Directory.CreateDirectory(srcdir + "sounds");
                        string sounddir = srcdir + "sounds\\";
                        foreach (var file in Directory.GetFiles(Path.GetFullPath(Path.Combine(src, @"..\sounds\"))))
                        {
                            if (Path.GetExtension(file) == ".wav")
                            {
                                File.Copy(file, sounddir + Path.GetFileName(file));
                            }
                        }
                    }

                    string orig = (currentDirectory + "\\pENGuin.exe");

                    File.Copy(orig, bindir + "pENGuin.exe");
                    File.Copy(src, srcdir + "game.pen");
                    WshShell shell = new WshShell();
                    string shortcutAddress = coredir + @"\Game.lnk";
                    IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutAddress);
                    shortcut.Description = "Run game";
                    shortcut.Hotkey = "";
                    shortcut.TargetPath = bindir + "pENGuin.exe";
                    shortcut.Arguments = srcdir + "game.pen";
                    shortcut.Save();
                }
            }
        }
    }
}
