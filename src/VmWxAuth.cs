/*
 * Holds the WeChat authorization image source for a view to bind; UpdateVm replaces it.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmWxAuth : VmBase
{
    public VmString SpriteAuth = new VmString();
    


    public VmWxAuth()
    {
    }

    public void UpdateVm(string authUrl)
    {
        SpriteAuth.Value = authUrl;
    }
}
