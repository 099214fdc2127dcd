// Stand-in for NReco.VideoInfo (not served): GetMediaInfo runs the ffprobe program (Debian's
// ffmpeg package) and reads the media's duration from its answer.
using System;
using System.Diagnostics;
using System.Globalization;

namespace NReco.VideoInfo
{
    public class FFProbe
    {
        /// <summary>The ffprobe program; found on the PATH unless set.</summary>
        public string ToolPath { get; set; } = "ffprobe";

        public MediaInfo GetMediaInfo(string inputFile)
        {
            var start = new ProcessStartInfo(ToolPath, "-v error -show_entries format=duration -of default=noprint_wrappers=1:nokey=1 \"" + inputFile + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEnd();
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                double seconds;
                if (process.ExitCode != 0 || !double.TryParse(output.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    throw new FFProbeException(process.ExitCode, error.Trim());
                return new MediaInfo(TimeSpan.FromSeconds(seconds));
            }
        }
    }

    public class MediaInfo
    {
        public MediaInfo(TimeSpan duration)
        {
            Duration = duration;
        }

        public TimeSpan Duration { get; }
    }

    public class FFProbeException : Exception
    {
        public FFProbeException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
