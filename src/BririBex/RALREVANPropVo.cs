using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Describes one gift-prop effect: the sender and target, the prop type and count, and the
    /// effect's start and end points.
    /// </summary>
    public class RALREVANPropVo
    {
        public int iFromVriSuf;
        public int iToVriSuf;
        public int iTypeVriSuf;
        public int iCountVriSuf;
        public Vector3 vFromVriSuf;
        public Vector3 vToVriSuf;
        public bool bHuduVriSuf;

        /// <summary>
        /// The two Vector3 points are not set here and keep their zero defaults until assigned.
        /// </summary>
        public RALREVANPropVo(int ifrom, int ito, int itype, int count, bool hudu = true)
        {
            this.iFromVriSuf = ifrom;
            this.iToVriSuf = ito;
            this.iTypeVriSuf = itype;
            this.iCountVriSuf = count;
            this.bHuduVriSuf = hudu;
        }
    }
}
