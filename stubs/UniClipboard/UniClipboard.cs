// Stand-in for UniClipboard: the phone's clipboard; what is copied goes to the log.
using UnityEngine;

public static class UniClipboard
{
    public static void SetText(string text) { Debug.Log("Clipboard: copied \"" + text + "\""); }
}
