/*
 * Base shapes for server replies and list items: InfoBase holds the code, msg, time and user
 * fields shared by most reply classes, with success true only when code is 1 and NeedUpdate
 * starting true.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

using LitJson;

[Serializable]
public class InfoBase
{
    public int code;
    public string msg;
    public long time;
    public User user;

    public bool success
    {
        get
        {
            return 1 == code;
        }
    }

    //是否需要刷新
    public bool NeedUpdate = true;
}
[Serializable]
public class User
{
    //用户参数
    public  string id;
    public string user_nickname;
    public string head_img;
    public int client_type;
}

[Serializable]
public class DataBase
{

}

/// <summary>
/// 通用物品结构体
/// </summary>
[Serializable]
public class ItemBase
{
    /// <summary>
    /// 编号
    /// </summary>
    public int mId;

    /// <summary>
    /// 是否选中
    /// </summary>
    public bool mChecked;
    /// <summary>
    /// 是否展开
    /// </summary>
    public bool mIsExpand;
}
