/*
 * Exercises DataLib directly: chat answers and the name they remember, lookup in the contact book,
 * saving, reading and deleting the contacts file, fixed answers about the bot and the clock, and
 * splitting a sentence into words.
 */
using System;
using System.IO;
using DataLib;
using Xunit;

namespace DataLib.Tests
{
    public class DataLibTests
    {
        [Fact]
        public void ChatAnswersFromTheAimlAndRemembersTheName()
        {
            Assert.Equal("Hi there! What can I do for you?", AliceBot.GetAnswer("Hi!"));
            // Its answer is ignored; only the name it sets matters, so the next assertion holds
            // only when this call runs first.
            AliceBot.GetAnswer("My name is Sam.");
            // The name comes back upper case because cBot.chat upper cases the input before
            // matching, so any wildcard text it captures is upper case.
            Assert.Equal("Your name is SAM.", AliceBot.GetAnswer("What is my name?"));
        }

        [Fact]
        public void ContactBookFindsByNameAndGivesErrorForAnUnknownName()
        {
            Contacts book = new Contacts();
            Contact sam = new Contact();
            sam.Name = "Sam";
            Contact ann = new Contact();
            ann.Name = "Ann";
            book.AddContact(sam);
            book.AddContact(ann);

            Assert.Same(ann, book["Ann"]);
            // An unknown name gives a contact named ERROR rather than null or an exception.
            Assert.Equal("ERROR", book["Bob"].Name);
        }

        [Fact]
        public void ContactsFileGivesTheContactsBackUntilDeleted()
        {
            // A cut-off document at this relative path must make ReadContacts throw
            // InvalidOperationException; the save below has to replace it for the later reads to
            // pass.
            File.WriteAllText(@".\Contacts.xml", "<Contacts><C>");
            Assert.Throws<InvalidOperationException>(() => Files.ReadContacts());

            Contacts book = new Contacts();
            Contact sam = new Contact();
            sam.Name = "Sam";
            sam.Email = "sam@example.com";
            book.AddContact(sam);

            Files.AddContactsToFile(book);
            Contacts read = Files.ReadContacts();
            Assert.Equal("sam@example.com", read["Sam"].Email);
            Contact ann = new Contact();
            ann.Name = "Ann";
            read.AddContact(ann);
            // Adding to a book read from file keeps the entries already read.
            Assert.Equal("sam@example.com", read["Sam"].Email);
            Assert.Same(ann, read["Ann"]);

            Files.DeleteContacts();
            // Once deleted, reading fails with FileNotFoundException instead of giving an empty
            // book.
            Assert.Throws<FileNotFoundException>(() => Files.ReadContacts());
        }

        [Fact]
        public void AnswersAboutItself()
        {
            DataBase.VHFirstName = "Alice";
            Assert.Equal("My name is Alice", DataBase.GetVHInfo("name"));
            Assert.Equal("I dont know the meaning of your sentence Sorry", DataBase.GetVHInfo("colour"));
            Assert.Equal("My favorite food is bolts", DataBase.GetVHFavorite("food"));
            Assert.Equal("I dont know the meaning of colour", DataBase.GetVHFavorite("colour"));
        }

        [Fact]
        public void AnswersAboutTheClock()
        {
            Assert.Equal("Today is " + DateTime.Now.ToShortDateString(), DataBase.GetPCInfo("date"));
            Assert.Equal("I dont know the meaning of your sentence Sorry", DataBase.GetPCInfo("weather"));
        }

        [Fact]
        public void AddWordSplitsASentenceIntoWords()
        {
            Assert.Equal(new string[] { "talk", "with", "people" }, Strings.AddWord("talk with people".ToCharArray()));
        }
    }
}
