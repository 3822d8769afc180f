using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源数据;
/// </summary>
[Serializable]
public class UpdateData
{
    /// <summary>
    ///根节点的名称;
    /// </summary>
    public string rootNoteName;

    /// <summary>
    ///更新的节点;
    /// </summary>
    public GameObject note;

    /// <summary>
    ///下载的路径;
    /// </summary>
    public string path;
}

/// <summary>
/// 更新资源;
/// </summary>
[ExecuteInEditMode]
public class UpdateInfo : MonoBehaviour
{
    /// <summary>
    /// 更新需要的数据;
    /// </summary>
    public List<UpdateData> updateDatas = new List<UpdateData>();
}
