/*
 * Keeps per-movie player settings in an XML file in the user's application data folder and
 * forwards each setting to a ColorCodePlayerControl. Each per-movie setter writes to the control
 * and then calls Save. When AutoSave is on and the control has a movie id, Save snapshots all
 * stored values into a SettingItem, replaces that id's entry in the SettingsList and rewrites the
 * file. Load pushes a movie's stored values back through the same setters. ManageControl must be
 * assigned before any other member is used, since Save, Load and the per-movie properties
 * dereference it. ColorCode3DFilter declares the entry points of a native filter DLL.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TordeTor
{
    /// <summary>
    /// AutoSave and Border live in the application's Properties.Settings and apply to every movie.
    /// The other values are read from and written to the player control itself, so the control
    /// holds the current state and this class only persists it per movie.
    /// </summary>
    public class SettingsMgr
    {
        /// <summary>
        /// In-memory copy of every movie's saved entry; filled once by the constructor and written
        /// to disk as a whole by Save.
        /// </summary>
        private SettingsList m_sl;
        private String appData;

        /// <summary>
        /// Enum members are stored in the XML file by name, so renaming a member makes an existing
        /// file fail to deserialize, and the constructor then starts with an empty list.
        /// </summary>
        public enum InputFormat { SideBySide, OverUnder, Interlace };
        public enum OutputFormat { Source, MonoScopic, ColorCode3D, Auto3D, CheckerBoard3D };

        private ColorCodePlayerControl m_control;
        public ColorCodePlayerControl ManageControl
        {
            get
            {
                return m_control;
            }
            set
            {
               
                m_control = value;
                // A newly attached control gets the stored global Border setting at once: 10 when
                // Border is on, 0 when off. The null check lets the control be detached without
                // error.
                if (m_control != null)
                {
                   m_control.Border = Border ? 10 : 0;
                }
            }
        }

        /// <summary>
        /// Starts with an empty list and replaces it with the file's contents if they deserialize.
        /// A missing, unreadable or malformed file is swallowed by the catch, so the manager starts
        /// with no saved movies and the next Save overwrites the file.
        /// </summary>
        public SettingsMgr()
        {
            appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            m_sl = new SettingsList();
            try
            {
                using (TextReader textReader = new StreamReader(appData + "\\MovieSettings.xml"))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(SettingsList));
                    m_sl = (SettingsList)deserializer.Deserialize(textReader);
                }
            }

            catch (Exception)
            { }
        }

        /// <summary>
        /// The item is built from the current getter values, so it captures the control's full
        /// state at this moment, not only the value just set.
        /// </summary>
        private void Save()
        {
            // Nothing is written while AutoSave is off or the control reports no movie id.
            if (AutoSave)
            {
                
                String _id = ManageControl.MovieId;
                if (_id != null)
                {
                    SettingsList.SettingItem item = new SettingsList.SettingItem();
                    item.m_id = _id;
                    item.m_dynamicWindow = DynamicWindow;
                    item.m_gamma = Gamma;
                    item.m_InputFormat = Input;
                    item.m_leftFirst = LeftImageFirst;
                    item.m_mute = Mute;
                    item.m_outputFormat = Output;
                    item.m_customEncodingTrackBarValue = CustomEncodingTrackBarValue;
                    item.m_stereoWindow = StereoWindow;
                    item.m_volume = Volume;
                    
                    m_sl.SetItem(item);
                    // The whole list is serialized each time; StreamWriter truncates an existing
                    // file, so the file always holds exactly the current list.
                    XmlSerializer serializer = new XmlSerializer(typeof(SettingsList));
                    TextWriter textWriter = new StreamWriter(appData + "\\MovieSettings.xml");

                    serializer.Serialize(textWriter, m_sl);
                    textWriter.Close();
                }
            }
        }

        /// <summary>
        /// Applies the saved values for the current movie id, and only when AutoSave is on. Each
        /// assignment goes through a setter that calls Save, so the file is rewritten once per
        /// field. The values keep coming from item, which the list no longer holds once the first
        /// Save swaps in a new entry.
        /// </summary>
        public void Load()
        {
            if (AutoSave)
            {
                String _id = ManageControl.MovieId;
                if (_id != null)
                {
                    try
                    {
                        // GetItem throws when the movie has no entry yet; the empty catch turns
                        // that into a no-op, so a new movie keeps the control's current values.
                        SettingsList.SettingItem item = m_sl.GetItem(_id);
                        DynamicWindow = item.m_dynamicWindow;
                        Gamma = item.m_gamma;
                        Input = item.m_InputFormat;
                        LeftImageFirst = item.m_leftFirst;
                        Mute = item.m_mute;
                        Output = item.m_outputFormat;
                        CustomEncodingTrackBarValue = item.m_customEncodingTrackBarValue;
                        StereoWindow = item.m_stereoWindow;
                        Volume = item.m_volume;

                    }
                    catch (Exception)
                    { }

                }
            }
        }

        /// <summary>
        /// Each per-movie property follows this pattern: the getter reads the control, and the
        /// setter writes it and then calls Save, so assigning one value persists the movie's whole
        /// entry when AutoSave is on.
        /// </summary>
        public float Gamma
        {
            get
            {
                return ManageControl.Gamma;
            }
            set
            {
                ManageControl.Gamma = value;
                Save();
            }
        }
        public float Volume
        {
            get
            {
               return ManageControl.Volume;
            }
            set
            {
                ManageControl.Volume = value;
                Save();
            }
        }
        public bool Mute
        {
            get
            {
                
                return ManageControl.Mute;
            }
            set
            {
                ManageControl.Mute = value;
                Save();
            }
        }

        /// <summary>
        /// Setting the size calls Save, but SettingItem has no size field, so the size itself is
        /// never persisted or restored by Load.
        /// </summary>
        public Size VideoSize
        {
            get
            {

                return ManageControl.Size;
            }
            set
            {
                ManageControl.Size = value;
                Save();
            }
        }

        public int StereoWindow
        {
            get
            {

                return ManageControl.StereoWindow;
            }
            set
            {
                ManageControl.StereoWindow = value;
                Save();
            }
        }

        public UInt32 DynamicWindow
        {
            get
            {
                return ManageControl.DynamicWindow;

            }
            set
            {
                ManageControl.DynamicWindow = value;
                Save();
            }
        }

        /// <summary>
        /// Global rather than per movie: kept in the application settings and saved immediately.
        /// Save and Load both do nothing while it is false.
        /// </summary>
        public bool AutoSave
        {
            get
            {
                return Properties.Settings.Default.AutoSave;
            }
            set
            {
                Properties.Settings.Default.AutoSave = value;
                Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// Global setting saved to the application settings. True becomes a border of 10 and false
        /// a border of 0 on the control, the same mapping ManageControl's setter applies, but here
        /// the control is not checked for null.
        /// </summary>
        public bool Border
        {
            get
            {
                return Properties.Settings.Default.Border;
            }
            set
            {
                Properties.Settings.Default.Border = value;
                Properties.Settings.Default.Save();
                ManageControl.Border = value ? 10 : 0;
            }
        }

        public bool LeftImageFirst
        {
            get
            {
               return ManageControl.LeftLineFirst;
            }
            set
            {
                ManageControl.LeftLineFirst = value;
                Save();
            }
        }

        /// <summary>
        /// The two InputFormat enums are separate types, so each value is translated case by case
        /// in both directions.
        /// </summary>
        public InputFormat Input
        {
            get
            {
                switch (ManageControl.SourceFormat)
                {
                    case ColorCodePlayerControl.InputFormat.Interlaced:
                        return InputFormat.Interlace;
                    case ColorCodePlayerControl.InputFormat.OverUnder:
                        return InputFormat.OverUnder;
                    case ColorCodePlayerControl.InputFormat.SideBySide:
                        return InputFormat.SideBySide;
                    // Any control value outside the three mapped ones reads back as Interlace.
                    default:
                        return InputFormat.Interlace;
                }
            }
            set
            {
                switch (value)
                {
                    case InputFormat.Interlace:
                        ManageControl.SourceFormat = ColorCodePlayerControl.InputFormat.Interlaced;
                        break;
                    case InputFormat.OverUnder:
                        ManageControl.SourceFormat = ColorCodePlayerControl.InputFormat.OverUnder;
                        break;
                    case InputFormat.SideBySide:
                        ManageControl.SourceFormat = ColorCodePlayerControl.InputFormat.SideBySide;
                        break;
                    // A value outside the three members leaves the control unchanged, yet Save
                    // still runs and stores whatever the control already holds.
                    default:
                        break;
                }
                Save();
            }
        }
        /// <summary>
        /// Translated case by case between the two enums; MonoScopic here corresponds to Monoscopic
        /// on the control.
        /// </summary>
        public OutputFormat Output
        {
            get
            {
                switch (ManageControl.DestinationFormat)
                {
                    case ColorCodePlayerControl.OutputFormat.Source:
                        return OutputFormat.Source;
                    case ColorCodePlayerControl.OutputFormat.Monoscopic:
                        return OutputFormat.MonoScopic;
                    case ColorCodePlayerControl.OutputFormat.ColorCode3D:
                        return OutputFormat.ColorCode3D;
                    case ColorCodePlayerControl.OutputFormat.Auto3D :
                        return OutputFormat.Auto3D;
                    case ColorCodePlayerControl.OutputFormat.CheckerBoard3D:
                        return OutputFormat.CheckerBoard3D;
                    // An unmatched control value reads back as ColorCode3D.
                    default:
                        return OutputFormat.ColorCode3D;
                }
            }
            set
            {
                // There is no default branch: a value outside the five members changes nothing on
                // the control before Save runs.
                switch (value)
                {
                    case OutputFormat.Source:
                        ManageControl.DestinationFormat = ColorCodePlayerControl.OutputFormat.Source;
                        break;
                    case OutputFormat.MonoScopic:
                        ManageControl.DestinationFormat = ColorCodePlayerControl.OutputFormat.Monoscopic;
                        break;
                    case OutputFormat.ColorCode3D:
                        ManageControl.DestinationFormat = ColorCodePlayerControl.OutputFormat.ColorCode3D;
                        break;
                    case OutputFormat.Auto3D:
                        ManageControl.DestinationFormat = ColorCodePlayerControl.OutputFormat.Auto3D;
                        break;
                    case OutputFormat.CheckerBoard3D:
                        ManageControl.DestinationFormat = ColorCodePlayerControl.OutputFormat.CheckerBoard3D;
                        break;
                }
                Save();
            }
        }

        public float CustomEncodingTrackBarValue
        {
            get
            {
                return ManageControl.CustomEncodingTrackBarValue;
            }
            set
            {
                ManageControl.CustomEncodingTrackBarValue = value;
                Save();
            }
        }

        /// <summary>
        /// Restores per-movie defaults: no stereo or dynamic window, gamma 1.0, half volume,
        /// interlaced input, ColorCode3D output, no custom encoding offset and left image first.
        /// Mute, VideoSize, AutoSave and Border are left as they are. Each of the eight assignments
        /// calls Save, so with AutoSave on the file is rewritten eight times and ends holding the
        /// reset entry.
        /// </summary>
        internal void Reset()
        {
            StereoWindow = 0;
            DynamicWindow = 0;
            Gamma = 1.0f;
            Volume = 0.5f;
            Input = InputFormat.Interlace;
            Output = OutputFormat.ColorCode3D;
            CustomEncodingTrackBarValue = 0.0f;
            LeftImageFirst = true;
        }


        /// <summary>
        /// Root of MovieSettings.xml; XmlSerializer needs the public parameterless constructor to
        /// rebuild it.
        /// </summary>
        [XmlRoot("SettingsList")]
        public class SettingsList
        {

            /// <summary>
            /// Being private, this field is not serialized itself; the Items property exposes its
            /// contents to XmlSerializer.
            /// </summary>
            List<SettingItem> m_items;

            public SettingsList()
            {
                m_items = new List<SettingItem>();
            }

            /// <summary>
            /// Each entry is written as an item element directly under the root, with no wrapping
            /// array element. The getter hands out a copy, so changing the returned array leaves
            /// the list as it is.
            /// </summary>
            [XmlElement("item")]
            public SettingItem[] Items
            {
                get
                {
                    SettingItem[] items = new SettingItem[m_items.Count];
                    m_items.CopyTo(items);
                    return items;
                }
                set
                {
                    // A null assignment keeps the existing entries; otherwise the list is replaced
                    // in the array's order, duplicates included.
                    if (value == null) return;
                    m_items.Clear();
                    foreach (SettingItem item in value)
                        m_items.Add(item);
                }
            }

            /// <summary>
            /// One movie's saved values, each stored as an attribute of its item element; the id
            /// attribute is the lookup key.
            /// </summary>
            public class SettingItem
            {

                [XmlAttribute("id")]
                public String m_id;
                [XmlAttribute("input")]
                public InputFormat m_InputFormat;
                [XmlAttribute("output")]
                public OutputFormat m_outputFormat;
                [XmlAttribute("gamma")]
                public float m_gamma;
                [XmlAttribute("volume")]
                public float m_volume;
                [XmlAttribute("mute")]
                public bool m_mute;
                [XmlAttribute("stereoWindow")]
                public int m_stereoWindow;
                [XmlAttribute("dynamicWindow")]
                public UInt32 m_dynamicWindow;
                [XmlAttribute("leftImageFirst")]
                public Boolean m_leftFirst;
                [XmlAttribute("customEncodingTrackBarValue")]
                public float m_customEncodingTrackBarValue;
            }

            /// <summary>
            /// Linear search that returns the first entry whose id matches by ordinal string
            /// comparison. It returns the stored object itself, not a copy.
            /// </summary>
            public SettingItem GetItem(String id)
            {
                foreach (SettingItem item in m_items)
                {
                    if (item.m_id == id)
                    {
                        return item;
                    }
                }
                // A missing id is signalled by exception rather than null; Load relies on catching
                // it.
                throw new IndexOutOfRangeException();
            }
            /// <summary>
            /// Replaces the entry with the same id, or adds one. The break must follow Remove,
            /// because continuing the foreach after changing the list would throw
            /// InvalidOperationException. The new entry always goes to the end, so a re-saved movie
            /// moves to the back of the file. If the file held duplicate ids, only the first match
            /// is removed.
            /// </summary>
            public void SetItem(SettingItem item)
            {
                foreach (SettingItem _item in m_items)
                {
                    if (_item.m_id == item.m_id)
                    {
                        m_items.Remove(_item);
                        break;
                    }
                }
                m_items.Add(item);
            }

        }

    }

    /// <summary>
    /// P/Invoke declarations for the native ColorCode3DFilter.dll, which is loaded on the first
    /// call. Every entry point returns an int whose meaning the native side defines, except
    /// Auto3DBorder, which returns nothing.
    /// </summary>
    class ColorCode3DFilter
    {
        [DllImport("ColorCode3DFilter.dll", EntryPoint = "GetTransformFilter")]
        public static extern int GetTransformFilter();

        /// <summary>
        /// red is marshalled as a pointer to 256 bytes and greenblue as one contiguous row-major
        /// block, the same shapes as the CC3D_LUT arrays. A 256 by 256 table passes 65,536 UInt16
        /// values, with greenblue[i, j] at offset i * 256 + j, so [1, 2] sits at 258.
        /// </summary>
        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SetPreLut")]
        public static extern int SetPreLut([MarshalAs(UnmanagedType.LPArray, SizeConst = 256)] byte[] red, [MarshalAs(UnmanagedType.LPArray)] ushort[,] greenblue);

        /// <summary>
        /// Same marshalling and array shapes as SetPreLut.
        /// </summary>
        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SetPostLut")]
        public static extern int SetPostLut([MarshalAs(UnmanagedType.LPArray, SizeConst = 256)] byte[] red, [MarshalAs(UnmanagedType.LPArray)] ushort[,] greenblue);

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SourceInterlace")]
        public static extern int SourceInterlace();

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SourceSideBySide")]
        public static extern int SourceSideBySide();

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SourceOverUnder")]
        public static extern int SourceOverUnder();

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SourceOverUnderFullSize")]
        public static extern int SourceOverUnderFullSize();

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "DestinationSource")]
        public static extern int DestinationSource();

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "DestinationMonoscopic")]
        public static extern int DestinationMonoscopic();

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "DestinationColorCode3D")]
        public static extern int DestinationColorCode3D();

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "DestinationAuto3D")]
        public static extern int DestinationAuto3D();

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "DestinationCheckerBoard3D")]
        public static extern int DestinationCheckerBoard3D();

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SourceLeftFirst")]
        public static extern int SourceLeftFirst();

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SourceRightFirst")]
        public static extern int SourceRightFirst();

        /// <summary>
        /// Takes the same int type that SettingItem stores for the stereo window; SetDynamicWindow
        /// below likewise takes UInt32 to match its stored field.
        /// </summary>
        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SetStereoWindow")]
        public static extern int SetStereoWindow(int value);

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SetDynamicWindow")]
        public static extern int SetDynamicWindow(UInt32 value);

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "SetGamma")]
        public static extern int SetGamma(float value);

        [DllImport("ColorCode3DFilter.dll", EntryPoint = "Auto3DBorder")]
        public static extern void Auto3DBorder(int border);
    }

}
