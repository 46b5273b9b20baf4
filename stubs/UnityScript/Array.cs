// Stand-in for UnityScript's runtime (UnityScript.Lang.Array and UnityBuiltins, not served here).
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items;

        Array(IEnumerable<object> items) { this.items = new List<object>(items); }

        /// <summary>
        /// The indexer only reads here. UnityScript's Array also lets elements be assigned.
        /// </summary>
        public static explicit operator Array(string[] items) { return new Array(items); }

        public int length { get { return items.Count; } }

        public object this[int index] { get { return items[index]; } }

        public Array Concat(Array other)
        {
            Array joined = new Array(items);
            joined.items.AddRange(other.items);
            return joined;
        }

        public override string ToString() { return string.Join(",", items); }
    }
}

public static class UnityBuiltins
{
    public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }

    public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
}
