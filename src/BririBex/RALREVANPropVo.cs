/*
 * Plain data passed with SHOW_PROP_EFFECT: four ints and a flag set by the constructor, plus vFrom
 * and vTo, which it leaves at Vector3.zero.
 */
using UnityEngine;

namespace BririBex
{
    public class RALREVANPropVo
    {
        public int iFrom;
        public int iTo;
        public int iType;
        public int iCount;
        public Vector3 vFrom;
        public Vector3 vTo;
        public bool bHudu;

        public RALREVANPropVo(int ifrom, int ito, int itype, int count, bool hudu = true)
        {
            this.iFrom = ifrom;
            this.iTo = ito;
            this.iType = itype;
            this.iCount = count;
            this.bHudu = hudu;
        }
    }
}
