/*
 * Same hand row as the base layout, with 38-unit card spacing.
 */
using UnityEngine;

public class SSWYPBHandcard_thd : SSWYPBHandcard
{
    public SSWYPBHandcard_thd(GameObject root, GameObject target, int seat) : base(root,target,seat)
    {
        width = 38;
    }
}
