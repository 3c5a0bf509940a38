/*
 * Runs ffmpeg.exe with "-i" on the file in fileName, captures what it prints to standard error,
 * and pulls per-stream video and audio details out of that text with regular expressions. GetData
 * first counts video and audio streams, then sizes each static Input array to that count and fills
 * it in match order. It copies the first stream's values into the single-valued Output fields. All
 * state is static and shared, so fileName must be set before GetData, and each call replaces the
 * arrays left by the previous call.
 */
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace TordeTor
{
    class FileMetaData
    {
        /// <summary>
        /// Path of the media file to probe; GetData wraps it in quotes as ffmpeg's input argument.
        /// </summary>
        public static string fileName { set; get; }
        /// <summary>
        /// Set by GetData to the number of lines matching the video stream pattern; it sizes every
        /// Video.Input array.
        /// </summary>
        public static int numVideoStreams { set; get; }
        /// <summary>
        /// Set by GetData to the number of lines matching the audio stream pattern; it sizes every
        /// Audio.Input array.
        /// </summary>
        public static int numAudioStreams { set; get; }
        public static float duration  { set; get; }
        public static int bitrate { set; get; }

        /// <summary>
        /// Blocks until ffmpeg exits, then rebuilds all stream fields from its diagnostic output.
        /// </summary>
        public static void GetData()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            Process process = new Process();

            process.EnableRaisingEvents = false;
            // ffmpeg.exe must sit in the same folder as the running executable.
            startInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\ffmpeg.exe";
            // The quotes keep a path containing spaces as one argument.
            startInfo.Arguments = "-i \"" + fileName + "\"";
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = false;
            // ffmpeg prints the stream description lines on standard error, so only that stream is
            // redirected.
            startInfo.RedirectStandardError = true;
            process.StartInfo = startInfo;
            process.Start();
            // Reading to the end before WaitForExit keeps the child from stalling on a full error
            // pipe.
            string output = process.StandardError.ReadToEnd();
            process.WaitForExit();
            process.Close();
            // Each pattern captures one field in group 1, and the index comments match the
            // pattern[n] uses below. The "." after "#0" matches any character, so both "#0.1" and
            // "#0:1" forms fit. For "Stream #0.0: Video: h264, yuv420p, 1280x720, 25 tbr",
            // patterns 2 to 5 give "h264", "yuv420p", "1280x720" and "25". For "Stream #0.1:
            // Audio: aac, 44100 Hz, 2 channels, s16, 128 kb/s", patterns 6 to 8 give "44100", "2"
            // and "128".
            string[] pattern = { "Stream #0.([0-9]): Video:",	//0
                                 "Stream #0.([0-9]): Audio:",	//1
				                 "Stream #0.[0-9]: Video: ([A-Za-z0-9]{1,})," , //2
                                 "Stream #0.[0-9]: Video: [A-Za-z0-9]{1,}, ([A-Za-z0-9]{1,})," , //3
                                 "Stream #0.[0-9]: Video: [A-Za-z0-9]{1,}, [A-Za-z0-9]{1,}, ([0-9]{1,}[xX][0-9]{1,}), " , //4
                                 "Stream #0.[0-9]: Video: [A-Za-z0-9]{1,}, [A-Za-z0-9]{1,}, [0-9]{1,}[xX][0-9]{1,}, ([0-9]{1,}) tbr" , //5
                                 "Stream #0.[0-9]: Audio: [A-Za-z0-9_]{1,}, ([0-9]{1,}) Hz" , //6
                                 "Stream #0.[0-9]: Audio: [A-Za-z0-9_]{1,}, [0-9]{1,} Hz, ([0-9]) channels," ,//7
                                 "Stream #0.[0-9]: Audio: [A-Za-z0-9_]{0,}, [0-9]{0,} Hz, [0-9] channels, [a-zA-Z0-9_]{0,}, ([0-9]{1,}) kb/s" //8
                              };
							  
            // Group 1 is the single-digit stream index, so stream numbers 10 and above do not
            // match here.
            MatchCollection matches = Regex.Matches(output, pattern[0]);
            numVideoStreams = matches.Count;
			FileMetaData.Video.Input.nameVideoStream = new string[numVideoStreams];
            int i = 0;
			foreach(Match m in matches)
            {
				// Stores the index digit as text, for example "0".
				FileMetaData.Video.Input.nameVideoStream[i] = m.Groups[1].ToString();
				i++;
			}
							  
			// Slot i receives the i-th matching line, not the stream with index i.
			matches = Regex.Matches(output, pattern[2]);
            FileMetaData.Video.Input.codec = new string[numVideoStreams];
            i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Video.Input.codec[i] = m.Groups[1].ToString();
				i++;
			}
            // The first video stream's codec becomes the output default, or null when no video
            // stream was found.
            FileMetaData.Video.Output.codec = numVideoStreams > 0 ? FileMetaData.Video.Input.codec[0] : null;

			matches = Regex.Matches(output, pattern[3]);
            // The pixel format is the second comma-separated field after "Video:".
            FileMetaData.Video.Input.pixelFormat = new string[numVideoStreams];
            i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Video.Input.pixelFormat[i] = m.Groups[1].ToString();
				i++;
			}

			matches = Regex.Matches(output, pattern[4]);
            // The resolution keeps its original form, such as "1280x720"; either case of x is
            // accepted.
            FileMetaData.Video.Input.resolution = new string[numVideoStreams];	
			i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Video.Input.resolution[i] = m.Groups[1].ToString();
				i++;
			}
            FileMetaData.Video.Output.resolution = numVideoStreams > 0 ? FileMetaData.Video.Input.resolution[0] : null;

			// Only a whole number directly before "tbr" matches, so a rate printed as "23.98 tbr"
			// leaves its slot empty.
			matches = Regex.Matches(output, pattern[5]);	
            FileMetaData.Video.Input.frameRate = new string[numVideoStreams];
			i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Video.Input.frameRate[i] = m.Groups[1].ToString();
				i++;
			}
            FileMetaData.Video.Output.frameRate = numVideoStreams > 0 ? FileMetaData.Video.Input.frameRate[0] : null;
                       
            // Audio streams are counted in the same way as video, using pattern 1.
            matches = Regex.Matches(output, pattern[1]);
            numAudioStreams = matches.Count;
			FileMetaData.Audio.Input.nameAudioStream = new string[numAudioStreams];
			i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Audio.Input.nameAudioStream[i] = m.Groups[1].ToString();
				i++;
			}

            // The sample rate is the number before " Hz", for example "44100".
            FileMetaData.Audio.Input.sampleRate = new string[numAudioStreams];
			i = 0;
			matches = Regex.Matches(output, pattern[6]);
			foreach(Match m in matches)
            {
                FileMetaData.Audio.Input.sampleRate[i] = m.Groups[1].ToString();
				i++;
			}
            FileMetaData.Audio.Output.sampleRate = numAudioStreams > 0 ? FileMetaData.Audio.Input.sampleRate[0] : null;

            FileMetaData.Audio.Input.numAudioChannels = new string[numAudioStreams];
			i = 0;
			// The channel count is a single digit followed by " channels,".
			matches = Regex.Matches(output, pattern[7]);
            foreach(Match m in matches)
            {
                FileMetaData.Audio.Input.numAudioChannels[i] = m.Groups[1].ToString();
                i++;
            }
			FileMetaData.Audio.Output.numAudioChannels = numAudioStreams > 0 ? FileMetaData.Audio.Input.numAudioChannels[0] : null;

			FileMetaData.Audio.Input.bitRate = new string[numAudioStreams];
			// The bitrate is the number before " kb/s" in the fifth comma-separated field.
			matches = Regex.Matches(output, pattern[8]);
			i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Audio.Input.bitRate[i] = m.Groups[1].ToString();
				i++;
			}
            // Like the other Output defaults, this is null when the file has no audio stream.
            FileMetaData.Audio.Output.bitRate = numAudioStreams > 0 ? FileMetaData.Audio.Input.bitRate[0] : null;
        }
        
        /// <summary>
        /// Input arrays hold one entry per detected stream, and Output holds one value each, partly
        /// seeded by GetData from the first stream.
        /// </summary>
        internal class Video
        {
            internal class Input
            {
                public static string[] nameVideoStream { set; get; }
                public static string[] codec { set; get; }
                public static string[] resolution { set; get; }
                public static string[] pixelFormat { set; get; }
                public static string[] frameRate { set; get; }
            }
            internal class Output
            {
                public static string nameVideoStream { set; get; }
                public static string codec { set; get; }
                public static string resolution { set; get; }
                public static string frameRate { set; get; }
            } 
        }
        /// <summary>
        /// Same layout as Video: per-stream Input arrays and single-valued Output fields.
        /// </summary>
        internal class Audio
        {
            internal class Input
            {
                public static string[] nameAudioStream { set; get; }
                public static string[] codec { set; get; }
                public static string[] sampleRate { set; get; }
                public static string[] numAudioChannels { set; get; }
                public static string[] bitRate { set; get; }
            }
            internal class Output
            {
                public static string nameAudioStream { set; get; }
                public static string codec { set; get; }
                public static string sampleRate { set; get; }
                public static string numAudioChannels { set; get; }
                public static string bitRate { set; get; }
            }
        }

    }
}
