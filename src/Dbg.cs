using UnityEngine;
using System;
using System.Globalization;
using System.IO;

/// <summary>
/// Records one user action: the date and time followed by the text, which starts with ", ", so
/// that every record is one CSV row. It is shown in the log and appended to the trace file beside
/// the save file.
/// </summary>
public static class Dbg
{
    public static void Trace(string text)
    {
        string record = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + text;
        Debug.Log(record);
        File.AppendAllText(Application.dataPath + "\\myGameTrace.csv", record + "\n");
    }
}
