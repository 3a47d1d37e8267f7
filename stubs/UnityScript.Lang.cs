// Stand-in for the script runtime's helper library UnityScript.Lang: only the calls the scripts make.
using System;
using System.Globalization;

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(Array array) => array.Length;

        public static int get_length(string text) => text.Length;
    }

    public static class UnityBuiltins
    {
        // A number in the invariant culture, whatever the machine's; text that is no number gives 0.
        public static float parseFloat(string text) =>
            float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
    }
}
