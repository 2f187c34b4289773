using UnityEngine;

/// <summary>
/// Plain data holder for underline settings; fields are public and unchecked.
/// </summary>
internal class UnderlineProperty
{
    public Color _color;//颜色
    public Vector3 _position;//位置
    public float _width;//宽
    public float _height;//高
    public Vector2 _privot;//中心点位置
}
