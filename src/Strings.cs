/*
 * Splits text into words on spaces, growing the result array by one through AddString for each
 * word. Every space ends a word, so "a  b" gives "a", "" and "b"; the last character always joins
 * the final word, even a space, and empty input gives an empty array.
 */
using System;
using System.Collections.Generic;

namespace DataLib
{
    public class Strings
    {
        public static string[] AddWord(char[] input)
        {
            string[] output = new string[0];
            string str = "";

            for (int i = 0; i < input.Length; i++)
            {
                if (input[i] != ' ' && i != input.Length-1)
                {

                    str = str + input[i];
                }
                else
                {
                    // At the last index the character is added before the word is stored, so the
                    // final word is never lost.
                    if (i == input.Length-1)
                    {
                        str = str + input[input.Length-1];
                    }
                    output = AddString(str, output);
                    str = "";
                }
            }
            return output;
        }

        /// <summary>
        /// Returns a new array one longer with add at the end, leaving input unchanged.
        /// </summary>
        public static string[] AddString(string add, string[] input)
        {
            string[] res = new string[input.Length + 1];
            input.CopyTo(res,0);
            res[input.Length] = add;
            return res;
        }
    }
}
