/*
 * Forwards a view handle to an extern function linked into the app binary.
 */
using QFramework;
using System;
using System.Runtime.InteropServices;

public class IOSDemoUtils 
{
	[DllImport("__Internal")]
	private static extern void GDT_UnionPlatform_Ad_ShowAdView(IntPtr adView);
	
	public static void ShowView(IntPtr view)
	{
		GDT_UnionPlatform_Ad_ShowAdView(view);
	}
}
