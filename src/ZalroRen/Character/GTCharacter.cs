using UnityEngine;

namespace ZalroRen.Character
{
    /// <summary>
    /// The character a motion machine moves: moving motions carry it to pTargetPos.
    /// </summary>
    public class GTCharacter : MonoBehaviour
    {
        private Vector3 mTargetPos;

        public Vector3 pTargetPos
        {
            get { return mTargetPos; }
            set { mTargetPos = value; }
        }
    }
}
