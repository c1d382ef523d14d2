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
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEndAsync();
        Assert.True(process.WaitForExit(10000), "the program did not quit by itself");
        return (process.ExitCode, output.Result, error.Result);
    }

    [Fact]
    public void ArgumentsAreHandedToTheServiceAsOneCommand()
    {
        var (exitCode, output, _) = Run("", "-exec.lpaction", "/tmp/a.lua", "two words");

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
}
