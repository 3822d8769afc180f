using UnityEngine;

/// <summary>
/// 麻将界面布局信息
/// </summary>
public class SSWYPBPositionInfo
{
    /// <summary>
    /// 玩家信息的位置
    /// </summary>
    public Transform PlayerPosition;

    /// <summary>
    /// 落牌区域的位置
    /// </summary>
    public Transform DowncardPosition;

    /// <summary>
    /// 手牌区域的位置
    /// </summary>
    public Transform HandcardPosition;

    /// <summary>
    /// 打牌区域的位置
    /// </summary>
    public Transform PlaycardDownPosition;

    /// <summary>
    /// Parent of the single played-tile object shown by ShowPlaycard.
    /// </summary>
    public Transform PlaycardPosition;

    /// <summary>
    /// Must contain cardEvent/Label and huEvent/Label children.
    /// </summary>
    public Transform EventPosition;
}
