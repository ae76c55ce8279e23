using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Runs the example host as a player would: a fresh process per run, fed commands on standard
/// input, with its saved values in a temporary file. The same file can be handed to a later run.
/// </summary>
public sealed class Game : IDisposable
{
    public readonly string mstrPrefsFile = Path.Combine(Path.GetTempPath(), "truckparking-" + Guid.NewGuid().ToString("N") + ".txt");

    /// <summary>Writes saved values before the game starts, one "key=value" a line.</summary>
    public Game Saved(params string[] _strLines)
    {
        File.WriteAllLines(mstrPrefsFile, _strLines);
        return this;
    }

    public string Play(params string[] _strCommands)
    {
        ProcessStartInfo _objStart = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        _objStart.Environment["PLAYERPREFS_FILE"] = mstrPrefsFile;
        using (Process _objProcess = Process.Start(_objStart))
        {
            _objProcess.StandardInput.Write(string.Join("\n", _strCommands) + "\n");
            _objProcess.StandardInput.Close();
            string _strOutput = _objProcess.StandardOutput.ReadToEnd();
            _objProcess.WaitForExit();
            Assert.DoesNotContain("Exception:", _strOutput);
            return _strOutput;
        }
    }

    /// <summary>The output that follows the last echo of a command.</summary>
    public static string After(string _strOutput, string _strCommand)
    {
        return _strOutput.Substring(_strOutput.LastIndexOf("> " + _strCommand + "\n", StringComparison.Ordinal));
    }

    /// <summary>The lines the output printed for one command, up to the state line that ends it.</summary>
    public static string Of(string _strOutput, string _strCommand)
    {
        string _strRest = After(_strOutput, _strCommand);
        return _strRest.Substring(0, _strRest.IndexOf("\n== ", StringComparison.Ordinal) + 1);
    }

    public void Dispose()
    {
        File.Delete(mstrPrefsFile);
    }
}
