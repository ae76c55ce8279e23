using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Runs the example host as a player would: a fresh process per run, fed commands on standard
/// input, with its saved values in a temporary file that a later run of the same Game reads again.
/// </summary>
public sealed class Game : IDisposable
{
    public readonly string mstrPrefsFile = Path.Combine(Path.GetTempPath(), "truckparking-" + Guid.NewGuid().ToString("N") + ".txt");

    /// <summary>Saved values to start from, one "key=value" a line.</summary>
    public Game(params string[] _strSaved)
    {
        File.WriteAllLines(mstrPrefsFile, _strSaved);
    }

    /// <summary>
    /// Plays the commands and returns what each printed: [0] is the start, [i] the i-th command's
    /// echo, its output and the state line after it.
    /// </summary>
    public string[] Play(params string[] _strCommands)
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
            return ("\n" + _strOutput).Split("\n> ");
        }
    }

    /// <summary>From Home to the level, with the first car.</summary>
    public static string[] ToLevel(int _iLevel, params string[] _strThen)
    {
        return new[] { "tap Play", "tap Select", "tap Level" + _iLevel }.Concat(_strThen).ToArray();
    }

    public string Saved()
    {
        return File.ReadAllText(mstrPrefsFile);
    }

    public void Dispose()
    {
        File.Delete(mstrPrefsFile);
    }
}
