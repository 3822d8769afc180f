/*
 * A MonoBehaviour with no members, usable only as a component attached to a GameObject.
 */
using UnityEngine;

namespace BririBex
{
    public class RALREVANDownloadScript : MonoBehaviour { }
}
