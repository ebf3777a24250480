// Registers the 1C:Enterprise stand-in the way Setup1CForm looks for installed platforms and for
// the driver, in Mono's registry and folders. Run with Mono's C# shell, as in the README:
//   ONEC_STUB=path/OneCStub.exe DRIVER_PATH=folder ONEC_VERSIONS="81 82" csharp register.csx
// ONEC_VERSIONS lists the platforms (81, 82, 83) to register; the others are removed. An empty
// DRIVER_PATH removes the driver's key. 8.1 runs the stand-in from the registry; 8.2 and 8.3 run
// it as common\1cestart.exe of the folder that 1CEStart.cfg names.
using System.IO;
using Microsoft.Win32;

string stub = Path.GetFullPath(Environment.GetEnvironmentVariable("ONEC_STUB"));
string driver = Environment.GetEnvironmentVariable("DRIVER_PATH");
string versions = " " + Environment.GetEnvironmentVariable("ONEC_VERSIONS") + " ";
foreach (string v in new[] { "81", "82", "83" })
{
    string clsid = "{00000000-0000-0000-0000-0000000000" + v + "}";
    Registry.ClassesRoot.DeleteSubKeyTree("V" + v + ".Application", false);
    Registry.ClassesRoot.DeleteSubKeyTree("CLSID\\" + clsid, false);
    if (!versions.Contains(" " + v + " "))
        continue;
    Registry.SetValue("HKEY_CLASSES_ROOT\\V" + v + ".Application\\CLSID", "", clsid);
    Registry.SetValue("HKEY_CLASSES_ROOT\\CLSID\\" + clsid + "\\LocalServer32", "", stub);
}
string common = Path.Combine(Path.GetDirectoryName(stub), "common");
Directory.CreateDirectory(common);
File.Copy(stub, Path.Combine(common, "1cestart.exe"), true);
string cfg = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "1C/1CEStart");
Directory.CreateDirectory(cfg);
File.WriteAllText(Path.Combine(cfg, "1CEStart.cfg"), "InstalledLocation=" + Path.GetDirectoryName(stub) + "\n");
Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Alnotor Soft\\Driver1C WiFi", false);
if (!string.IsNullOrEmpty(driver))
    Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Alnotor Soft\\Driver1C WiFi", "Install Path", Path.GetFullPath(driver));
Console.WriteLine("Registered platforms:" + versions + "driver: " + driver);
