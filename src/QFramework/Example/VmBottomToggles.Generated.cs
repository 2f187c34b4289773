/*
 * View model for the bottom tab bar. The constructor gives each of the seven toggles a handler
 * that opens its page when the toggle turns on and hides that page when it turns off. The mask
 * button only shows a toast asking the player to finish the tutorial first. ShowUiBottom opens the
 * bar at PopUI level, makes the home toggle interactable, and sets two visibility flags from the
 * global apple-login flag.
 */
using MyPackageName;
using CL;
using UnityEngine;

namespace QFramework.Example
{
    public  class VmBottomToggles : VmBase
   {
	#region Generate ApplyVmFields
	public  VmTog ToggleSnack = new VmTog(0);
    public  VmTog ToggleShop = new VmTog(1);
    public  VmTog ToggleDiamond = new VmTog(2);
    public  VmTog ToggleDividend = new VmTog(3);
    public  VmTog ToggleMy = new VmTog(4);
    public  VmTog ToggleLuckDraw = new VmTog(5);
    public  VmTog ToggleSet = new VmTog(6);
    public  VmBool ShowOnGame = new VmBool(false);
    public  VmBool ShowOnVerify = new VmBool(false);
     public VmAdjustBtn BtnMask = new VmAdjustBtn();
     public VmBool ShowBtnMask = new VmBool(false);
	#endregion
			
	
	#region Create  Template Methods
    public VmBottomToggles()
    {
        BtnMask.DelOnBtn = () => { UiCenter.Instance.ShowToast("请先完成新手教程！"); };
        ToggleSnack.DelOnTog = (bool IsOn) =>
        {
            // EventIsInHome is sent on every change, on or off, with InHome equal to the toggle
            // state. The audio flag and camera position are set after it.
            TypeEventSystem.Send<EventIsInHome>(new EventIsInHome() { InHome = IsOn });
            if (IsOn)
            {
                Debug.Log("ToggleSnack");
                CL.MonoSingleton<CL.AudioManager>.Instance.HasHomePageEffect = true;
                // Turning the home tab on resets the camera's stored old position to zero.
                MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
            }
            else
            {
                CL.MonoSingleton<CL.AudioManager>.Instance.HasHomePageEffect = false;
            }
        };
        // This local is captured by the shop handler, so its value persists across toggles for the
        // life of this instance. It starts false and becomes true whenever the full shop is shown.
        bool IsUnlockShop = false;
        ToggleShop.DelOnTog = (bool IsOn) =>
        {
            if (IsOn)
            {
                Debug.Log("ToggleShop");
                // Apple login always opens the full shop. Otherwise the external shop opens when
                // show_staple is less than Prosperity; for example, show_staple 5 and Prosperity 8
                // give the external shop. In all other cases the full shop opens.
                if (DataMng.mGlobalParams.data.is_apple_login)
                {
                    IsUnlockShop = true;
                    UiCenter.Instance.ShowShop();
                }
                else if (MonoSingleton<DataMng>.Instance.HomeIndex.data.user_data.show_staple < DataMng.mUserData.Prosperity)
                {
                    if (IsUnlockShop)
                    {
                        // Shop data is flagged for refresh only if the full shop has already been
                        // opened on this instance.
                        DataMng.DataShop.NeedUpdate = true;
                    }
                    UiCenter.Instance.ShowShopExtern();
                }
                else
                {
                    IsUnlockShop = true;
                    UiCenter.Instance.ShowShop();
                }
            }
            else
            {
                // Both shop panels are hidden, because either branch above may have opened one.
                UIKit.HidePanel<UiDemoShopView>();
                UIKit.HidePanel<UiShopExternView>();
            }
        };
        ToggleDiamond.DelOnTog = (bool IsOn) =>
        {
            if (IsOn)
            {
                Debug.Log("ToggleDiamond");
                UiCenter.Instance.ShowGetDiamond();
            }
            else
            {
                UIKit.HidePanel<UiDiamondsGet>();
            }
        };
        ToggleDividend.DelOnTog = (bool IsOn) =>
        {
            if (IsOn)
            {
                Debug.Log("ToggleDividend");
                UiCenter.Instance.ShowFriendShip();
            }
            else
            {
                UIKit.HidePanel<UiFriendship>();
            }
        };
        ToggleMy.DelOnTog = (bool IsOn) =>
        {
            if (IsOn)
            {
                Debug.Log("ToggleMy");
                UiCenter.Instance.ShowMyView();
            }
            else
            {
                UIKit.HidePanel<UiMyView>();
            }
        };
        ToggleLuckDraw.DelOnTog = (bool IsOn) =>
        {
            if (IsOn)
            {
                Debug.Log("ToggleLuckDraw");
                // The lucky wheel is opened and closed through its own view model at Common level
                // instead of through UiCenter or UIKit.
                VmCenter.GetVm<VmLuckyWheelView>().ShowUi(UILevel.Common);
            }
            else
            {
                VmCenter.GetVm<VmLuckyWheelView>().HideUi();
            }
        };
        ToggleSet.DelOnTog = (bool IsOn) =>
        {
            if (IsOn)
            {
                Debug.Log("ToggleSet");
                UiCenter.Instance.ShowMySetting();
            }
            else
            {
                UIKit.HidePanel<UiMySetting>();
            }
        };
    }

    public void ShowUiBottom()
    {
        UIKit.OpenPanel<UiBottomToggles>(UILevel.PopUI);
        ToggleSnack.Interactable.Value = true;
        // ShowOnGame and ShowOnVerify are always set to opposite values.
        ShowOnGame.Value = !DataMng.mGlobalParams.data.is_apple_login;
        ShowOnVerify.Value = DataMng.mGlobalParams.data.is_apple_login;
    }
	#endregion
   
   }
}
