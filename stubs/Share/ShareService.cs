// Stands in for the social share service (Facebook share dialog) that LoginOut calls; no such service is on this machine.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records and logs each share request. The dialog's answer never comes, so no success is reported.
/// </summary>
public static class ShareService
{
    public static readonly List<string> Requests = new List<string>();

    public static void Share(string service, string text)
    {
        Requests.Add(service + ": " + text);
        Debug.Log("ShareService: share asked on " + service + ": " + text);
    }
}
