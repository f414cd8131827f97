// Small replacement for the runtime that the scripts converted from UnityScript call:
// UnityScript.Lang.UnityBuiltins and UnityRuntimeServices.
using System;
using System.Collections;
using System.Globalization;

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
