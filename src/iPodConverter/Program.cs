/*
 * Converts a video with ffmpeg, then adds the output to the iTunes library, returning 0 on success
 * and 1 on usage, conversion or library errors. The title defaults to the input name without
 * extension and the resolution to 320x240; the library step runs only after ffmpeg exits with code
 * 0.
 */
using System;
using System.IO;
using Dradarix.iPodConverter;

namespace iPodConverter
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: iPodConverter.exe <input> <output> [title] [resolution]");
                return 1;
            }

            ffmpeg converter = new ffmpeg();
            converter.InputFileName = Path.GetFullPath(args[0]);
            converter.OutputFileName = Path.GetFullPath(args[1]);
            converter.VideoTitle = args.Length > 2 ? args[2] : Path.GetFileNameWithoutExtension(args[0]);
            converter.TargetResolution = args.Length > 3 ? args[3] : "320x240";

            converter.ConvertFile();
            // ExitCode can be read only after the process has exited, so the wait must come first.
            converter.ffmpegProcess.WaitForExit();
            if (converter.ffmpegProcess.ExitCode != 0)
            {
                Console.Error.WriteLine("Unable to convert '" + args[0] + "', nothing was added to iTunes");
                return 1;
            }

            try
            {
                new iTunes().AddFile(converter.OutputFileName);
            }
            catch (ApplicationException ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            return 0;
        }
    }
}
