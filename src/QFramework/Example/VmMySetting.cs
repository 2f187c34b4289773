/*
 * View model for the settings panel. The constructor attaches a handler to each button and to the
 * music toggle. UpdateVm copies the current user's details from DataMng into the bound string and
 * bool values. Most handlers push another panel through Navigation, show a toast or persist a
 * setting, and most of them set the button's Interactable back to true when done. The logout
 * handler tears down user state, singletons, panels and the map scene before switching to the
 * login procedure.
 */
using CL;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Views;
using Newtonsoft.Json;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace QFramework.Example
{
    public class VmMySetting : VmBase
    {
        //Event
        public VmBtn BtnHead = new VmBtn();
        public VmBtn BtnName = new VmBtn();
        public VmBtn BtnSocial = new VmBtn();
        public VmBtn BtnPhone = new VmBtn();
        public VmBtn BtnService = new VmBtn();
        public VmBtn BtnPrivacy = new VmBtn();
        public VmBtn BtnUpdate = new VmBtn();
        public VmBtn BtnCancelAccount = new VmBtn();
        public VmBtn BtnLogout = new VmBtn();
        public VmString SpriteIcon = new VmString();
        public VmString TxtName = new VmString();
        public VmString TxtVersion = new VmString();
        public VmString TxtPhone = new VmString();
        public VmTog TogMusic = new VmTog(false);
        public VmBool IsShowBindPhone = new VmBool();

        /// <summary>
        /// Page data that the BtnService handler passes to UiWebPage; dataPrivacy below has the
        /// same shape. Both are built when the view model is constructed, so WebUtil.domain is read
        /// at that moment, and the URL is that domain plus a fixed path with a sign query.
        /// </summary>
        UiWebPageData dataService = new UiWebPageData()
        {
            urlOrHtml = 0,
            title = "服务协议",
            strUrl = WebUtil.domain + "index/index/text?sign=agreement"
        };
        UiWebPageData dataPrivacy = new UiWebPageData()
        {
            urlOrHtml = 0,
            title = "隐私政策",
            strUrl = WebUtil.domain + "index/index/text?sign=privacy_policy"
        };
        public VmMySetting()
        {
            // Saves the choice as bgm 1 or 0, the value UiMySetting.OnInit reads back to set the
            // toggle. It then turns the AudioManager object on or off to match.
            TogMusic.DelOnTog = (IsOn) =>
            {
                CL.DataBase.Save(new MusicConfig()
                {
                    bgm = IsOn ? 1 : 0
                });
                CL.MonoSingleton<AudioManager>.SetActive(IsOn);
            };
            
            #region BtnEvent
            BtnHead.DelOnBtn = () =>
            {
                Debug.Log("BtnHead Click");
                BtnHead.Interactable.Value= true;
            };
            BtnName.DelOnBtn = () =>
            {
                Debug.Log("BtnName Click");
                BtnName.Interactable.Value = true;
            };
            BtnSocial.DelOnBtn = () =>
            {
                Debug.Log("BtnSocial Click");
                Navigation.Push<UiSocialMgr>();
                BtnSocial.Interactable.Value = true;
            };
            BtnPhone.DelOnBtn = () =>
            {
                Debug.Log("绑定手机号");
                // Opens the phone-binding panel only when the user has no mobile number; otherwise
                // it only shows a toast.
                if (DataMng.mInfoUser.data.mobile.IsNullOrEmpty())
                {
                    Navigation.Push<UiMyPhone>();

                }
                else
                {
                    UiCenter.Instance.ShowToast("已绑定手机号");
                }
            };
            BtnService.DelOnBtn = () =>
            {
                Debug.Log("BtnService Click");
                Navigation.Push<UiWebPage>(data: dataService);
                BtnService.Interactable.Value = true;
            };
            BtnPrivacy.DelOnBtn = () =>
            {
                Debug.Log("BtnPrivacy Click");
                Navigation.Push<UiWebPage>(data: dataPrivacy);
                BtnPrivacy.Interactable.Value = true;
            };
            BtnUpdate.DelOnBtn = () =>
            {
                Debug.Log("BtnUpdate Click, newVersion = " + DataMng.Instance.mNowVersion + ", UpdateVersion = " + DataMng.mGlobalParams.data._version);
                // A positive comparison result opens the version-update dialog; a zero or negative
                // result shows the up-to-date toast.
                int compareResult = CLMath.CompareVersion(DataMng.Instance.mNowVersion, DataMng.mGlobalParams.data._version);

                if(compareResult <= 0)
                {
                    UiCenter.Instance.ShowToast("当前为最新版本");
                }
                else if(compareResult > 0)
                {
                    UiCenter.Instance.ShowVersionUpdate();
                }

                BtnUpdate.Interactable.Value = true;
            };
            BtnCancelAccount.DelOnBtn = () =>
            {
                Debug.Log("注销账户");
                // Pushes the cancel panel first and then refreshes its view model through
                // UpdateInit.
                BlackBg.Push<UiMyCancel>();
                VmCenter.GetVm<VmMyCancel>().UpdateInit();
            };
            BtnLogout.DelOnBtn = () =>
            {
                #region 客户主动退出
                {
                    // Clears the token in every place that holds it and saves the user info, so
                    // the stored record no longer carries a token. This block must run before
                    // DataMng is destroyed below, because it reads
                    // MonoSingleton<DataMng>.Instance.
                    WebUtil.user_token = "";
                    ModelUser.Instance.UserId = "";

                    MonoSingleton<DataMng>.Instance.mUserInfo.user_token = "";
                    CL.DataBase.Save(MonoSingleton<DataMng>.Instance.mUserInfo);
                }
                #endregion 客户主动退出
                // Teardown order: close the panels, drop the cached view models, destroy the data
                // and timer singletons, clear the navigation history, then start unloading the Map
                // scene asynchronously.
                UIKit.CloseAllPanel();
                VmCenter.Clean();
                GameObject.Destroy(DataMng.Instance);
                GameObject.Destroy(TimeUtil.Instance);
                GameObject.Destroy(MyTimer.Instance);
                Navigation.Clear();
                SceneManager.UnloadSceneAsync("Map");
                PdLogin.IsReLogin = true;
                TypeEventSystem.Send(new EventProcedure()
                {
                    Procedure = typeof(PdLogin)
                });
                // This view model is fetched after VmCenter.Clean has run; it then gets UserAgree
                // set to true and ReActiveBtn called on it.
                var vmLogin = VmCenter.GetVm<VmLogin>();
                vmLogin.UserAgree.Value = true;
                vmLogin.ReActiveBtn();
                BtnLogout.Interactable.Value = true;
            };
            #endregion BtnEvent
        }

        public void UpdateVm()
        {
            SpriteIcon.Value = DataMng.mInfoUser.data.head_img;
            TxtName.Value = DataMng.mInfoUser.data.user_nickname;
            TxtVersion.Value = DataMng.Instance.mNowVersion;
            // A null or empty mobile number is shown as an empty string.
            TxtPhone.Value = DataMng.mInfoUser.data.mobile.IsNullOrEmpty() ? "" : DataMng.mInfoUser.data.mobile;
            // This value drives the visibility of the bind-phone row in UiMySetting.
            IsShowBindPhone.Value = DataMng.mInfoUser.data.is_bind_mobile;
            Debug.Log(DataMng.mInfoUser.data.is_bind_mobile.ToString() + ">>>>>>>>>>>>>>>");

        }
    }
}
