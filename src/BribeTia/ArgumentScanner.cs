/*
 * Reads named values from the program's command line. A value is given as -name=value,
 * /name:value (any number of leading '-' or '/', '=' or ':' between) or as -name followed by the
 * value in the next argument.
 */
using System;

namespace BribeTia
{
    internal static class ArgumentScanner
    {
        /// <summary>
        /// The arguments searched, the program's own path first.
        /// </summary>
        internal static string[] Arguments = Environment.GetCommandLineArgs();

        /// <summary>
        /// Returns the value given for name, or defaultValue when the name is not there. With
        /// isFlag the name alone is enough and gives "true".
        /// </summary>
        public static string FindArgumentValue(string name, bool ignoreCase, string defaultValue, bool isFlag)
        {
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            for (int i = 1; i < Arguments.Length; i++)
            {
                string argument = Arguments[i].TrimStart('-', '/');
                if (argument.Length == Arguments[i].Length || !argument.StartsWith(name, comparison)) continue;
                string rest = argument.Substring(name.Length);
                if (rest.Length > 0 && (rest[0] == '=' || rest[0] == ':')) return rest.Substring(1);
                if (rest.Length > 0) continue;
                if (isFlag) return "true";
                if (i + 1 < Arguments.Length) return Arguments[i + 1];
            }
            return defaultValue;
        }
    }
}
