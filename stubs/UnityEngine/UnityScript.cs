// Stand-in for Unity's UnityScript runtime (not Unity itself): the few helpers that scripts converted from
// UnityScript call.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        static string Text(object o) { return o is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : Convert.ToString(o); }
        public static string op_Addition(string a, object b) { return a + Text(b); }
        public static string op_Addition(object a, string b) { return Text(a) + b; }
        public static string op_Addition(string a, string b) { return a + b; }
        public static float UnboxSingle(object o) { return Convert.ToSingle(o, CultureInfo.InvariantCulture); }
    }
}

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(Array a) { return a.Length; }
    }

    public static class UnityBuiltins
    {
        public static float parseFloat(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    }
}
