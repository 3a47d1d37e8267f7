// Stand-in for the script runtime's helper library UnityScript.Lang: only the calls the scripts make.
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        // A number in the invariant culture, whatever the machine's; text that is no number gives 0.
        public static float parseFloat(string text) =>
            float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
    }
}
