/*
 * Animates its object's uniform scale in one of two modes set by the Initiate methods: a one-off
 * lerp over a given time or a continuous ping-pong between two sizes. It sits under a
 * HazardController and freezes once that hazard is discovered.
 */
using Assets.Scripts.Enums;
using UnityEngine;
using ScaleMode = Assets.Scripts.Enums.ScaleMode;

namespace Assets.Scripts.Helpers
{
    public class ScaleHelper : MonoBehaviour
    {
        private float initialScale = 1f;
        private float desiredScale = 1f;

        private float time = 1f;
        private float currentTime = 1f;
        private float speed = 1f;

        private ScaleMode mode;
        private HazardController hazardController;

        private void Awake()
        {
            hazardController = transform.parent.GetComponent<HazardController>();
        }

        private void Update()
        {
            if (!hazardController.Discovered)
            {
                switch (mode)
                {
                    case ScaleMode.Lerp:

                        // A zero time still reaches the target: the first frame divides deltaTime
                        // by zero, giving infinity, which Vector3.Lerp clamps to 1; the next frame
                        // returns here.
                        if (currentTime > time)
                        {
                            return;
                        }

                        currentTime += Time.deltaTime;
                        transform.localScale = Vector3.Lerp(new Vector3(initialScale, initialScale, initialScale), new Vector3(desiredScale, desiredScale, desiredScale), currentTime / time);
                        break;
                    case ScaleMode.PingPong:
                        // Mathf.PingPong runs 0 → range → 0 on global time: with 0.1 to 0.12 at
                        // speed 0.1 the range 0.02 is reached after 0.2 s, so one full pulse takes
                        // 0.4 s.
                        var scale = Mathf.PingPong(Time.time * speed, desiredScale - initialScale) + initialScale;
                        transform.localScale = new Vector3(scale, scale, scale);
                        break;
                }
            }
        }

        public void InitiateScaleLerp(float initialScale, float desiredScale, float time)
        {
            this.initialScale = initialScale;
            this.desiredScale = desiredScale;
            this.time = time;
            currentTime = 0;
            mode = ScaleMode.Lerp;
        }

        public void InitiateScalePingPong(float minimumScale, float maximumScale, float speed)
        {
            this.initialScale = minimumScale;
            this.desiredScale = maximumScale;
            this.time = 0;
            this.currentTime = 0;
            this.speed = speed;
            mode = ScaleMode.PingPong;
        }
    }
}
