using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>Runs the console player in its own process, as a person would, and returns what it printed.</summary>
public static class PlayerRun
{
    public static string Run(string scene, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet");
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "player.dll"));
        start.ArgumentList.Add(scene);
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        // No byte-order mark, so the first command reaches the player as typed.
        start.StandardInputEncoding = new UTF8Encoding(false);
        start.StandardOutputEncoding = Encoding.UTF8;
        using (Process p = Process.Start(start))
        {
            p.StandardInput.Write(string.Join("\n", commands) + "\n");
            // Closing input ends the command list. Output is read to its end before waiting, so a
            // full pipe cannot stall the player.
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    /// <summary>What each `look` printed, in order: from its "scene" line up to the next one.</summary>
    public static List<string> Screens(string output)
    {
        // The lookahead keeps each scene line with its chunk. Chunks with no panel, such as scene
        // loads, are dropped.
        return Regex.Split(output, "(?m)^(?=scene )").Where(s => s.Contains("\npanel ")).ToList();
    }
}
