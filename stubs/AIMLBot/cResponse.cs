// Stand-in for the AIML bot library: the answer that cBot.chat returns.
namespace AIMLBot
{
    public class cResponse
    {
        private string output;

        internal cResponse(string output)
        {
            this.output = output;
        }

        public string getOutput()
        {
            return output;
        }
    }
}
