/*
 * A singleton over the six booths. OnEnable takes the ShopBase from each of the first six children
 * and reloads user info. ChangeByData pushes each DataBooth in boothList to the matching booth,
 * and the roll methods pick a random rented booth index for spawners such as SpawnWaiMai.
 */
using CL;
using UnityEngine;
using DigitalRuby.LightningBolt;
using System.Collections.Generic;
using DG.Tweening;
using DragonBones;
using QFramework;
using QFramework.Example;
using UnityEngine.UI;

public class ShopMng : QFramework.MonoSingleton<ShopMng>
{
    private ShopMng()
    {
    }

    public ShopBase[] mShops;
    
    //monobehaviour

    void Start()
    {       
        
    }

    private void OnEnable()
    {
        // The transform needs at least six children, each with a ShopBase.
        mShops = new ShopBase[6];
        CL.DataBase.Read(ref QFramework.MonoSingleton<DataMng>.Instance.mUserInfo);
        for (int i = 0; i < 6; i++)
        {
            mShops[i] = transform.GetChild(i).GetComponent<ShopBase>();
        }
    }

    /// <summary>
    /// For example, booth id 3 gives a JSON object whose booth_id is the string "3".
    /// </summary>
    public string GetJsonBoothHire(int id)
    {
        ParamBoothHire data = new ParamBoothHire()
        {
            booth_id = id.ToString(),
        };
        string dataJson = JsonUtility.ToJson(data);
        return dataJson;
    }

    public void SetStrReception()
    {
        // Builds "id:level" pairs joined by '|' for the first six booths, such as "1:2|2:1|...",
        // then drops the trailing '|'.
        string str = "";
        for (int i = 0; i < 6; i++)
        {
            int type1 = QFramework.MonoSingleton<DataMng>.Instance.mUserInfo.boothList[i].id;
            int type2 = QFramework.MonoSingleton<DataMng>.Instance.mUserInfo.boothList[i].level;
            str = str + string.Format("{0}:{1}|", type1, type2);
        }

        str = str.Remove(str.Length - 1);
    }
    //---------------

    //随机摊位
    public int RollShopIndex()
    {
        // Returns a random index of a rented booth, or -1 when no booth is rented.
        List<int> lis = new List<int>();
        CL.DataBase.Read(ref QFramework.MonoSingleton<DataMng>.Instance.mUserInfo);
        for (int i = 0, length = QFramework.MonoSingleton<DataMng>.Instance.mUserInfo.boothList.Count; i < length; i++)
        {
            if (QFramework.MonoSingleton<DataMng>.Instance.mUserInfo.boothList[i].status)
            {
                lis.Add(i);
            }
        }

        if (lis.Count > 0)
        {
            return CLMath.RollOneByArr(lis);
        }
        else
        {
            return -1;
        }
    }
    //---------------
    //获得除了最后2个摊位
    public int RollShopIndexEx2end()
    {
        List<int> lis = new List<int>();
        CL.DataBase.Read(ref QFramework.MonoSingleton<DataMng>.Instance.mUserInfo);
        // Skips the last two booths. Unlike RollShopIndex there is no -1 fallback, so an empty
        // list goes straight to CLMath.RollOneByArr.
        for (int i = 0, length = QFramework.MonoSingleton<DataMng>.Instance.mUserInfo.boothList.Count-2; i < length; i++)
        {
            if (QFramework.MonoSingleton<DataMng>.Instance.mUserInfo.boothList[i].status)
            {
                lis.Add(i);
            }
        }
        return CLMath.RollOneByArr(lis);
    }
    //---------------
    //数据改变，刷新摊位数
    public void ChangeByData()
    {
        // mShops holds six entries, so boothList must not be longer than six.
        for (int i = 0; i < QFramework.MonoSingleton<DataMng>.Instance.mUserInfo.boothList.Count; i++)
        {
            mShops[i].InitByItemStand(QFramework.MonoSingleton<DataMng>.Instance.mUserInfo.boothList[i]);                       
        }
    }
    public bool IsAllRent()
    {
        // An empty booth list counts as all rented.
        foreach (DataBooth item in QFramework.MonoSingleton<DataMng>.Instance.mUserInfo.boothList)
        {
            if (!item.status)
            {
                return false;
            }
        }
        return true;
    }
}
