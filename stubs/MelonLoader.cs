// Stand-in for the MelonLoader mod loader: only what this mod uses.
using System;

namespace MelonLoader
{
    public abstract class MelonMod
    {
        [Obsolete]
        public virtual void OnApplicationStart()
        {
        }
    }

    public static class MelonLogger
    {
        public static void Msg(string text)
        {
            Console.WriteLine(text);
        }

        public static void Error(string text)
        {
            Console.Error.WriteLine(text);
        }
    }

    public class MelonInfoAttribute : Attribute
    {
        /// <summary>
        /// Drops all four arguments; MelonLoader's attribute keeps them as properties.
        /// </summary>
        public MelonInfoAttribute(Type type, string name, string version, string author)
        {
        }
    }
}
