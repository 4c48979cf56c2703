/*
 * Reads and writes a hidden marker file that records a user name next to a data file. The marker
 * sits in the same folder with "~$" in front of the file name. Serialize replaces the marker with
 * this instance and hides it, and Delete removes it. GetUserName reads it back and falls back to
 * "another user".
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace MouseJ.Serializable {
    [DataContract]
    public class UserInfo {

        [DataMember]
        public string UserName { get; set; }

        public UserInfo(string userName) {
            this.UserName = userName;
        }

        /// <summary>
        /// Serializes an object.
        /// </summary>
        public void Serialize(string fileName) {
            // A user file already there is deleted first, since Windows will not create over a
            // hidden file.
            string modifiedName = UserInfo.GetModifiedName(fileName);
            // File.Delete does not throw when the file is absent, so this step is harmless the
            // first time.
            File.Delete(modifiedName);
            using (FileStream writer = new FileStream(modifiedName, FileMode.Create)) {
                DataContractSerializer ser = new DataContractSerializer(typeof(UserInfo));

                ser.WriteObject(writer, this);
                writer.Close();
            }

            // The attribute is set only after the using block has closed the stream.
            File.SetAttributes(modifiedName, FileAttributes.Hidden);

            System.Console.WriteLine("Created user file " + modifiedName);
        }

        /// <summary>
        /// Deserializes the hidden user file that belongs to the given file.
        /// Returns null if the user file does not exist or cannot be deserialized.
        /// </summary>
        private static UserInfo Deserialize(string fileName) {
            string modifiedName = UserInfo.GetModifiedName(fileName);
            // A missing marker gives null, and GetUserName turns that into its fallback text.
            if (!File.Exists(modifiedName)) {
                return null;
            }
            FileStream fileStream = null;
            XmlDictionaryReader reader = null;
            UserInfo ret = null;
            try {
                fileStream = new FileStream(modifiedName, FileMode.Open);
                reader = XmlDictionaryReader.CreateTextReader(fileStream, new XmlDictionaryReaderQuotas());
                DataContractSerializer ser = new DataContractSerializer(typeof(UserInfo));
                ret = (UserInfo)ser.ReadObject(reader, true);
            } catch (SerializationException) { } finally {
                if (fileStream != null)
                    fileStream.Close();
                if (reader != null)
                    reader.Close();
            }

            return ret;
        }

        public static string GetUserName(string fileName) {
            UserInfo u = Deserialize(fileName);
            if (u != null)
                return u.UserName;
            return "another user";
        }

        public static void Delete(string fileName) {
            File.Delete(GetModifiedName(fileName));
        }

        public static string GetModifiedName(string fileName) {
            // Example: a file named data.xml in a folder gives ~$data.xml in that same folder.
            return Path.Combine(Path.GetDirectoryName(fileName), "~$" + Path.GetFileName(fileName));
        }
    }
}
