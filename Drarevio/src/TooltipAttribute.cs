using UnityEngine;

/// <summary>
/// フィールドにツールチップを付与する属性クラス。
///
/// 整数値の enum には付与できない。
/// （Inspector上にenumを整数値で表示するバグがあるため。）
/// </summary>
public class TooltipAttribute : PropertyAttribute
{
    /// <summary>
    /// The tooltip text for the drawer to read, fixed when the attribute is constructed.
    /// </summary>
    public readonly string text;

    /// <summary>
    /// ツールチップテキストを指定して属性を初期化する。
    /// </summary>
    /// <param name="text">ツールチップテキスト</param>
    public TooltipAttribute(string text)
    {
        this.text = text;
    }
}
