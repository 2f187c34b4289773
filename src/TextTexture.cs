/*
 * Text whose main texture comes from its rendering material.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TextTexture : Text
{
    public override Texture mainTexture
    {
        get { return materialForRendering.mainTexture; }
    }

}
