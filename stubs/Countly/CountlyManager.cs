// Stand-in for the Countly analytics SDK's Unity component. An analytics service is not rebuilt: events are taken and
// sent nowhere, so there is never a connection in progress, and a finish callback set by the game runs on the next frame,
// as it would once the (here empty) queue had been sent.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CountlyManager : MonoBehaviour
{
    public static CountlyManager Instance { get; private set; }

    // the collector's address and the app's key: kept, never connected to
    string appHost, appKey;

    /// <summary>Whether events are being sent: never, here.</summary>
    public bool isProcessingConnection { get { return false; } }

    /// <summary>Called once when the sending of the queued events has finished.</summary>
    public Action onProcessingConnectionFinish;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }

    public void SetHostAndKey(string host, string key)
    {
        appHost = host;
        appKey = key;
    }

    /// <summary>Records a custom event: sent nowhere.</summary>
    public static void Emit(string key, long count, Dictionary<string, string> segmentation)
    {
    }

    void Update()
    {
        Action finish = onProcessingConnectionFinish;
        if (finish == null) return;
        onProcessingConnectionFinish = null;
        finish();
    }
}
