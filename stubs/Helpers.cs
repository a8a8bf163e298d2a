// Stand-in for the host's small helpers: JSON (on Newtonsoft.Json), tree nodes, strings, and
// Module1.SERT, the host's hidden-string call: here it hands the text back unchanged.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin.Shared
{
    public static class JsonHelper
    {
        public static string Serialize(object value) => JsonConvert.SerializeObject(value);

        public static T Deserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }
}

namespace Obsalin
{
    public static class Module1
    {
        public static string SERT(string text, int key) => text;
    }

    public static class TreeviewHelper
    {
        public static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Descendants(node.Nodes)) yield return child;
            }
        }
    }

    public static class StringHelper
    {
        /// <summary>The text after the first <paramref name="start"/> up to the next <paramref name="end"/>; "" when either is missing.</summary>
        public static string GetBetween(string text, string start, string end)
        {
            int from = text.IndexOf(start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += start.Length;
            int to = text.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : text.Substring(from, to - from);
        }
    }

    public static class Extensions
    {
        public static string[] Split(this string text, string separator, StringSplitOptions options) =>
            text.Split(new[] { separator }, options);

        public static string Left(this string text, int length) => text.Substring(0, Math.Min(length, text.Length));

        public static string Right(this string text, int length) => text.Substring(Math.Max(0, text.Length - length));

        public static string GetBetween(this string text, string start, string end) => StringHelper.GetBetween(text, start, end);
    }
}
