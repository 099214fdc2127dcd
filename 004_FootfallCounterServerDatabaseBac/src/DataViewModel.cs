/*
 * Declares an internal class that has no members or behavior.
 */
namespace FootfallCounter_ServerDatabaseBackup
{
    class DataViewModel
    {
    }
}
