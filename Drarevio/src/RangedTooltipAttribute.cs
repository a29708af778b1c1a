/*
 * Attribute carrying tooltip text plus a float minimum and maximum, which a Unity property drawer
 * can read for the field it marks.
 */
using UnityEngine;

public class RangedTooltipAttribute : PropertyAttribute
{
    public readonly float min, max;
    public readonly string text;

    /// <summary>
    /// ツールチップテキストを指定して属性を初期化する。
    /// </summary>
    /// <param name="text">ツールチップテキスト</param>
    public RangedTooltipAttribute(string text, float min, float max)
    {
        this.text = text;
        this.min = min;
        this.max = max;
    }
}
