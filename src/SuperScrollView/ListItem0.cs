/*
 * Holds scene references for the loading tip row: root, label text, arrow and waiting icon.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SuperScrollView
{
    /// <summary>
    /// 列表末尾的加载提示项
    /// </summary>
    public class ListItem0 : MonoBehaviour
    {
        public GameObject mRoot;
        public Text mText;
        public GameObject mArrow;
        public GameObject mWaitingIcon;
    }
}
