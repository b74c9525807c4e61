using System;
using DataLib;

namespace Example
{
    /// <summary>
    /// Uses DataLib as its host program would: says each sentence on the command line to the bot,
    /// keeps a contact in the book and its file, answers about itself and the clock, and looks up
    /// on Wikipedia the subject given after --wiki.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            DataBase.VHFirstName = "Alice";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--wiki" && i + 1 < args.Length)
                {
                    i++;
                    Console.WriteLine("Wikipedia picture of " + args[i] + ": " + DataBase.GetImageFromWikipedia(args[i]));
                    Console.WriteLine(DataBase.GetInfoFromWikipedia(args[i]));
                    continue;
                }
                Console.WriteLine("> " + args[i]);
                Console.WriteLine(AliceBot.GetAnswer(args[i]));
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
