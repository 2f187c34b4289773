// Stand-in for TMPro: TextMeshProUGUI, a text widget like UnityEngine.UI.Text.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        string mText = "";
        public virtual string text { get { return mText; } set { mText = value ?? ""; } }
        public Color32 faceColor { get; set; } = new Color32(255, 255, 255, 255);
    }

    public class TextMeshProUGUI : TMP_Text { }
}
