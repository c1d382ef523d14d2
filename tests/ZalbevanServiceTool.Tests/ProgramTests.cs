/*
 * Runs the tool's built assembly through dotnet as a child process, gives it arguments on the
 * command line and URLs as lines on standard input, and checks what it prints and its exit code.
 * Every test goes through Run, and the expected output shows which service command each kind of
 * URL is turned into.
 */
namespace Zalbevan.Service.ZalbevanServiceTool.Tests;

using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// Runs the built program as a process, as a user does, and reads what it prints.
/// </summary>
public class ProgramTests
{
    /// <summary>
    /// Each argument is added on its own through ArgumentList, so an argument with a space such as
    /// "two words" reaches the program as one argument, and the input is written in full and closed
    /// before any output is read.
    /// </summary>
    private static (Int32 ExitCode, String Output, String Error) Run(String input, params String[] args)
    {
        var startInfo = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        startInfo.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ZalbevanServiceTool.dll"));
        foreach (var arg in args)
            startInfo.ArgumentList.Add(arg);

        using var process = Process.Start(startInfo)!;
        process.StandardInput.Write(input);
        process.StandardInput.Close();
        // Both streams are read asynchronously before waiting, so a child blocked on a full output
        // pipe cannot stall the wait.
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEndAsync();
        Assert.True(process.WaitForExit(10000), "the program did not quit by itself");
        return (process.ExitCode, output.Result, error.Result);
    }

    [Fact]
    public void ArgumentsAreHandedToTheServiceAsOneCommand()
    {
        var (exitCode, output, _) = Run("", "-exec.lpaction", "/tmp/a.lua", "two words");

        // The three arguments come back joined by single spaces after "service: ", with no quotes
        // around "two words".
        Assert.Equal("service: -exec.lpaction /tmp/a.lua two words\n", output);
        Assert.Equal(0, exitCode);
    }

    [Fact]
    public void WithoutArgumentsOrUrlsTheAppQuitsAfterItsDelay()
    {
        var (exitCode, output, error) = Run("");

        Assert.Equal(0, exitCode);
        Assert.Equal("", output);
        Assert.Contains("Terminating the Application after delay", error);
    }

    [Fact]
    public void EachOpenedUrlOfKnownTypeIsForwardedInOrder()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var files = new[] { "a.lua", "b.lpscripts", "c.dll", "d.dca" };
        foreach (var file in files)
            File.WriteAllText(Path.Combine(folder, file), "");
        var batch = "zalbevan://plugin/open?x=A%20b\n" + String.Concat(Array.ConvertAll(files, file => $"file://{folder}/{file}\n"));

        var (exitCode, output, _) = Run(batch);

        // Output follows input order: the custom-scheme URL is passed on unchanged with its escape
        // kept, while each file URL is reduced to its path.
        Assert.Equal(
            "service: -execpluginservice zalbevan://plugin/open?x=A%20b\n"
            + $"service: -exec.lpaction {folder}/a.lua\n"
            + $"service: -exec.lpscripts {folder}/b.lpscripts\n"
            + $"service: Zalbevan.VariableProfileBrowser {folder}/c.dll\n"
            + $"service: Zalbevan.ActionEditor {folder}/d.dca\n",
            output);
        Assert.Equal(0, exitCode);
    }

    [Fact]
    public void UrlsThatAreNotKnownFilesAreWarnedAboutAndSkipped()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        // With a.LUA skipped, extension matching is case-sensitive, and missing.lua has a known
        // extension but no file behind it.
        foreach (var file in new[] { "noextension", "a.LUA", "a.unknown" })
            File.WriteAllText(Path.Combine(folder, file), "");

        var (exitCode, output, error) = Run(
            $"file://{folder}/missing.lua\nfile://{folder}/noextension\nfile://{folder}/a.LUA\nfile://{folder}/a.unknown\nhttp://example.com/a.lua\n");

        Assert.Equal("", output);
        // Splitting on the marker gives one more piece than there are markers, so five means one
        // warning per input line.
        Assert.Equal(5, error.Split("[warning]").Length - 1);
        Assert.Equal(0, exitCode);
    }
}
