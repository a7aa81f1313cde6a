/*
 * Plays a timed message sequence: once begun, each frame sends every step whose time has passed to
 * the receiver, then goes idle after the last.
 */
using UnityEngine;

namespace JointItems
{
    public class JointItemSequenceAction : MonoBehaviour
    {
        public GameObject receiver;

        // When each step comes, and the message it sends to the receiver.
        public float[] stepTimes;
        public string[] stepMessages;

        /// <summary>
        /// A step of -1 means idle, so BeginSequenceAction is ignored while a sequence runs.
        /// </summary>
        private int step = -1;
        private float passed;

        public void BeginSequenceAction()
        {
            if (step < 0)
            {
                step = 0;
                passed = 0;
            }
        }

        void Update()
        {
            if (step < 0)
            {
                return;
            }
            passed += Time.deltaTime;
            // The loop lets one long frame send several steps in order; a 3-second first frame
            // sends the steps at 0 and 2.
            while (step < stepTimes.Length && passed >= stepTimes[step])
            {
                receiver.SendMessage(stepMessages[step]);
                step++;
            }
            if (step == stepTimes.Length)
            {
                step = -1;
            }
        }
    }
}
