/*
 * Stand-in for the program's string table, which is not here. The real table turns an id into a
 * hidden text; this one returns the id's decimal text, so every caption, message, file name and
 * registry name that the code builds from the table shows or uses that number (6401 gives "6401").
 */
namespace DataWiper
{
    internal static class StringTable
    {
        /// <summary>
        /// Returns the text of the given id, here its decimal digits.
        /// </summary>
        public static string Get(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The same lookup as Get, under the name the window code uses.
        /// </summary>
        public static string GetString(int id)
        {
            return Get(id);
        }
    }
}
