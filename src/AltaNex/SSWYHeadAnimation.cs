/*
 * Rotates a character UI object around its z axis so that it turns toward the seat a card went to.
 * Init must run first to store the object, the local seat and a table of target angles indexed by
 * seat offset. Play turns an absolute seat into that offset and records the start and target
 * angles, and Update then eases the object toward the target each frame until it is within one
 * degree. Before any Play both angles are zero, so Update leaves the object alone.
 */
using UnityEngine;

namespace AltaNex
{
    public class SSWYHeadAnimation : MonoBehaviour
    {

        /// <summary>
        /// Target z angles in degrees, indexed by seat offset from the local player; the array
        /// length is also the seat count used to wrap negative offsets.
        /// </summary>
        private float[] angles;

        private GameObject _characterUi;

        /// <summary>
        /// Set by PlayHeadAnimation: true when the target angle is at least the start angle; it is
        /// read by SetRotation.
        /// </summary>
        private bool direction;

        /// <summary>
        /// Current and target z angles in degrees; Update only rotates while these two differ.
        /// </summary>
        private float _current;

        private float _arrived;

        private float speed = 20;

        private int currentSeat;

        public void Init(int seat, GameObject characterUi, float[] selfAngles)
        {
            _characterUi = characterUi;
            angles = selfAngles;
            currentSeat = seat;

        }

        public void Play(int arrivedSeat)
        {
            // A seat of -1 keeps offset 0 and so uses angles[0].
            int relativeSeat = 0;
            //如果是-1剩下那张牌
            if (arrivedSeat != -1)
                relativeSeat = GetRelateSeat(arrivedSeat);

            PlayHeadAnimation(angles[relativeSeat]);
        }

        //获取相对seat
        private int GetRelateSeat(int arrivedSeat)
        {
            int result = 0;

            //如果自己是第一个人
            if (currentSeat == 0)
            {
                // For seat 0 the offset equals the arrived seat, which matches the plain
                // difference.
                result = arrivedSeat;
            }  //右边的人
            else if (arrivedSeat - currentSeat > 0)
            {
                result = arrivedSeat - currentSeat;
            }//自己的牌
            else if (arrivedSeat - currentSeat == 0)
            {
                result = 0;
            }//左边的人
            else
            {
                // Wraps a negative difference: with 4 angles, local seat 2 and arrived seat 1 give
                // -1 + 4 = 3.
                result = (arrivedSeat - currentSeat) + angles.Length;
            }

            return result;
        }
        /// <summary>
        /// 播放头像的变化动画
        /// </summary>
        /// <param name="arrivedAngle">到达的角度</param>
        private void PlayHeadAnimation(float arrivedAngle)
        {
            // Unity reports eulerAngles in 0..360, so values above 180 are shifted down (270
            // becomes -90), putting the start angle in the same signed range as the angle table.
            _current = this._characterUi.transform.localRotation.eulerAngles.z;
            if (_current > 180f)
            {
                _current = _current - 360f;
            }
            _arrived = arrivedAngle;

            if (_current > _arrived)
            {
                direction = false;
            }
            else
            {
                direction = true;
            }

        }

        private void Update()
        {
            if (_current != _arrived)
            {
                // LerpAngle takes the shorter way round and closes a fraction deltaTime*5 of the
                // remaining gap each frame, so the motion slows as it nears the target.
                _current = Mathf.LerpAngle(_current, _arrived, Time.deltaTime * 5f);
                // Only z is replaced; the x and y of the existing rotation are kept.
                var temquaternion = _characterUi.transform.localRotation;
                var temvector3=temquaternion.eulerAngles;
                temvector3.z = _current;
                temquaternion.eulerAngles = temvector3;
                _characterUi.transform.localRotation = temquaternion;
                // Within one degree the stored angle is set to the target, which makes the check
                // above false and stops rotation on later frames.
                if (Mathf.Abs(_current - _arrived) < 1f)
                {
                    temvector3.z = _current;
                    temquaternion.eulerAngles = temvector3;
                    _characterUi.transform.localRotation = temquaternion;
                    _current = _arrived;
                    
                }
            }
        }


        private void SetRotationLerp()
        {
            _current = Mathf.LerpAngle(_current, _arrived, Time.deltaTime * 2.5f);
            var temquaternion = _characterUi.transform.localRotation;
            var temvector3 = temquaternion.eulerAngles;
            temvector3.z = _current;
            temquaternion.eulerAngles = temvector3;
            _characterUi.transform.localRotation = temquaternion;
            if (Mathf.Abs(_current - _arrived) < 1f)
            {
                temvector3.z = _current;
                temquaternion.eulerAngles = temvector3;
                _characterUi.transform.localRotation = temquaternion;

                CancelInvoke("SetRotationLerp");
            }
        }
        private void SetRotation()
        {
            if (direction)
            {
                _current += speed * Time.deltaTime;
            }
            else
            {
                _current -= speed * Time.deltaTime;
            }
            var temquaternion = _characterUi.transform.localRotation;
            var temvector3 = temquaternion.eulerAngles;
            temvector3.z = _current;
            temquaternion.eulerAngles = temvector3;
            _characterUi.transform.localRotation = temquaternion;
            if (direction && _current > _arrived || !direction && _current < _arrived)
            {
                temvector3.z = _current;
                temquaternion.eulerAngles = temvector3;
                _characterUi.transform.localRotation = temquaternion;
                CancelInvoke("SetRotation");
            }
        }
    }
}
