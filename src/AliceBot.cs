/*
 * Passes every input to one shared static bot instance under the fixed speaker name "user" and
 * returns the reply text.
 */
using AIMLBot;

namespace DataLib
{
    public class AliceBot
    {
        private static cBot myBot = new cBot(true);

        public static string GetAnswer(string input)
        {
            cResponse output = myBot.chat(input, "user");
            
            return output.getOutput();
        }
    }
}
