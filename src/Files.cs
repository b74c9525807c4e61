/*
 * Saves and loads the whole Contacts list as XML in Contacts.xml, resolved against the process's
 * current working directory, and deletes that file. Saving replaces any earlier file content;
 * reading opens the file without sharing and throws if it is missing.
 */
using System.Xml.Serialization;
using System.IO;

namespace DataLib
{
    public class Files
    {
        public static void AddContactsToFile(DataLib.Contacts MyContacts)
        {
            using StreamWriter SW = new StreamWriter(@".\Contacts.xml");
            XmlSerializer XS = new XmlSerializer(typeof(DataLib.Contacts));
            XS.Serialize(SW, MyContacts);
            SW.Close();
            SW.Dispose();
        }

        public static Contacts ReadContacts()
        {
            using Stream MyStream = new FileStream(@".\Contacts.xml", FileMode.Open, FileAccess.Read, FileShare.None);
            XmlSerializer XS = new XmlSerializer(typeof(DataLib.Contacts));
            DataLib.Contacts MyContacts = (Contacts)XS.Deserialize(MyStream);
            MyStream.Close();
            MyStream.Dispose();
            return MyContacts;
        }
        
        /// <summary>
        /// File.Delete does nothing when the file does not exist.
        /// </summary>
        public static void DeleteContacts()
        {
            System.IO.File.Delete(@".\Contacts.xml");
        }
    }
}
