/*
 * Holds the data format version number as one shared, writable static value.
 */
namespace TreNotes
{
    class AppVersions
    {
        public static int DataVersion = 610;
    }
}
