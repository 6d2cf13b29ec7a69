// Stand-in for DOTweenAnimation (DG.Tweening): a tween of its object's local position from where
// it starts to endValueV3 over duration seconds, played forward or back.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public Vector3 endValueV3;
        public float duration = 1;
        Vector3 start;
        float progress;
        int direction;

        void Awake() { start = transform.localPosition; }

        public void DOPlayForward() { direction = 1; }
        public void DOPlayBackwards() { direction = -1; }

        void Update()
        {
            if (direction == 0) return;
            progress = Mathf.Clamp01(progress + direction * Time.deltaTime / duration);
            transform.localPosition = Vector3.Lerp(start, endValueV3, progress);
            if (progress == 0 || progress == 1) direction = 0;
        }
    }
}
