/*
 * Holds one person's name, family name, phone number and email as plain strings with no checks on
 * them; its public read-write properties are what XmlSerializer writes when Files saves a Contacts
 * list.
 */
using System;

namespace DataLib
{
    [Serializable]
    public class Contact
    {
        /// <summary>
        /// Each backing field stays null until its property is set, and Contacts finds a person by
        /// exact match on Name.
        /// </summary>
        string name;
        string family;
        string phoneNumber;
        string email;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Family
        {
            get
            {
                return this.family;
            }
            set
            {
                this.family = value;
            }
        }

        public string PhoneNumber
        {
            get
            {
                return this.phoneNumber;
            }
            set
            {
                this.phoneNumber = value;
            }
        }
        public string Email
        {
            get
            {
                return this.email;
            }
            set
            {
                this.email = value;
            }
        }
    }
}
