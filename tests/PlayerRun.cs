using System;
using System.Diagnostics;
using System.IO;
using System.Text;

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
        start.StandardInputEncoding = new UTF8Encoding(false);
        start.StandardOutputEncoding = Encoding.UTF8;
        using (Process p = Process.Start(start))
        {
            p.StandardInput.Write(string.Join("\n", commands) + "\n");
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }
}
