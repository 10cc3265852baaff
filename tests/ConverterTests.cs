/*
 * Runs Main end to end on a clip made with the ffmpeg command line, checks AddFile's error
 * messages, and checks that the process window style follows showFfmpegOutput. ffmpeg must be on
 * the PATH, and files go to a folder under the temp path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Dradarix.iPodConverter;
using iPodConverter;
using Xunit;

public class ConverterTests
{
    private static readonly string folder = Path.Combine(Path.GetTempPath(), "ipodconverter-tests");

    [Fact]
    public void ConvertsTheClipAndAddsItToTheLibrary()
    {
        Directory.CreateDirectory(folder);
        string input = Path.Combine(folder, "clip.avi");
        // A new GUID per run keeps an earlier output from satisfying the assertions.
        string output = Path.Combine(folder, Guid.NewGuid() + ".mp4");
        Process.Start("ffmpeg", "-v error -y -f lavfi -i testsrc=duration=1:size=160x120 -f lavfi -i sine=duration=1 \"" + input + "\"").WaitForExit();
        // The quotes and backslash check that the title reaches the output file's bytes unchanged
        // through argument quoting.
        string title = "My \"Clip\" \\";
        StringWriter stdout = new StringWriter();
        // Captures standard output, where the library's AddFile reports the added path.
        Console.SetOut(stdout);

        Assert.Equal(0, Program.Main(new[] { input, output, title }));
        Assert.Contains(title, Encoding.UTF8.GetString(File.ReadAllBytes(output)));
        Assert.Contains("Added to the iTunes library: " + output, stdout.ToString());
    }

    [Fact]
    public void MissingInputFails()
    {
        // The input does not exist, so Main is expected to stop at the exit code check and return
        // 1.
        Assert.Equal(1, Program.Main(new[] { Path.Combine(folder, "missing.avi"), Path.Combine(folder, "missing.mp4") }));
    }

    [Theory]
    [InlineData(null, "A filename was not passed to AddFile, unable to continue")]
    [InlineData("", "A filename was not passed to AddFile, unable to continue")]
    [InlineData("missing.m4v", "An error occurred, unable to add the file 'missing.m4v' does not exist")]
    public void AddFileRefusesWhatItCannotAdd(string fileName, string message)
    {
        ApplicationException ex = Assert.Throws<ApplicationException>(() => new iTunes().AddFile(fileName));
        Assert.Equal(message, ex.Message);
    }

    [Fact]
    public void WindowIsShownAgainOnceOutputIsTurnedBackOn()
    {
        // The same converter is reused, so the second call must reset the style rather than keep
        // Hidden.
        ffmpeg converter = new ffmpeg();
        converter.showFfmpegOutput = false;
        converter.ConvertFile();
        converter.ffmpegProcess.WaitForExit();
        Assert.Equal(ProcessWindowStyle.Hidden, converter.ffmpegProcess.StartInfo.WindowStyle);

        converter.showFfmpegOutput = true;
        converter.ConvertFile();
        converter.ffmpegProcess.WaitForExit();
        Assert.Equal(ProcessWindowStyle.Normal, converter.ffmpegProcess.StartInfo.WindowStyle);
    }
}
