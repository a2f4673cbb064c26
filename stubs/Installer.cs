// Stand-in for "pENGuin Installer.exe", another program that is not rebuilt here. stubs/update-server.sh
// builds it into master.zip; it writes the arguments it was started with into installer.log.
using System.IO;

class Installer
{
    static void Main(string[] args)
    {
        File.WriteAllText("installer.log", string.Join(" ", args));
    }
}
