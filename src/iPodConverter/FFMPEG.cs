/*
 * Builds and launches an ffmpeg.exe command that converts one input video to an output file, using
 * fixed codec and bitrate settings plus a caller-chosen resolution and title. Callers set the
 * file, title and resolution properties first; ConvertFile reads them at call time, escapes the
 * quoted values, and starts the process without waiting. The started Process is exposed so callers
 * can monitor it.
 */
using System;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows.Forms;

namespace iPodConverter
{
    public class ffmpeg
    {
        private ProcessStartInfo procInfo;
        public Process ffmpegProcess;
        private bool ShowFFmpegOutput;
        private string inputFileName;
        private string outputFileName;
        private string videoTitle;
        private int percentComplete;
        private string targetResolution;

        /// <summary>
        /// With shell execute, the startup folder as working directory is where ffmpeg.exe is
        /// found; the console window is shown by default.
        /// </summary>
        public ffmpeg()
		{
            procInfo = new ProcessStartInfo();
		    procInfo.CreateNoWindow = false;
		    procInfo.UseShellExecute = true;
            procInfo.WorkingDirectory = Application.StartupPath;
		    procInfo.FileName = "ffmpeg.exe";
            showFfmpegOutput = true;  
        }
       
       public bool showFfmpegOutput
        {
            get { return ShowFFmpegOutput; }
            set { ShowFFmpegOutput = value; }
        }
       
       public string InputFileName
        {
            get { return inputFileName; }
            set { inputFileName = value; }
        }

        public string OutputFileName
        {
            get { return outputFileName; }
            set { outputFileName = value; }
        }

        public string VideoTitle
        {
            get { return videoTitle; }
            set { videoTitle = value; }
        }

        public int PercentComplete
        {
            get { return percentComplete; }
        }

        public string TargetResolution
        {
            get { return targetResolution; }
            set { targetResolution = value; }
        }


        public void ConvertFile()
        {
            // A null name or title becomes an empty quoted argument. The resolution is inserted
            // unquoted and unescaped, so it must be one token such as 320x240.
            procInfo.Arguments = "-i " + "\"" + EscapeArgument(inputFileName) + "\"" + " " + "-acodec libfaac -ab 128kb -vcodec mpeg4 -b 1200kb -mbd 2 -flags +4mv+trell -aic 2 -cmp 2 -subcmp 2 -s " + targetResolution + " -title " + "\"" + EscapeArgument(videoTitle) + "\"" + " " + "\"" + EscapeArgument(outputFileName) + "\"";
            
            // The window is only hidden when output is turned off.
            if (showFfmpegOutput == false)
                procInfo.WindowStyle = ProcessWindowStyle.Hidden ;
            else
                procInfo.WindowStyle = ProcessWindowStyle.Normal;

            ffmpegProcess  = Process.Start(procInfo);
            
        }

        // Escapes a value for use inside a double-quoted command-line argument.
        private static string EscapeArgument(string value)
        {
            if (value == null)
                return "";

            // Doubles backslashes before each quote and escapes the quote, so say "hi" becomes say
            // \"hi\".
            string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Doubles trailing backslashes so they don't escape the closing quote: C:\out\ becomes
            // C:\out\\.
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return escaped;
        }

    }
}
