/*
 * Holds the signed-in player's profile as a MonoSingleton. UpdateUserInfo copies a server InfoUser
 * payload into its properties and into SocialInfo. The async methods post requests through
 * WebUtil, re-enable the VmBtn that started them once the reply arrives, and keep any needed
 * result on this object. Most properties are plain holders that other code reads and writes.
 */
using QFramework;

using UnityEngine;

public class ModelUser : MonoSingleton<ModelUser>
{
    private string mUserName = null;
    private string mUserId = null;

    private string mH5TaskUrl = null;

    public InviteInfo InviteInfo { get; set; }

    public string UserMoney { get; set; }

    public string InviteCode { get; set; }
    public string UserRealname { get; set; }

    public string UserHeadImg { get; set; }

    public string MyShareLink { get; set; }

    /// <summary>
    /// Starts at -1 and stays there until Money is first assigned; the Money getter casts this long
    /// to int.
    /// </summary>
    private long mMoney = -1;
    //绑定社交账号信息
    public SocialContactData SocialInfo = new SocialContactData();

    /// <summary>
    /// The private constructor blocks direct construction, so the object is reached through
    /// MonoSingleton&lt;ModelUser&gt;.Instance.
    /// </summary>
    private ModelUser()
    {
    }

    public string UserName
    {
        set { mUserName = value; }
        get { return mUserName; }
    }

    public string UserId
    {
        set { mUserId = value; }
        get { return mUserId; }
    }

    public string H5TaskUrl
    {
        set { mH5TaskUrl = value; }
        get { return mH5TaskUrl; }
    }

    public int Money
    {
        get { return (int)mMoney; }
        set
        {
            if (mMoney == value) return;
            mMoney = value;
        }
    }


    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// 更新用户信息
    /// </summary>
    /// <param name="info">Info.</param>
    public void UpdateUserInfo(InfoUser info)
    {
        // Reads info.data with no null check, so a reply without data throws here. user_money
        // arrives as a float and is kept as its ToString text in UserMoney.
        UserId = info.data.user_id;
        UserName = info.data.user_nickname;
        UserMoney = info.data.user_money.ToString();
        SocialInfo.wx_account = info.data.wx_account;
        SocialInfo.qq_account = info.data.qq_account;
        SocialInfo.is_visible = info.data.is_visible;
        InviteInfo = info.data.invite_info;
        InviteCode = info.data.invite_code;
        UserHeadImg = info.data.head_img;
    }

    //加速道具
    public async void AddDoubleTime(VmBtn btn)
    {
        var Json = await Singleton<WebUtil>.Instance.RequestPost<InfoHomeIndex>("index/add_double_production_time", "");
        // The button is re-enabled before success is checked, so it comes back whether or not the
        // request worked; nothing from the reply is stored.
        btn.SetEnable(true);
        if (!Json.success)
        {
            return;
        }
    }

    public async void AsyncNoticeRead(string noticeid, VmBtn btn = null)
    {
        string param = string.Format("notice_id={0}", noticeid);
        // The query text is wrapped by ExternMethod.GetJsonArgs before posting, while
        // AsyncShareLink posts its text as is.
        var Json = await Singleton<WebUtil>.Instance.RequestPost<InfoBase>("systems/read_notice", ExternMethod.GetJsonArgs(param));
        if (btn != null) btn.SetEnable(true);

        if (Json.success)
        {
            Debug.Log(noticeid + "号消息已读");
        }
    }
    
    /// <summary>
    /// 生成我的推广链接
    /// </summary>
    /// <param name="btn">Button.</param>
    /// <param name="id">Identifier.</param>
    public async void AsyncShareLink(VmBtn btn, int id)
    {
        string param = string.Format("bg_id={0}", id);
        var Json = await Singleton<WebUtil>.Instance.RequestPost<InfoShareLink>("useraddons/my_share_link", param);
        btn.SetEnable(true);
        if (Json.success)
        {
            // Only share_path is kept from the reply; share_link is not read.
            MyShareLink = Json.data.share_path;
        }
    }
}
