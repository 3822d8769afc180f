using UnityEngine;

/// <summary>
/// Where the program reports errors it caught and went on from.
/// </summary>
public class RALREVANError
{
    public static readonly RALREVANError instance = new RALREVANError();

    public void Warning(string msg)
    {
        Debug.LogWarning(msg);
    }
}
