using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace TordeTor
{
    class FileMetaData
    {
        public static string fileName { set; get; }
        public static int numVideoStreams { set; get; }
        public static int numAudioStreams { set; get; }
        public static float duration  { set; get; }
        public static int bitrate { set; get; }

        public static void GetData()
        {
            ProcessStartInfo Metadata;
            Process GetMetadata;

            Metadata = new ProcessStartInfo();
            GetMetadata = new Process();
            GetMetadata.EnableRaisingEvents = false;
            Metadata.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\ffmpeg.exe";
            Metadata.Arguments = "-i " + "\"" + fileName + "\"";
            Metadata.UseShellExecute = false;
            Metadata.CreateNoWindow = true;
            Metadata.RedirectStandardOutput = false;
            Metadata.RedirectStandardError = true;
            GetMetadata.StartInfo = Metadata;
            GetMetadata.Start();
            string Metadata_in_str = GetMetadata.StandardError.ReadToEnd();
            GetMetadata.WaitForExit();
            GetMetadata.Close();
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
							  
            MatchCollection matches = Regex.Matches(Metadata_in_str, pattern[0]);
            numVideoStreams = matches.Count;
			FileMetaData.Video.Input.nameVideoStream = new string[numVideoStreams];
            int i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Video.Input.nameVideoStream[i] = m.Groups[1].ToString();
				i++;
			}
							  
			matches = Regex.Matches(Metadata_in_str, pattern[2]);
            FileMetaData.Video.Input.codec = new string[numVideoStreams];
            i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Video.Input.codec[i] = m.Groups[1].ToString();
				i++;
			}
            FileMetaData.Video.Output.codec = numVideoStreams > 0 ? FileMetaData.Video.Input.codec[0] : null;

			matches = Regex.Matches(Metadata_in_str, pattern[3]);
            FileMetaData.Video.Input.pixelFormat = new string[numVideoStreams];
            i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Video.Input.pixelFormat[i] = m.Groups[1].ToString();
				i++;
			}

			matches = Regex.Matches(Metadata_in_str, pattern[4]);
            FileMetaData.Video.Input.resolution = new string[numVideoStreams];	
			i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Video.Input.resolution[i] = m.Groups[1].ToString();
				i++;
			}
            FileMetaData.Video.Output.resolution = numVideoStreams > 0 ? FileMetaData.Video.Input.resolution[0] : null;

			matches = Regex.Matches(Metadata_in_str, pattern[5]);	
            FileMetaData.Video.Input.frameRate = new string[numVideoStreams];
			i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Video.Input.frameRate[i] = m.Groups[1].ToString();
				i++;
			}
            FileMetaData.Video.Output.frameRate = numVideoStreams > 0 ? FileMetaData.Video.Input.frameRate[0] : null;
                       
            matches = Regex.Matches(Metadata_in_str, pattern[1]);
            numAudioStreams = matches.Count;
			FileMetaData.Audio.Input.nameAudioStream = new string[numAudioStreams];
			i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Audio.Input.nameAudioStream[i] = m.Groups[1].ToString();
				i++;
			}

            FileMetaData.Audio.Input.sampleRate = new string[numAudioStreams];
			i = 0;
			matches = Regex.Matches(Metadata_in_str, pattern[6]);
			foreach(Match m in matches)
            {
                FileMetaData.Audio.Input.sampleRate[i] = m.Groups[1].ToString();
				i++;
			}
            FileMetaData.Audio.Output.sampleRate = numAudioStreams > 0 ? FileMetaData.Audio.Input.sampleRate[0] : null;

            FileMetaData.Audio.Input.numAudioChannels = new string[numAudioStreams];
			i = 0;
			matches = Regex.Matches(Metadata_in_str, pattern[7]);
            foreach(Match m in matches)
            {
                FileMetaData.Audio.Input.numAudioChannels[i] = m.Groups[1].ToString();
                i++;
            }
			FileMetaData.Audio.Output.numAudioChannels = numAudioStreams > 0 ? FileMetaData.Audio.Input.numAudioChannels[0] : null;

			FileMetaData.Audio.Input.bitRate = new string[numAudioStreams];
			matches = Regex.Matches(Metadata_in_str, pattern[8]);
			i = 0;
			foreach(Match m in matches)
            {
				FileMetaData.Audio.Input.bitRate[i] = m.Groups[1].ToString();
				i++;
			}
            FileMetaData.Audio.Output.bitRate = numAudioStreams > 0 ? FileMetaData.Audio.Input.bitRate[0] : null;
        } // End Function GetData        
        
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
