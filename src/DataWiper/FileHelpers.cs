/*
 * Path and size helpers shared by FileWiper and the main window. Paths may use either separator,
 * '\' as the code writes them or '/' as Mono gives them, and the results keep the separator found.
 */
using System;
using System.IO;
using System.Linq;

namespace DataWiper
{
    internal static class FileHelpers
    {
        private static readonly char[] Separators = { '\\', '/' };
        private static readonly Random random = new Random();
        private const string NameCharacters = "abcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// Formats a byte count with the largest unit that keeps it at 1 or more, for example 1536
        /// gives "1.5 KB" and 750 gives "750 bytes".
        /// </summary>
        public static string FormatFileSize(long bytes)
        {
            string[] units = { "bytes", "KB", "MB", "GB", "TB", "PB" };
            double size = bytes;
            int unit = 0;
            while (Math.Abs(size) >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return size.ToString("0.##") + " " + units[unit];
        }

        /// <summary>
        /// True when the folder exists and holds nothing; with ignoreSubfolders a folder holding
        /// only folders also counts as empty. A file or a missing path gives false.
        /// </summary>
        public static bool IsDirectoryEmpty(string path, bool ignoreSubfolders)
        {
            if (!Directory.Exists(path)) return false;
            if (ignoreSubfolders) return !Directory.EnumerateFiles(path).Any();
            return !Directory.EnumerateFileSystemEntries(path).Any();
        }

        /// <summary>
        /// Removes every separator at the end, so "D:\Data\" gives "D:\Data" and "/" gives "".
        /// </summary>
        public static string RemoveTrailingBackslash(string path)
        {
            return path.TrimEnd(Separators);
        }

        /// <summary>
        /// The last part of the path, after its last separator.
        /// </summary>
        public static string GetFileName(string path)
        {
            return path.Substring(path.LastIndexOfAny(Separators) + 1);
        }

        /// <summary>
        /// The path before its last separator, with that separator when withTrailingSeparator is
        /// set; "" for a path without one.
        /// </summary>
        public static string GetDirectoryName(string path, bool withTrailingSeparator)
        {
            int last = path.LastIndexOfAny(Separators);
            if (last == -1) return "";
            return path.Substring(0, withTrailingSeparator ? last + 1 : last);
        }

        /// <summary>
        /// A random name of letters and digits with the same length as the given one.
        /// </summary>
        public static string ScrambleName(string name)
        {
            char[] scrambled = new char[name.Length];
            lock (random)
            {
                for (int i = 0; i < scrambled.Length; i++)
                    scrambled[i] = NameCharacters[random.Next(NameCharacters.Length)];
            }
            return new string(scrambled);
        }

        /// <summary>
        /// Name plus extension when nothing in the folder has that name yet, otherwise the first of
        /// name_1, name_2, ... that is free. The folder ends with a separator; withPath puts it in
        /// front of the result.
        /// </summary>
        public static string GetUniqueFileName(string directory, string name, string extension, bool withPath)
        {
            string candidate = name + extension;
            for (int n = 1; File.Exists(directory + candidate) || Directory.Exists(directory + candidate); n++)
                candidate = name + "_" + n + extension;
            return withPath ? directory + candidate : candidate;
        }
    }
}
