/*
 * Initializes the GDT SDK and GDTAction and sends sample reports. InitSDK passes the app id to
 * GDTSDKManager, and Report logs a START_APP action and then a named event with parameters.
 */
using System.Collections.Generic;
using GameFramework;
using QFramework;
using ToastPlugin;
using UnityEngine;

using Tencent.GDT;

public sealed class UnionExample : Singleton<UnionExample> {
    private UnionExample() {
    }

    public void InitSDK() {
        GDTSDKManager.Init(Constants.appid);
        
        GDTAction.Init("YOUR_USER_ACTION_SET_ID", "YOUR_APP_SECRET_KEY");
    }


    public void Report() {
        GDTAction.LogAction("START_APP");
        // The dictionary holds only strings, so the integer value is given as the text 456.
        var eventParam = new Dictionary<string, string>();
        eventParam.Add("string", "string");
        eventParam.Add("int", "456");
        var detector = new DataDetector();
        detector.Report("testEventName", eventParam);
    }
}
