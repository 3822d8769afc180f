/// <summary>
/// 附近的人---包含县类中，包括地浅标类
/// </summary>

using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

[Serializable]
public class RALREVANNearby
{



    /// <summary>
    /// Top of a three-level tree: cities hold areas, and areas hold landmarks. The constructor
    /// starts the list empty rather than null.
    /// </summary>
    public List<city> listcity;

    public RALREVANNearby()
    {
        listcity = new List<city>();

    }
}

/// <summary>
/// 城市
/// </summary>
[Serializable]
public class city
{
    public string ID;

    public string Name;

    public List<Area> listArea;
    
    public city()
    {
        ID = string.Empty;
        Name = string.Empty;
        listArea = new List<Area>();


    }

}

/// <summary>
/// 区域
/// </summary>
[Serializable]
public class Area
{

    public string ID;

    public string Name;

    public List<landmark> listlandmark;


    public Area()
    {


        // Only the list is set up here. ID and Name stay null, unlike in city and landmark, which
        // start them as empty strings.
        listlandmark = new List<landmark>();

    }
}

/// <summary>
/// 地浅标类
/// </summary>
[Serializable]
public class landmark
{
    public string ID;

    public string Name;


    public landmark()
    {
        ID = string.Empty;
        Name = string.Empty;
    }
}
