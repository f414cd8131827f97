// Small replacements for the runtimes that the scripts converted from Boo and UnityScript call:
// Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang.UnityBuiltins and UnityRuntimeServices.
using System;
using System.Collections;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Boo's "+" on a string joins the other operand's text.
        public static string op_Addition(string a, object b) => a + Convert.ToString(b, CultureInfo.InvariantCulture);

        // Boo's "==": numbers compare by value whatever their types, anything else by Equals.
        public static bool EqualityOperator(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
            return a.Equals(b);
        }

        static bool IsNumber(object o) => o is int || o is long || o is float || o is double || o is short || o is byte || o is decimal;
    }
}

namespace Boo.Lang { }

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        // The leading integer of a text: "150" gives 150, "free" or "locked" give 0.
        public static int parseInt(string s)
        {
            if (s == null) return 0;
            s = s.Trim();
            int end = 0;
            if (end < s.Length && (s[end] == '-' || s[end] == '+')) end++;
            while (end < s.Length && char.IsDigit(s[end])) end++;
            return int.TryParse(s.Substring(0, end), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var n) ? n : 0;
        }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator EmptyEnumerator => new object[0].GetEnumerator();
    }
}
