/*
 * On each collision, plays the clip at a volume scale equal to the impact speed. It also fires a
 * Taptic impact whose strength is chosen from that speed. Retey puts the ball back where it stood
 * when last enabled.
 */
using UnityEngine;

namespace TapticPlugin
{
    [RequireComponent(typeof(Rigidbody), typeof(AudioSource))]
    public class SampleBall : MonoBehaviour
    {
        public AudioClip se;
        private Vector3 startPosition;
        private AudioSource audioSource;

        private void OnEnable()
        {
            // Recorded on every enable, so Retey returns to the position from the most recent
            // enable.
            startPosition = transform.position;
            audioSource = GetComponent<AudioSource>();
        }

        private void OnCollisionEnter(Collision collision)
        {
            float magnitude = collision.relativeVelocity.magnitude;
            audioSource.PlayOneShot(se, magnitude);
            Debug.LogFormat("hit :{0}", magnitude);

            ImpactFeedback type;
            // Below 2 gives Light, 2 up to below 5 gives Medium, and 5 or more gives Heavy; a
            // speed of 3.2 therefore plays Medium.
            if (magnitude < 2f)
            {
                type = ImpactFeedback.Light;
            }
            else if (magnitude < 5f)
            {
                type = ImpactFeedback.Medium;
            }
            else
            {
                type = ImpactFeedback.Heavy;
            }
            TapticManager.Impact(type);
        }

        public void Retey()
        {
            transform.position = startPosition;
        }
    }
}
