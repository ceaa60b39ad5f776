/*
 * Two static string-keyed count maps, null until assigned.
 */
using System.Collections.Generic;

internal class IndexMaps
{
    internal static Dictionary<string, int> FolderCounts;
    internal static Dictionary<string, int> FileCounts;
}
