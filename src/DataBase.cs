/*
 * Answers chat-style questions from small fixed phrase tables and from English Wikipedia pages.
 * GetImageFromWikipedia capitalises each word of a title, turns spaces into underscores, downloads
 * the article HTML, keeps it in the static WikiSource and extracts the first usable image src.
 * GetInfoFromWikipedia then turns that stored HTML into roughly a hundred characters of plain
 * text, so it must run after an image lookup for the same title. A failed download becomes the
 * string "Error" rather than an exception. The other lookups build a key-to-answer table on each
 * call, and public static fields hold a shared Contacts list and name strings.
 */
using System;
using System.Net;
using System.Collections;
namespace DataLib
{
    public class DataBase
    {
        /// <summary>
        /// One list shared by every caller for the life of the process, created empty when the type
        /// is first used.
        /// </summary>
        public static Contacts C = new Contacts();
        /// <summary>
        /// Page HTML from the latest GetImageFromWikipedia call, or "Error" if that download
        /// failed; it stays null until an image lookup has run.
        /// </summary>
        private static string WikiSource;
        /// <summary>
        /// Read by GetVHInfo on each call, so a new value shows up in the next name answer.
        /// </summary>
        public static string VHFirstName;
        public static string VHLastName;
        public static string FirstName;
        public static string LastName;
        public static string Email;
        public static string EmailPass;

        /// <summary>
        /// For "albert einstein" this fetches the "Albert_Einstein" article and returns the first
        /// image URL not on the list in GetImageURL, or "Error" if the download failed.
        /// </summary>
        public static string GetImageFromWikipedia(string Input)
        {
            
            // The stored source is what GetInfoFromWikipedia summarises later; the returned URL
            // comes from a separate fetch of the same title.
            WikiSource = getWikiSource(UpCaseWords(Input));
            return GetImageURL(getWikiSource(UpCaseWords(Input)));

        }

        /// <summary>
        /// Finds a "&lt;a" anchor, then takes the first src="..." value at or after it, which may
        /// sit in a later tag such as an img inside the link.
        /// </summary>
        private static string GetImageURL(string input)
        {
            // Passes the download-failure marker straight through to the caller.
            if (input == "Error")
            {
                return "Error";
            }
            int Aindex1 = 0;
            int Aindex2 = 0;
            string URL = "";
            char[] Wikicon = input.ToCharArray();
            while (true)
            {
                // Searches for the next "<a" strictly after Aindex1: a match at Aindex1 itself is
                // passed over, so each retry moves to a later anchor, and on the first pass an
                // anchor at position 0 is skipped too.
                for (Aindex2 = Aindex1; Aindex2 < Wikicon.Length; Aindex2++)
                {
                    if (Wikicon[Aindex2] == '<' && Wikicon[Aindex2 + 1] == 'a')
                    {
                        if (Aindex2 == Aindex1)
                        {
                            continue;
                        }
                        else
                        {
                            Aindex1 = Aindex2;
                            break;
                        }
                    }

                }
                int index3 = 0;

                for (index3 = Aindex2; index3 < input.Length; index3++)
                {

                    if (Wikicon[index3] == 's' && Wikicon[index3 + 1] == 'r' && Wikicon[index3 + 2] == 'c' && Wikicon[index3 + 3] == '=' && Wikicon[index3 + 4] == '"')
                    {
                        break;
                    }
                }
                // Moves past the five characters of src=" so copying starts at the first character
                // of the value.
                index3 += 5;
                
                // Copies characters until the closing quote or the end of the text; the quote
                // itself is not copied.
                do
                {
                    URL = URL + input[index3];
                    index3++;

                    if (index3 >= input.Length)
                    {
                        break;
                    }

                }
                while (input[index3] != '"');

                // A URL equal to one of these listed images is cleared and the outer loop searches
                // again from the next anchor; any other URL ends the search.
                if (URL == "//upload.wikimedia.org/wikipedia/commons/thumb/f/fc/Padlock-silver.svg/20px-Padlock-silver.svg.png" ||
                    URL == "//upload.wikimedia.org/wikipedia/en/thumb/9/99/Question_book-new.svg/50px-Question_book-new.svg.png" ||
                    URL == "//upload.wikimedia.org/wikipedia/en/f/f4/Ambox_content.png" ||
                    URL == "//upload.wikimedia.org/wikipedia/en/thumb/e/e7/Cscr-featured.svg/15px-Cscr-featured.svg.png" ||
                    URL == "//upload.wikimedia.org/wikipedia/commons/thumb/a/a2/Farsi.svg/40px-Farsi.svg.png")
                    URL = "";
                else break;
            }            
            // Prepends "http:", which completes a src that starts with "//"; the form of URL is
            // not checked.
            return "http:"+URL;
        }

        /// <summary>
        /// Each space becomes an underscore, so "Albert Einstein" requests "Albert_Einstein"; the
        /// sentinel text from getPageSource is mapped to "Error".
        /// </summary>
        private static string getWikiSource(string Subject)
        {
            string st = "";
            char[] chars = Subject.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if(chars[i] == ' ')
                {
                    st = st + '_';
                }
                else
                {
                    st = st + chars[i];
                }
            }
            string result = getPageSource("http://en.wikipedia.org/wiki/" + st);
            if (result == "Sorry an error occurred")
                return "Error";
            else
                return result;
        }

        /// <summary>
        /// Any exception from the download, such as a network failure or an HTTP error status, is
        /// caught and reported by the returned sentinel text instead.
        /// </summary>
        private static string getPageSource(string URL)
        {
            try
            {
                using WebClient client = new WebClient();
                string source = client.DownloadString(URL);
                client.Dispose();
                return source;
            }
            catch
            {
                return "Sorry an error occurred";
            }
        }

        /// <summary>
        /// Input is ignored: the text always comes from the page stored by the most recent
        /// GetImageFromWikipedia call.
        /// </summary>
        public static string GetInfoFromWikipedia(string Input)
        {
            return Convert(WikiSource);
        }

        /// <summary>
        /// Extracts plain text from the first "&lt;p&gt;" on: bracketed parts such as [1], entities
        /// such as &amp;amp; and whole tags are dropped, and every other character is kept.
        /// </summary>
        private static string Convert(string input)
        {
            string Text = "";
            int index;
            char[] Wikicon = input.ToCharArray();
            // If no "<p>" exists, index ends at the length and the loop below stops at once, so
            // the result is an empty string.
            for (index = 0; index < Wikicon.Length; index++)
            {
                if (Wikicon[index] == '<' && Wikicon[index + 1] == 'p' && Wikicon[index + 2] == '>')
                {
                    break;
                }
            }
            
            // Runs until the text exceeds 100 characters and the current character is a period, or
            // the input runs out; that period is not added, and a short first paragraph is joined
            // with the text after its closing tag.
            for (int i = index; Text.Length <= 100 || Wikicon[i] != '.'; )
            {
                if (i >= input.Length)
                {
                    break;
                }

                if (Wikicon[i] == '[')
                {
                    while (Wikicon[i] != ']')
                    {
                        i++;
                        if (i >= Wikicon.Length)
                        {
                            break;
                        }
                    }
                    // Steps past the closing ']' itself; the ';' and '>' branches below do the
                    // same for entities and tags.
                    i++;
                    if (i >= Wikicon.Length)
                    {
                        break;
                    }
                }
                else if (Wikicon[i] == '&')
                {
                    while (Wikicon[i] != ';')
                    {
                        i++;
                        if (i >= Wikicon.Length)
                        {
                            break;
                        }
                    }
                    i++;
                    if (i >= Wikicon.Length)
                    {
                        break;
                    }
                }
                else if (Wikicon[i] == '<')
                {
                    while (Wikicon[i] != '>')
                    {
                        i++;
                        if (i >= Wikicon.Length)
                        {
                            break;
                        }
                    }
                    i++;
                    if (i >= Wikicon.Length)
                    {
                        break;
                    }
                }
                else
                {
                    Text = Text + Wikicon[i];
                    i++;
                    if (i >= Wikicon.Length)
                    {
                        break;
                    }
                }
            }
            return Text;
        }

        private static string ToStringFromChar(char[] input)
        {
            string output = "";
            for (int i = 0; i < input.Length; i++)
            {
                output = output + input[i];
            }
            return output;
        }

        /// <summary>
        /// Capitalises the first character of each space-separated word and joins them with single
        /// spaces, e.g. "new york city" gives "New York City"; a word that does not start with a
        /// lowercase letter is kept as it is.
        /// </summary>
        private static string UpCaseWords(string Input)
        {
            string RESULT = "";
            string[] strArr = Strings.AddWord(Input.ToCharArray());
            for (int i = 0; i < strArr.Length - 1; i++)
            {
                char[] ch = strArr[i].ToCharArray();
                if (char.IsLower(ch[0]))
                {
                    ch[0] = char.ToUpper(ch[0]);
                    strArr[i] = ToStringFromChar(ch);
                    RESULT += strArr[i] + ' ';
                }
                else
                {
                    strArr[i] = ToStringFromChar(ch);
                    RESULT += strArr[i] + ' ';
                }
            }
            // The last word is handled apart so that no space trails the result.
            char[] ch2 = strArr[strArr.Length - 1].ToCharArray();
            if (char.IsLower(ch2[0]))
            {
                ch2[0] = char.ToUpper(ch2[0]);
                strArr[strArr.Length - 1] = ToStringFromChar(ch2);

                RESULT += strArr[strArr.Length - 1];
            }
            else
            {
                strArr[strArr.Length - 1] = ToStringFromChar(ch2);
                RESULT += strArr[strArr.Length - 1];
            }
            return RESULT;
        }

        /// <summary>
        /// Builds the table on every call; lookup is by exact, case-sensitive key, so "Name" gets
        /// the fallback, while "gender" and "sex" give the same reply.
        /// </summary>
        public static string GetVHInfo(string input)
        {
            Hashtable MyVHInfo = new Hashtable();
            MyVHInfo.Add("name", "My name is "+ VHFirstName);
            MyVHInfo.Add("age", "Cant tell you Its personal");
            MyVHInfo.Add("job", "My job is talk with people");
            MyVHInfo.Add("interest", "I like to entertain peoples");
            MyVHInfo.Add("gender", "I am female");
            MyVHInfo.Add("sex", "I am female");
            MyVHInfo.Add("source", "My source is closed");

            // Hashtable returns null for a missing key, which selects the fallback answer.
            if ((string)MyVHInfo[input] != null)
            {
                return (string)MyVHInfo[input];
            }
            else
                return "I dont know the meaning of your sentence Sorry";
        }

        /// <summary>
        /// An unknown key gets "I dont know the meaning of" and the key.
        /// </summary>
        public static string GetVHFavorite(string input)
        {
            Hashtable MyVHFavorite = new Hashtable();
            MyVHFavorite.Add("food", "My favorite food is bolts");

            // The catch covers a null input, for which the Hashtable indexer throws
            // ArgumentNullException; the reply then ends after "meaning of ".
            try
            {
                return (string)MyVHFavorite[input] ?? "I dont know the meaning of " + input;
            }
            catch
            {
                return "I dont know the meaning of " + input;
            }
        }

        /// <summary>
        /// The current time is read at each call and formatted with the current culture; "clock"
        /// uses the short time format and "time" the long one.
        /// </summary>
        public static string GetPCInfo(string input)
        {
            Hashtable MyPCInfo = new Hashtable();
            MyPCInfo.Add("clock", "It's " + DateTime.Now.ToShortTimeString());
            MyPCInfo.Add("time", "It's " + DateTime.Now.ToLongTimeString());
            MyPCInfo.Add("date", "Today is " + DateTime.Now.ToShortDateString());
            MyPCInfo.Add("full date", "Today is " + DateTime.Now.ToLongDateString());
            MyPCInfo.Add("source", "My source is closed");

            if ((string)MyPCInfo[input] != null)
            {
                return (string)MyPCInfo[input];
            }
            else
                return "I dont know the meaning of your sentence Sorry";
        }
    }
}
