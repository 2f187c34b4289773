/*
 * Creates native Android views through JNI calls on the Unity activity and attaches ad views to
 * it. ShowView posts the attach to the UI thread and sizes the view to its content, bottom-centred
 * for banners and centred otherwise; BannerExample calls it with true.
 */
using UnityEngine;
using Tencent.GDT;

public class AndroidDemoUtils
{
    /// <summary>
    /// A new empty view for a full-screen ad to draw into.
    /// </summary>
    public static AndroidJavaObject NewAdContainer()
    {
        // The FrameLayout takes the activity as its Context but is not attached anywhere, so the
        // caller must add it before an ad inside it can be seen.
        return new AndroidJavaObject("android.widget.FrameLayout", AndroidJniHelper.GetAndroidActivity());
    }

    public static void ShowView(AndroidJavaObject nativeView,bool isBannerView){

        AndroidJavaObject nativeActivity = AndroidJniHelper.GetAndroidActivity();

        // Android views may only be changed on the UI thread, so the work is posted with
        // runOnUiThread, and ShowView returns before the view is attached.
        nativeActivity.Call("runOnUiThread", new AndroidJavaRunnable (delegate {
            AndroidJavaClass param = new AndroidJavaClass("android.view.ViewGroup$LayoutParams");
            AndroidJavaObject realTimeParam ;
            if(isBannerView){
                int X = param.GetStatic<int>("WRAP_CONTENT");
                int Y = param.GetStatic<int>("WRAP_CONTENT");
                realTimeParam = new AndroidJavaObject("android.widget.FrameLayout$LayoutParams", X,Y);
                realTimeParam.Set<int>("gravity", 81); //底部居中
            }else{
                int X = param.GetStatic<int>("WRAP_CONTENT");
                int Y = param.GetStatic<int>("WRAP_CONTENT");
                realTimeParam = new AndroidJavaObject("android.widget.FrameLayout$LayoutParams", X,Y);
                realTimeParam.Set<int>("gravity", 17); //垂直水平居中
            }

            nativeActivity.Call("addContentView", nativeView, realTimeParam);
            nativeView.Call("setVisibility", 0);
            nativeView.Call("requestLayout"); 
            
        }));


    }
}
