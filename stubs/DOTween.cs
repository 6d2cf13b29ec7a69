// Stand-in for DOTweenAnimation (DG.Tweening): a tween of its object's local position from where
// it starts to endValueV3 over duration seconds, played forward or back. Like DOTween's own clock,
// the tween's time runs whether or not its object is shown.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public Vector3 endValueV3;
        public float duration = 1;
        Vector3 start;
        float from;
        int direction;
        float startTime;

        void Awake() { start = transform.localPosition; }

        float Progress => Mathf.Clamp01(from + direction * (Time.time - startTime) / duration);

        public void DOPlayForward() { Play(1); }
        public void DOPlayBackwards() { Play(-1); }

        void Play(int dir)
        {
            from = Progress;
            direction = dir;
            startTime = Time.time;
        }

        void Update() { transform.localPosition = Vector3.Lerp(start, endValueV3, Progress); }
    }
}
