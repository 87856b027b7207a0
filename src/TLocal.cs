/*
 * Holds application-wide state as static members and keeps it in step with an XML settings file
 * beside the executable. ReadSettings first takes the device ID. It then copies each keyed entry
 * under the general element into the shared S_General holder and private fields, and saveConfig
 * writes a subset of those values back into the same file. When the stored version differs from
 * the running assembly's version, ReadSettings replaces the file with an embedded default copy and
 * at once saves the current values into it. Helpers cover device clock correction, URL and JSON
 * escaping, lenient integer parsing, barcode checks against configured regular expressions, and a
 * supervisor check against a stored password.
 */
namespace TalnoVan
{
    using System;
    using System.Data;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;

    public class TLocal
    {
        // Methods
        [DllImport("coredll.dll")]
        private static extern bool SetLocalTime(ref SYSTEMTIME lpSystemTime);
        /// <summary>
        /// ReadSettings calls this first, so an ID obtained from the device takes precedence over
        /// the DeviceID entry in the file.
        /// </summary>
        private static void ReadDeviceID()
        {
            S_General.DeviceID = Device.GetID();
        }

        public static void ReadSettings()
        {
            ReadDeviceID();
            try
            {
                string file = P_ConfigFullPath;
                XmlDocument document = new XmlDocument();
                // A missing file ends the read with FileNotFoundException, which the catch below
                // passes on to the caller.
                if (!File.Exists(file))
                {
                    throw new FileNotFoundException();
                }
                document.Load(file);
                // The XPath takes the Settings root and then the first general element anywhere
                // beneath it; if there is none, node is null and the next line throws
                // NullReferenceException.
                XmlNode node = document.SelectSingleNode("Settings//general");
                XmlNodeList childNodes = node.ChildNodes;
                // Each element is matched by its key attribute and its inner text is copied into
                // the matching setting. Unknown keys are ignored, and the element check skips
                // comment and whitespace nodes. Boolean flags become true only for the exact text
                // "1".
                foreach (XmlNode child in childNodes)
                {
                    if (child.NodeType == XmlNodeType.Element)
                    {
                        XmlElement element = (XmlElement)child;
                        if (element.GetAttribute("key") == "AppName")
                        {
                            _appname = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "UserName")
                        {
                            _username = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "Verify")
                        {
                            _verify = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "ServiceAddress")
                        {
                            S_General.ServiceAddress = element.InnerText;
                        }
                        else if ((element.GetAttribute("key") == "DeviceID") && string.IsNullOrEmpty(S_General.DeviceID))
                        {
                            S_General.DeviceID = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "Language")
                        {
                            S_General.Language = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "LoginState")
                        {
                            S_General.LoginState = element.InnerText == "1";
                        }
                        else if (element.GetAttribute("key") == "Version")
                        {
                            S_General.Version = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "IsUsePosTip")
                        {
                            S_General.IsUsePosTip = element.InnerText == "1";
                        }
                        else if (element.GetAttribute("key") == "PosRegex")
                        {
                            S_General.PosRegex = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "PalletRegex")
                        {
                            S_General.PalletRegex = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "BoxRegex")
                        {
                            S_General.BoxRegex = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "IsManuMount")
                        {
                            S_General.IsManuMount = element.InnerText == "1";
                        }
                        else if (element.GetAttribute("key") == "OutMode")
                        {
                            // int.Parse throws FormatException on text such as "" or "a", and that
                            // ends the whole read through the rethrow below.
                            S_General.OutMode = int.Parse(element.InnerText);
                        }
                        else if (element.GetAttribute("key") == "OutCheck")
                        {
                            S_General.OutCheck = int.Parse(element.InnerText);
                        }
                        else if (element.GetAttribute("key") == "UpdateServerIP")
                        {
                            S_General.UpdateServerIp = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "UpdateWebName")
                        {
                            S_General.UpdateWebName = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "IsAutoCheckVersion")
                        {
                            // Unlike the other flags, this one is compared with a fixed
                            // non-numeric literal, so the text "1" here gives false.
                            S_General.IsAutoCheckVersion = element.InnerText == "是";
                        }
                        else if (element.GetAttribute("key") == "AutoCheckInterval")
                        {
                            S_General.AutoCheckInterval = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "SocketIP")
                        {
                            S_General.SocketIP = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "SocketPort")
                        {
                            S_General.SocketPort = element.InnerText;
                        }
                        else if (element.GetAttribute("key") == "FirstInFirstOut")
                        {
                            S_General.FirstInFirstOut = element.InnerText;
                        }
                    }
                }
                // This runs after the loop, so S_General.Version holds the file's value; if the
                // file has no Version key, the earlier in-memory value is compared instead. Any
                // difference at all, even in the revision part, triggers the rebuild.
                if (Assembly.GetExecutingAssembly().GetName().Version.ToString() != S_General.Version)
                {
                    S_General.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    // The old file is deleted and recreated from the embedded resource. Every
                    // value that saveConfig does not write, such as Language, PalletRegex or
                    // SocketIP, reverts to the resource's text in the file, while the in-memory
                    // values read above are kept.
                    File.Delete(file);
                    Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("TalnoVan.Resource.sys.xml");
                    BinaryReader reader = new BinaryReader(manifestResourceStream);
                    FileStream stream = File.Create(file);
                    // The whole resource is read in one call, with its length cast to int for both
                    // the read and the write.
                    stream.Write(reader.ReadBytes((int)manifestResourceStream.Length), 0, (int)manifestResourceStream.Length);
                    reader.Close();
                    manifestResourceStream.Close();
                    stream.Close();
                    // Writes the values read above back into the fresh file. Version is not among
                    // the keys saveConfig writes, so the file keeps the resource's Version text.
                    saveConfig();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        // Properties
        public static string AppName
        {
            get
            {
                return _appname;
            }
            set
            {
                _appname = value;
            }
        }

        public static string RealName
        {
            get
            {
                return _realname;
            }
            set
            {
                _realname = value;
            }
        }

        public static string UserName
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }

        public static string SuperPass
        {
            get
            {
                return _superpass;
            }
            set
            {
                _superpass = value;
            }
        }

        public static DateTime LoginTime
        {
            get
            {
                return _logintime;
            }
            set
            {
                _logintime = value;
            }
        }

        /// <summary>
        /// Write-only: parses the text as a date and time and, if it differs from the device clock
        /// by more than five seconds either way, sets the device's local time to it. Example: a
        /// device at 10:00:00 and a value of 10:00:07 give a 7-second gap, so the clock is set; a
        /// 4-second gap changes nothing. Parse and conversion failures are swallowed and leave the
        /// clock as it was.
        /// </summary>
        public static string SysTime
        {
            set
            {
                try
                {
                    DateTime time = DateTime.Parse(value);
                    TimeSpan local = new TimeSpan(DateTime.Now.Ticks);
                    TimeSpan server = new TimeSpan(time.Ticks);
                    // Duration makes the gap absolute, so a clock running ahead is treated the
                    // same as one running behind.
                    TimeSpan gap = local.Subtract(server).Duration();
                    if (gap.TotalSeconds > 5.0)
                    {
                        // Only year through second are assigned here; milliseconds and day of week
                        // are left as constructed.
                        SYSTEMTIME lpSystemTime = new SYSTEMTIME();
                        lpSystemTime.wYear = Convert.ToUInt16(time.Year);
                        lpSystemTime.wMonth = Convert.ToUInt16(time.Month);
                        lpSystemTime.wDay = Convert.ToUInt16(time.Day);
                        lpSystemTime.wHour = Convert.ToUInt16(time.Hour);
                        lpSystemTime.wMinute = Convert.ToUInt16(time.Minute);
                        lpSystemTime.wSecond = Convert.ToUInt16(time.Second);
                        SetLocalTime(ref lpSystemTime);
                    }
                }
                catch
                {
                }
            }
        }

        public static string P_ApplicationPath
        {
            get
            {
                // Location is the assembly's local path. GetDirectoryName strips the file name.
                string location = Assembly.GetExecutingAssembly().Location;
                  
                return Path.GetDirectoryName(location);
            }
        }

        /// <summary>
        /// Appends the short name to the assembly's directory; an assembly at \Program
        /// Files\App\App.exe gives \Program Files\App\sys.xml. ReadSettings and saveConfig both use
        /// this path.
        /// </summary>
        public static string P_ConfigFullPath
        {
            get
            {
                string location = Assembly.GetExecutingAssembly().Location;

                return Path.GetDirectoryName(location) + m_configShortPath;
            }
        }

        public static string Verify
        {
            get
            {
                return _verify;
            }
            set
            {
                _verify = value;
            }
        }

        /// <summary>
        /// Only updates general elements that already exist with a matching key and never adds
        /// missing ones, so the file must already contain them. If the file is absent,
        /// FileNotFoundException is thrown and passed to the caller.
        /// </summary>
        public static void saveConfig()
        {
            try
            {
                string file = P_ConfigFullPath;
                XmlDocument document = new XmlDocument();
                if (!File.Exists(file))
                {
                    throw new FileNotFoundException();
                }
                document.Load(file);
                XmlNode node = document.SelectSingleNode("Settings//general");
                XmlNodeList childNodes = node.ChildNodes;
                foreach (XmlNode child in childNodes)
                {
                    if (child.NodeType == XmlNodeType.Element)
                    {
                        XmlElement element = (XmlElement)child;
                        if (element.GetAttribute("key") == "ServiceAddress")
                        {
                            element.InnerText = S_General.ServiceAddress;
                        }
                        else if (element.GetAttribute("key") == "UserName")
                        {
                            element.InnerText = _username;
                        }
                        else if (element.GetAttribute("key") == "Verify")
                        {
                            // The Verify value stays on disk only while LoginState is true;
                            // otherwise the file entry is blanked, though _verify in memory is
                            // unchanged.
                            element.InnerText = S_General.LoginState ? _verify : string.Empty;
                        }
                        else if (element.GetAttribute("key") == "AppName")
                        {
                            element.InnerText = _appname;
                        }
                        else if (element.GetAttribute("key") == "PosRegex")
                        {
                            element.InnerText = S_General.PosRegex;
                        }
                        else if (element.GetAttribute("key") == "BoxRegex")
                        {
                            element.InnerText = S_General.BoxRegex;
                        }
                        else if (element.GetAttribute("key") == "DeviceID")
                        {
                            element.InnerText = S_General.DeviceID;
                        }
                        else if (element.GetAttribute("key") == "IsManuMount")
                        {
                            // Flags are stored as "1" or "0", the same text ReadSettings tests
                            // for.
                            element.InnerText = S_General.IsManuMount ? "1" : "0";
                        }
                        else if (element.GetAttribute("key") == "IsUsePosTip")
                        {
                            element.InnerText = S_General.IsUsePosTip ? "1" : "0";
                        }
                        else if (element.GetAttribute("key") == "OutMode")
                        {
                            element.InnerText = S_General.OutMode.ToString();
                        }
                        else if (element.GetAttribute("key") == "OutCheck")
                        {
                            element.InnerText = S_General.OutCheck.ToString();
                        }
                        else if (element.GetAttribute("key") == "LoginState")
                        {
                            element.InnerText = S_General.LoginState ? "1" : "0";
                        }
                    }
                }
                // Saving overwrites the file in place, and elements this method did not touch keep
                // their text.
                document.Save(file);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Each UTF-8 byte is encoded separately. ASCII letters and digits pass through, and
        /// everything else becomes '%' plus two lowercase hex digits. For example, a space becomes
        /// "%20" and the byte 0x0A becomes "%0a".
        /// </summary>
        public static string UrlEncode(string str)
        {
            StringBuilder builder = new StringBuilder();
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            Regex regex = new Regex("^[A-Za-z0-9]+$");
            for (int i = 0; i < bytes.Length; i++)
            {
                // Each byte becomes a char by its numeric value, so bytes of 0x80 and above never
                // match the ASCII pattern and are always escaped; "é" (UTF-8 C3 A9) becomes
                // "%c3%a9". A null str makes GetBytes throw ArgumentNullException.
                string input = Convert.ToChar(bytes[i]).ToString();
                builder.Append(regex.IsMatch(input) ? input : '%' + bytes[i].ToString("x2"));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Escapes quote, slash, backslash and the listed control characters, then wraps the result
        /// in double quotes; all other characters are appended as they are. Example: a"b/c becomes
        /// a\"b\/c inside the added quotes. A null s throws NullReferenceException at ToCharArray.
        /// </summary>
        public static string JsonString(string s)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char ch in s.ToCharArray())
            {
                switch (ch)
                {
                    case '"':
                        builder.Append("\\\"");
                        continue;

                    case '/':
                        builder.Append("\\/");
                        continue;

                    case '\\':
                        builder.Append(@"\\");
                        continue;

                    case '\b':
                        builder.Append("\\b");
                        continue;

                    case '\f':
                        builder.Append("\\f");
                        continue;

                    case '\n':
                        builder.Append(@"\n");
                        continue;

                    case '\r':
                        builder.Append(@"\r");
                        continue;

                    case '\t':
                        builder.Append(@"\t");
                        continue;

                    case '\v':
                        builder.Append("\\u000b");
                        continue;

                    case '\0':
                        builder.Append("\\u0000");
                        continue;
                }
                // Reached only when no case matched, because every case ends with continue.
                builder.Append(ch);
            }
            return ("\"" + builder.ToString() + "\"");
        }

        /// <summary>
        /// Returns 0 instead of throwing for null, empty, non-numeric or out-of-range text; "42"
        /// gives 42, while "4x" and "3000000000" give 0.
        /// </summary>
        public static int IntVal(string str)
        {
            try
            {
                return string.IsNullOrEmpty(str) ? 0 : Convert.ToInt32(str);
            }
            catch
            {
                return 0;
            }
        }

        public static int IntVal(object obj)
        {
            try
            {
                // A non-string argument, such as a boxed int 5, fails the cast and gives 0 through
                // the catch; null casts to a null string and also gives 0.
                return IntVal((string)obj);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// True only when a PosRegex is configured and it matches somewhere in barText; with an
        /// empty or null pattern, no code counts. A pattern matches anywhere in the text unless it
        /// carries its own ^ and $ anchors. A null barText throws ArgumentNullException. IsPallet
        /// and IsBox below follow the same rule with their own patterns.
        /// </summary>
        public static bool IsPos(string barText)
        {
            return (!string.IsNullOrEmpty(S_General.PosRegex) && Regex.IsMatch(barText, S_General.PosRegex));
        }

        public static bool IsPallet(string barText)
        {
            return (!string.IsNullOrEmpty(S_General.PalletRegex) && Regex.IsMatch(barText, S_General.PalletRegex));
        }

        public static bool IsBox(string barText)
        {
            return (!string.IsNullOrEmpty(S_General.BoxRegex) && Regex.IsMatch(barText, S_General.BoxRegex));
        }

        public static string InputBar
        {
            get
            {
                return _inputbar;
            }
            set
            {
                _inputbar = value;
            }
        }

        /// <summary>
        /// Changed only through IfSuper; it stays false until a matching password is supplied.
        /// </summary>
        public static bool IsSuper
        {
            get
            {
                return _issuper;
            }
        }

        /// <summary>
        /// Write-only: compares the text with _superpass and stores the result in _issuper. An
        /// empty value never sets the flag, so while _superpass is still at its empty default no
        /// input can. A null value throws NullReferenceException at Equals.
        /// </summary>
        public static string IfSuper
        {
            set
            {
                _issuper = !value.Equals(string.Empty) && value.Equals(_superpass);
            }
        }

        // Fields
        private static string _superpass = string.Empty;
        /// <summary>
        /// Shared settings holder that ReadSettings fills and that saveConfig and the barcode
        /// checks read.
        /// </summary>
        public static stu_GeneralSettings S_General;
        /// <summary>
        /// The leading backslash is needed because this is appended straight to a directory name
        /// that has no trailing separator.
        /// </summary>
        private const string m_configShortPath = @"\sys.xml";
        private static string _appname;
        private static string _username;
        private static string _realname;
        private static string _verify;
        private static string _inputbar = string.Empty;
        private static DateTime _logintime;
        private static bool _issuper = false;
    }


}
