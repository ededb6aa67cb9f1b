// Stand-in for the runtime of Unity's script languages (Boo.Lang, UnityScript.Lang): the two
// helpers that the scripts converted from UnityScript call. Unity is not on these machines.
namespace Boo.Lang
{
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string a, string b) { return a + b; }
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>The integer at the start of the text, as UnityScript's parseInt; 0 when there is none.</summary>
        public static int parseInt(string texto)
        {
            string t = texto.Trim();
            int fin = 0;
            if (fin < t.Length && (t[fin] == '-' || t[fin] == '+')) fin++;
            while (fin < t.Length && char.IsDigit(t[fin])) fin++;
            return int.TryParse(t.Substring(0, fin), out int n) ? n : 0;
        }
    }
}
