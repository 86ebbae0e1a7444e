using System;

/// <summary>dotnet run --project player [-- SCENE]: loads SCENE (Menu by default) and runs the commands typed on standard input.</summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Host host = new Host(Console.Out);
        host.Boot(args.Length > 0 ? args[0] : "Menu", Environment.GetEnvironmentVariable("ARCHERY_PREFS") ?? "playerprefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!host.Run(line)) break;
        return 0;
    }
}
