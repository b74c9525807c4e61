// Stand-in for the AIML bot library: a small AIML interpreter with only the members DataLib calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace AIMLBot
{
    public class cBot
    {
        /// <summary>
        /// One node of the pattern tree: its children by pattern word ("_", "*" or an upper case
        /// word) and the template of the category whose pattern ends here.
        /// </summary>
        private class Node
        {
            public Dictionary<string, Node> Children = new Dictionary<string, Node>();
            public XElement Template;
        }

        private Node root = new Node();
        /// <summary>
        /// Predicates set by &lt;set&gt;, kept per user id.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> predicates = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// When loadAIMLFromFiles is true, reads the categories of every .aiml file in the aiml
        /// folder beside this assembly.
        /// </summary>
        public cBot(bool loadAIMLFromFiles)
        {
            if (!loadAIMLFromFiles)
            {
                return;
            }
            string folder = Path.Combine(Path.GetDirectoryName(typeof(cBot).Assembly.Location), "aiml");
            foreach (string file in Directory.GetFiles(folder, "*.aiml"))
            {
                foreach (XElement category in XDocument.Load(file).Descendants("category"))
                {
                    Node node = root;
                    foreach (string word in Words(category.Element("pattern").Value.ToUpperInvariant()))
                    {
                        if (!node.Children.TryGetValue(word, out Node child))
                        {
                            child = node.Children[word] = new Node();
                        }
                        node = child;
                    }
                    node.Template = category.Element("template");
                }
            }
        }

        /// <summary>
        /// Upper cases the input and drops its punctuation, then answers with the template of the
        /// matching category, or "" when none matches.
        /// </summary>
        public cResponse chat(string input, string userId)
        {
            StringBuilder normal = new StringBuilder();
            foreach (char c in input.ToUpperInvariant())
            {
                if (char.IsLetterOrDigit(c) || char.IsWhiteSpace(c))
                {
                    normal.Append(c);
                }
            }
            List<string> stars = new List<string>();
            XElement template = Match(root, Words(normal.ToString()), 0, stars);
            if (!predicates.ContainsKey(userId))
            {
                predicates[userId] = new Dictionary<string, string>();
            }
            string output = template == null ? "" : Process(template, stars, userId);
            return new cResponse(string.Join(" ", Words(output)));
        }

        private static string[] Words(string text)
        {
            return text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Finds the template for words from index i on, trying "_" first, then the exact word,
        /// then "*". A wildcard takes one or more words, which go into stars in their order.
        /// </summary>
        private static XElement Match(Node node, string[] words, int i, List<string> stars)
        {
            if (i == words.Length)
            {
                return node.Template;
            }
            foreach (string key in new string[] { "_", words[i], "*" })
            {
                if (!node.Children.TryGetValue(key, out Node child))
                {
                    continue;
                }
                bool wildcard = key == "_" || key == "*";
                for (int end = i + 1; end <= (wildcard ? words.Length : i + 1); end++)
                {
                    XElement template = Match(child, words, end, stars);
                    if (template != null)
                    {
                        if (wildcard)
                        {
                            stars.Insert(0, string.Join(" ", words, i, end - i));
                        }
                        return template;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Works out &lt;star/&gt;, &lt;srai&gt;, &lt;set&gt; and &lt;get&gt; in a template; other
        /// elements give the text of their content.
        /// </summary>
        private string Process(XElement element, List<string> stars, string userId)
        {
            StringBuilder text = new StringBuilder();
            foreach (XNode node in element.Nodes())
            {
                XElement child = node as XElement;
                if (child == null)
                {
                    text.Append((node as XText)?.Value);
                    continue;
                }
                string inner = Process(child, stars, userId);
                string name = (string)child.Attribute("name") ?? "";
                switch (child.Name.LocalName)
                {
                    case "star":
                        text.Append(stars.Count > 0 ? stars[0] : "");
                        break;
                    case "srai":
                        text.Append(chat(inner, userId).getOutput());
                        break;
                    case "set":
                        predicates[userId][name] = inner;
                        text.Append(inner);
                        break;
                    case "get":
                        text.Append(predicates[userId].GetValueOrDefault(name, ""));
                        break;
                    default:
                        text.Append(inner);
                        break;
                }
            }
            return text.ToString();
        }
    }
}
