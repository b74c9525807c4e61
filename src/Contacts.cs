using System;

namespace DataLib
{
    [Serializable]
    public class Contacts
    {
        /// <summary>
        /// Fixed capacity of 50. Unused slots stay null and are serialized as such.
        /// </summary>
        public Contact[] C = new Contact[50];
        /// <summary>
        /// Private, so XmlSerializer does not save it. After reading from the file the count
        /// restarts at 0, and AddContact moves it past the slots already filled.
        /// </summary>
        private byte count = 0;

        public void AddContact(DataLib.Contact MyContact)
        {
            // Adding a 51st contact throws IndexOutOfRangeException.
            while (C[count] != null) count++;
            C[count] = MyContact;
            count++;
        }

        /// <summary>
        /// Returns the first contact whose name matches exactly. If there is none, it returns a new
        /// Contact named "ERROR" rather than null.
        /// </summary>
        public DataLib.Contact this[string name]
        {
            get
            {
                foreach (DataLib.Contact c in C)
                {
                    if (c != null && c.Name == name)
                    {
                        return c;
                    }
                }
                Contact contact = new Contact();
                contact.Name = "ERROR";
                return contact;
            }
        }
    }
}
