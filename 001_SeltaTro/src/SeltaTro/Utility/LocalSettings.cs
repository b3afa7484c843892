/*
 * Stores application settings in an XML file whose <configuration> root holds one nested element
 * per section path, with each setting kept as an <add key value> child. The document is loaded on
 * the first read or write and kept in static fields shared by every caller, and each change saves
 * the whole document to FileName. WriteString and ReadString do the core work; the typed helpers
 * convert values to and from strings. A static Mutex serializes access by threads of this process.
 * ReadSettings and ApplySettings export and import the whole document as text, and the backup and
 * restore actions copy it to and from a removable-drive path.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics; //for trace
using System.Threading;
using SeltaTro.Forms;

namespace SeltaTro.Utility
{
    public class LocalSettings
    {
        /// <summary>
        /// Both fields stay null until InitializeXmlDoc runs. Wherever xmlDoc is replaced, rootNode
        /// is selected again so it points at the new document's &lt;configuration&gt; element.
        /// </summary>
        private static XmlDocument xmlDoc;
        private static XmlNode rootNode;

        /// <summary>
        /// The mutex is unnamed, so it only coordinates threads within this process. Its owning
        /// thread may acquire it again, which ReadString relies on when it calls WriteString.
        /// </summary>
        private static Mutex mutex = new Mutex();

        /// <summary>
        /// Called at the start of ReadString, WriteString and ApplySettings, so the file is read
        /// once, on first use.
        /// </summary>
        private static void InitializeXmlDoc()
        {
            if (xmlDoc == null)
            {
                xmlDoc = new XmlDocument();
                LoadFromConfig();
            }
        }

        /// <summary>
        /// Changing FileName after the first load does not reload the document; it only changes
        /// where later saves go.
        /// </summary>
        private static string _FileName = string.Format(@"{0}\B-TEK\Common Library\LocalSettings.config", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        public static string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        private static string BackupFileName = @"\Hard disk\LocalSettings.config";
        /// <summary>
        /// Runs an admin page action chosen by its caption. Any caption other than Backup or
        /// Restore shows an error message.
        /// </summary>
        private static void diade_ExecuteAction(AdminPageItem item)
        {
            switch (item.Caption)
            {
                case "Backup":
                    BackupSettings();
                    break;

                case "Restore":
                    RestoreSettings();
                    break;

                default:
                    MessageDialog.ShowMessage("Admin Error", "Unrecognized action");
                    break;
            }
        }

        private static void WaitForHarddisk()
        {
            // Prompts repeatedly until the drive path exists. Choosing CANCEL throws, and the
            // backup and restore callers catch the exception and display it.
            while (!Directory.Exists(@"\Hard disk"))
            {
                string text = @"Please plug-in a USB Flash Drive then click 'OK'. If the Flash Drive is not detected after several tries then please make sure it is formatted as FAT or FAT32 and try again.";
                var item = MessageDialog.ShowMessage("USB Drive", text, "OK", "CANCEL");
                if (item.Caption == "CANCEL")
                    throw new Exception("Operation canceled by user.");
            }
        }

        private static void BackupSettings()
        {
            try
            {
                WaitForHarddisk();

                // The mutex is taken only after the drive wait, so other threads are not blocked
                // while the prompt is open.
                mutex.WaitOne();
                try
                {
                    if (File.Exists(BackupFileName))
                    {
                        File.Delete(BackupFileName);
                    }

                    using (XmlWriter writer = XmlWriter.Create(BackupFileName))
                    {
                        xmlDoc.Save(writer);
                    }
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception exc)
            {
                MessageDialog.ShowException(exc);
            }

        }

        private static void RestoreSettings()
        {
            try
            {
                // Only an explicit NO stops the restore; any other caption continues.
                var item = MessageDialog.ShowMessage("Restore Settings", "Restore application settings now?", "YES", "NO");
                if (item.Caption == "NO")
                    return;

                WaitForHarddisk();

                if (File.Exists(BackupFileName))
                {
                    mutex.WaitOne();
                    try
                    {
                        // A new document replaces the one in memory and is saved to FileName. The
                        // backup therefore becomes the live configuration for all later reads.
                        xmlDoc = new XmlDocument();
                        using (XmlReader reader = XmlReader.Create(BackupFileName))
                        {
                            xmlDoc.Load(reader);             // removes all children nodes
                        }

                        rootNode = xmlDoc.SelectSingleNode("configuration");

                        SaveConfig();
                    }
                    finally
                    {
                        mutex.ReleaseMutex();
                    }
                }
                else
                {
                    MessageDialog.ShowMessage("Restore Settings", "Backup file not found.");
                }
            }
            catch (Exception exc)
            {
                MessageDialog.ShowException(exc);
            }

        }

        protected static void LoadFromConfig()
        {
            // The containing folder is created first, so both the load and the first save have
            // somewhere to go.
            string dir = Path.GetDirectoryName(FileName);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // An existing file is loaded as it is. Otherwise an empty document with an XML
            // declaration and an empty <configuration> root is built and saved at once, so the
            // file exists after first use.
            if (File.Exists(FileName))
            {
                using (XmlReader reader = XmlReader.Create(FileName))
                {
                    xmlDoc.Load(reader);             // removes all children nodes
                }
                rootNode = xmlDoc.SelectSingleNode("configuration");
            }
            else
            {
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                rootNode = xmlDoc.CreateElement("configuration");
                xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
                xmlDoc.AppendChild(rootNode);

                SaveConfig();
            }
        }

        public static void SaveConfig()
        {
            // Does nothing before the document has been loaded. Otherwise it overwrites FileName
            // with the entire document.
            if (xmlDoc != null)
            {
                using (XmlWriter writer = XmlWriter.Create(FileName))
                {
                    xmlDoc.Save(writer);
                }
            }
        }

        public static XmlNode CreateNode(XmlNode parentNode, string nodeName)
        {
            XmlNode node = xmlDoc.CreateElement(nodeName);
            parentNode.AppendChild(node);
            return node;
        }

        /// <summary>
        /// Walks a slash-separated section path one segment at a time, creating each missing
        /// element, and returns the node at the end of the path. For example, Display/Colors under
        /// &lt;configuration&gt; produces &lt;Display&gt;&lt;Colors/&gt;&lt;/Display&gt;. A null
        /// parent or an empty path shows a message box and returns null.
        /// </summary>
        public static XmlNode SelectNode(XmlNode parentNode, string path)
        {
            if (parentNode != null)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    XmlNode result = null;
                    int IndexOf = path.IndexOf('/');
                    // A position above zero means there is a non-empty first segment to descend
                    // into. A path without a slash is treated as a single element name.
                    if (IndexOf > 0)
                    {
                        string firstName = path.Substring(0, IndexOf);
                        string restOfPath = path.Remove(0, IndexOf + 1);
                        XmlNode child = parentNode.SelectSingleNode(firstName);
                        if (child == null)
                        {
                            child = CreateNode(parentNode, firstName);
                        }
                        result = SelectNode(child, restOfPath);
                    }
                    else
                    {
                        result = parentNode.SelectSingleNode(path);
                        if (result == null)
                        {
                            result = CreateNode(parentNode, path);
                        }
                    }
                    return result;
                }
                else
                    MessageBox.Show("Node path can not be empty");
            }
            else
                MessageBox.Show("Parent node can not be null");

            return null;
        }

        public static void AddKey(XmlNode parentNode, string strKey, string strValue)
        {
            try
            {
                // Adding a key that already exists throws. WriteString avoids this by checking
                // KeyExists first and calling UpdateKey instead.
                if (KeyExists(parentNode, strKey))
                {
                    throw new ArgumentException("Key name: <" + strKey + "> already exists in the configuration.");
                }

                // Each setting is an <add> element with key and value attributes, which is the
                // shape KeyExists and ReadString search for.
                XmlNode nodAdd = xmlDoc.CreateNode(XmlNodeType.Element, "add", string.Empty);
                XmlAttribute addKey = xmlDoc.CreateAttribute("key");
                XmlAttribute addValue = xmlDoc.CreateAttribute("value");

                nodAdd.Attributes.Append(addKey);
                nodAdd.Attributes.Append(addValue);
                nodAdd.Attributes["key"].Value = strKey;
                nodAdd.Attributes["value"].Value = strValue;
                parentNode.AppendChild(nodAdd);
                SaveConfig();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Sets the value on every child whose key matches, then saves. A missing key throws
        /// ArgumentNullException with the key in the message.
        /// </summary>
        public static void UpdateKey(XmlNode parentNode, string strKey, string newValue)
        {
            if (!KeyExists(parentNode, strKey))
            {
                throw new ArgumentNullException("Key", "<" + strKey + "> does not exist in the configuration. Update failed.");
            }

            foreach (XmlNode nodAdd in parentNode)
            {
                if (nodAdd.Attributes["key"].Value == strKey)
                {
                    nodAdd.Attributes["value"].Value = newValue;
                }
            }
            SaveConfig();
        }

        /// <summary>
        /// A missing key throws in the same way as UpdateKey. Otherwise the matching child is
        /// removed and the document is saved.
        /// </summary>
        public static void DeleteKey(XmlNode parentNode, string strKey)
        {
            if (!KeyExists(parentNode, strKey))
            {
                throw new ArgumentNullException("Key", "<" + strKey + "> does not exist in the configuration. Update failed.");
            }

            foreach (XmlNode nodAdd in parentNode)
            {
                if (nodAdd.Attributes["key"].Value == strKey)
                {
                    parentNode.RemoveChild(nodAdd);
                }
            }
            SaveConfig();
        }

        /// <summary>
        /// Returns false for a null node or an empty key. Otherwise it compares the key attribute
        /// of each child, case-sensitively.
        /// </summary>
        public static bool KeyExists(XmlNode parentNode, string strKey)
        {
            {
                if (parentNode != null && !string.IsNullOrEmpty(strKey))
                {
                    foreach (XmlNode node in parentNode)
                    {
                        if (node.Attributes["key"].Value == strKey)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds or creates the section element, then updates or adds the key. All of this runs
        /// under the mutex so concurrent writers do not interleave edits to the shared document.
        /// </summary>
        public static void WriteString(string strNode, string strKey, string strValue)
        {
            mutex.WaitOne();
            try
            {
                Trace.WriteLine(string.Format("Write: '{0}', '{1}', '{2}'", strNode, strKey, strValue));

                InitializeXmlDoc();

                XmlNode nodeTarget = SelectNode(rootNode, strNode);
                if (KeyExists(nodeTarget, strKey))
                {
                    UpdateKey(nodeTarget, strKey, strValue);
                }
                else
                {
                    AddKey(nodeTarget, strKey, strValue);
                }

                SaveConfig();
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        public static string ReadString(string strNode, string strKey, string strDefaultValue)
        {
            // Empty section or key names are rejected before the mutex is taken.
            if (string.IsNullOrEmpty(strNode))
            {
                throw new Exception("Node cannot be an empty string");
            }

            if (string.IsNullOrEmpty(strKey))
            {
                throw new Exception("Key name cannot be an empty string");
            }

            mutex.WaitOne();
            try
            {
                InitializeXmlDoc();

                XmlNode nodeTarget = SelectNode(rootNode, strNode);
                if (KeyExists(nodeTarget, strKey))
                {
                    foreach (XmlNode nodAdd in nodeTarget)
                    {
                        if (nodAdd.Attributes["key"].Value == strKey)
                        {
                            return nodAdd.Attributes["value"].Value;
                        }
                    }
                    return strDefaultValue;
                }
                // A missing key is written with the default value, so every setting that has been
                // read at least once appears in the file. The nested WriteString acquires the
                // mutex again on the thread that already holds it.
                WriteString(strNode, strKey, strDefaultValue);
                return strDefaultValue;
            }
            finally
            {
                mutex.ReleaseMutex();
            }            
        }

        public static DateTime ReadDateTime(string strNode, string strKey, DateTime dateDefaultValue)
        {
            // The default is stored in the current culture's DateTime format and parsed back with
            // the same culture. An empty stored value gives DateTime.MinValue.
            string value = ReadString(strNode, strKey, dateDefaultValue.ToString());
            if (string.IsNullOrEmpty(value))
            {
                return DateTime.MinValue;
            }

            return DateTime.Parse(value);
        }

        public static void WriteDateTime(string strNode, string strKey, DateTime dateValue)
        {
            WriteString(strNode, strKey, dateValue.ToString());
        }

        public static void WriteBool(string strNode, string strKey, bool boolValue)
        {
            WriteString(strNode, strKey, Convert.ToString(boolValue));
        }

        public static bool ReadBool(string strNode, string strKey, bool boolDefaultValue)
        {
            // Values are stored as the text True or False. Any other stored text makes
            // Convert.ToBoolean throw FormatException.
            return Convert.ToBoolean(ReadString(strNode, strKey, Convert.ToString(boolDefaultValue)));
        }

        public static void WriteInt(string strNode, string strKey, int intValue)
        {
            WriteString(strNode, strKey, Convert.ToString(intValue));
        }

        public static int ReadInt(string strNode, string strKey, int intDefaultValue)
        {
            // Parsed with the current culture, so stored text that is not numeric throws;
            // ReadDouble works the same way.
            return Convert.ToInt32(ReadString(strNode, strKey, intDefaultValue.ToString()));
        }

        public static void WriteDouble(string strNode, string strKey, double dblValue)
        {
            WriteString(strNode, strKey, Convert.ToString(dblValue));
        }

        public static double ReadDouble(string strNode, string strKey, double dblDefaultValue)
        {
            return Convert.ToDouble(ReadString(strNode, strKey, dblDefaultValue.ToString()));
        }

        public static void WriteStrings(string strNode, string strKey, List<string> strings)
        {
            if ((strings != null) && (strings.Count > 0))
            {
                WriteStrings(strNode, strKey, strings.ToArray());
            }
        }

        /// <summary>
        /// Joins the items with the control character \x3, so a, b is stored as one value made of
        /// a, \x3, b. A null or empty array writes nothing.
        /// </summary>
        public static void WriteStrings(string strNode, string strKey, string[] strings)
        {
            if ((strings != null) && (strings.Length > 0))
            {
                string value = string.Empty;
                for (int index = 0; index < strings.Length; index++)
                {
                    if (index == 0)
                    {
                        value = strings[index];
                    }
                    else
                    {
                        value = string.Format("{0}\x3{1}", value, strings[index]);
                    }
                }

                WriteString(strNode, strKey, value);
            }
        }

        public static string[] ReadStrings(string strNode, string strKey, string[] defaultValue)
        {
            // A missing key is first stored as empty by ReadString. The empty value then causes
            // the default to be written and returned. A null or empty default leaves the empty
            // value in place.
            string value = ReadString(strNode, strKey, string.Empty);
            if (string.IsNullOrEmpty(value))
            {
                WriteStrings(strNode, strKey, defaultValue);
                return defaultValue;
            }

            return value.Split('\x3');
        }

        public static List<string> ReadStrings(string strNode, string strKey, List<string> defaultValue)
        {
            string value = ReadString(strNode, strKey, string.Empty);
            if (string.IsNullOrEmpty(value))
            {
                WriteStrings(strNode, strKey, defaultValue);
                return defaultValue;
            }

            return new List<string>( value.Split('\x3') );
        }

        public static string ReadSettings()
        {
            // Serializes the in-memory document into a memory stream, rewinds it, and reads it
            // back as one string.
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream))
                {
                    xmlDoc.Save(writer);
                }

                stream.Position = 0;

                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Replaces the whole document with the given XML text and saves it to FileName. Null or
        /// empty text is ignored.
        /// </summary>
        public static void ApplySettings(string Settings)
        {
            if (string.IsNullOrEmpty(Settings))
            {
                return;
            }

            mutex.WaitOne();
            try
            {
                // InitializeXmlDoc makes sure xmlDoc exists before Load, which then discards its
                // previous contents.
                InitializeXmlDoc();

                using (MemoryStream stream = new MemoryStream())
                {
                    StreamWriter writer = new StreamWriter(stream);
                    writer.Write(Settings);
                    writer.Flush();

                    stream.Flush();
                    // The writer is flushed and the stream rewound so the XmlReader starts at the
                    // beginning of the written text.
                    stream.Position = 0;

                    using (XmlReader reader = XmlReader.Create(stream))
                    {
                        xmlDoc.Load(reader);
                    }

                    rootNode = xmlDoc.SelectSingleNode("configuration");

                    // Disposing the writer also closes the stream, so this happens only after the
                    // reader has finished.
                    writer.Dispose();
                }
                SaveConfig();
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }
    }
}
