// Stands in for the social share service (Facebook share dialog) that LoginOut calls; no such service is on this machine.
using UnityEngine;

/// <summary>
/// Logs each share request. The dialog's answer never comes, so no success is reported.
/// </summary>
public static class ShareService
{
    public static void Share(string service, string text)
    {
        Debug.Log("ShareService: share asked on " + service + ": " + text);
    }
}
