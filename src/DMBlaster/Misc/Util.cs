/*
 * Picks one option from each brace group such as {red|blue|green}, using a cryptographic random
 * source, and scans the result again until no group is left. Angle brackets are removed from the
 * text before any group is resolved.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace DMBlaster.Misc
{
    public static class Util
    {
        private static string str_replace_first(string search, string replace, string text)
        {
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        public static string ReplaceIllegalYT(string text)
        {
            text = text.Replace(">", "");
            text = text.Replace("<", "");
            return text;
        }

        public static string Spin(string text, string openingConstruct = "{", string closingConstruct = "}", string separator = "|")
        {
            text = ReplaceIllegalYT(text);

            if (text.IndexOf(openingConstruct) == -1)
            {
                return text;
            }

            // The match is non-greedy, so it stops at the first closing brace. In "{a|{b|c}} x"
            // the capture is "a|{b|c", and the cut below reduces it to "b|c", so the inner group
            // is resolved first and the next pass sees "{a|b} x".
            var reg = new Regex(Regex.Escape(openingConstruct) + "(.+?)" + Regex.Escape(closingConstruct), RegexOptions.Singleline);

           
            Match m = reg.Match(text);
            string match = m.Groups[1].Value;
            // With no complete group left the capture is empty, which ends the recursion.
            if (match != "")
            {
                int pos = match.IndexOf(openingConstruct);
                if (pos != -1)
                {
                    match = match.Substring(pos + openingConstruct.Length);
                }
                string[] words = match.Split(new string[] { separator }, StringSplitOptions.None);
                text = str_replace_first(openingConstruct + match + closingConstruct, words[Util.RandomNext(0, words.Length)], text);
                return Spin(text, openingConstruct, closingConstruct, separator);
            }
            else
            {
                return text;
            }
        }

        private static RandomNumberGenerator _rand = RandomNumberGenerator.Create();

        /// <summary>
        /// Returns a value from min up to max - 1 by taking four random bytes modulo max - min, so
        /// max must be greater than min.
        /// </summary>
        public static int RandomNext(int min, int max)
        {
            byte[] data = new byte[4];
            _rand.GetBytes(data);
            uint value = BitConverter.ToUInt32(data, 0);
            int interval = (max - min);
            return (int)(value % interval + min);
        }

    }
}
