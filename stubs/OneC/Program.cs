// Stand-in for the 1C:Enterprise platform (1cv8.exe, 1cestart.exe), a host program that cannot be
// had here. It does no work: it appends the command line it was started with to the file named by
// the environment variable ONEC_STUB_LOG (default: launches.txt beside it) and exits.
using System;
using System.IO;

static class OneCStub
{
    static void Main()
    {
        string log = Environment.GetEnvironmentVariable("ONEC_STUB_LOG");
        if (string.IsNullOrEmpty(log))
            log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "launches.txt");
        File.AppendAllText(log, Environment.CommandLine + Environment.NewLine);
    }
}
