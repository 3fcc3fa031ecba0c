// The start: dotnet run --project example -- [--prefs FILE] [--lang eng|rus] [SCENE], then typed commands.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // These are the defaults. Any argument that is neither option is taken as the scene name,
        // and the last one wins.
        string prefs = "playerprefs.txt", lang = "eng", scene = "scene_base";
        for (int i = 0; i < args.Length; i++)
        {
            // An option at the end with no value after it stops the program with exit code 2.
            if ((args[i] == "--prefs" || args[i] == "--lang") && i + 1 == args.Length) { Console.Error.WriteLine(args[i] + " needs a value"); return 2; }
            if (args[i] == "--prefs") prefs = args[++i];
            else if (args[i] == "--lang") lang = args[++i];
            else scene = args[i];
        }
        var session = new Session(prefs, lang, scene, Console.WriteLine);
        string line;
        while (!PlayerLoop.quitRequested && (line = Console.ReadLine()) != null) session.Run(line);
        return 0;
    }
}
