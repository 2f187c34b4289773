// Stand-in for the Android toast plugin (ToastPlugin): the phone's toast line goes to the log.
using UnityEngine;

namespace ToastPlugin
{
    public static class ToastHelper
    {
        public static void ShowToast(string text, bool isLong) { Debug.Log("Android toast: " + text); }
    }
}
