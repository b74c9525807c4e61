using System;
using DataLib;

namespace Example
{
    /// <summary>
    /// Uses DataLib as its host program would: says each sentence on the command line to the bot,
    /// keeps a contact in the book and its file, and answers about itself and the clock.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            DataBase.VHFirstName = "Alice";
            foreach (string sentence in args)
            {
                Console.WriteLine("> " + sentence);
                Console.WriteLine(AliceBot.GetAnswer(sentence));
            }

            Contact contact = new Contact();
            contact.Name = "Sam";
            contact.Family = "Smith";
            contact.PhoneNumber = "555-0100";
            contact.Email = "sam@example.com";
            DataBase.C.AddContact(contact);
            Files.AddContactsToFile(DataBase.C);
            Contact read = Files.ReadContacts()["Sam"];
            Console.WriteLine("Contact read back: " + read.Name + " " + read.Family + ", " + read.PhoneNumber + ", " + read.Email);

            Console.WriteLine(DataBase.GetVHInfo("name"));
            Console.WriteLine(DataBase.GetPCInfo("time"));
        }
    }
}
