/*
 * Sets the sibling Image's sprite from the SpriteName setter: plain names resolve through
 * ResManager under Sprite/, and names starting with http go to ResManager.ChangeImageSprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CL
{
    /// <summary>
    /// 按名字或网址加载图片到同一物体的 Image: 网址从网络加载, 名字从 Resources/Sprite 加载
    /// </summary>
    public class AsyncSpriteLoader : MonoBehaviour
    {
        string mSpriteName;

        public string SpriteName
        {
            get { return mSpriteName; }
            set
            {
                mSpriteName = value;
                // Null or empty stores the value but leaves the current sprite untouched.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                var image = GetComponent<Image>();
                var local = MonoSingleton<ResManager>.Instance.GetRes<Sprite>("Sprite/" + value);
                if (!value.StartsWith("http"))
                {
                    image.sprite = local;
                    return;
                }
                // For a URL, the same-named Resources lookup only fills an empty Image as a
                // placeholder before ChangeImageSprite takes over.
                if (image.sprite == null)
                {
                    image.sprite = local;
                }
                MonoSingleton<ResManager>.Instance.ChangeImageSprite(image, value);
            }
        }
    }
}
