/*
 * View model for the level panel. It holds paging values (page starts at 1, with 100 per page) and
 * a back button whose handler closes UiMyLevel through UIKit when the panel's bound button is
 * clicked.
 */
using DG.Tweening;
using GameFramework;
using GameFramework.Event;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmMyLevel:VmBase
    {
        /// <summary>
        /// 总页数
        /// </summary>
        public int MaxPage;

        /// <summary>
        /// 当前页
        /// </summary>
        public int page = 1;

        /// <summary>
        /// 一页的数量
        /// </summary>
        public int size = 100;

        public VmBtn BtnBack = new VmBtn();
        public VmMyLevel() { 
            this.BtnBack.DelOnBtn = () =>
            {
                UIKit.ClosePanel<UiMyLevel>();
            };
        }

        public void UpdateVm(InfoLevel info)
        {
            
        }

    }
}
