// Stand-in for the HiAR AR SDK (HiAREngine, CloudRecoBehaiour, RecoResult,
// hiscene.VideoPlayerBehaviour). No camera image is read: while recognition runs, the example's
// `scan` of a card activates that card's target content.
using UnityEngine;

public class HiAREngine : MonoBehaviour
{
    public enum DeviceDirection { DevicePotrait, DevicePotrait_Upside_Down, DeviceHorizontalLeft, DeviceHorizontalRight, UP, DOWN, LEFT, RIGHT }
    public enum Recognition { Running, Paused, Stopped }

    public static HiAREngine instance;
    public Recognition recognition = Recognition.Running;
    public DeviceDirection CameraDirection { get; private set; } = DeviceDirection.DevicePotrait;

    void Awake() { instance = this; }

    public void ResumeRecognition() { recognition = Recognition.Running; }
    public void PauseRecognition() { recognition = Recognition.Paused; }
    public void StopRecognition() { recognition = Recognition.Stopped; }
    public void ResetCameraDirection(DeviceDirection direction) { CameraDirection = direction; }

    /// <summary>The camera sees a card: while recognition runs, its target content (the card's children) becomes active in order.</summary>
    public bool Scan(Transform card)
    {
        if (recognition != Recognition.Running) return false;
        var content = new System.Collections.Generic.List<Transform>();
        for (int i = 0; i < card.childCount; i++) content.Add(card.GetChild(i));
        foreach (var t in content) t.gameObject.SetActive(true);
        return true;
    }
}

public class CloudRecoBehaiour : MonoBehaviour
{
    public static CloudRecoBehaiour instance;
    public bool isFirstRecognition = true;

    void Awake() { instance = this; }
}

public class RecoResult
{
}

namespace hiscene
{
    /// <summary>Plays when shown, and keeps its state and position (milliseconds), which runs while playing.</summary>
    public class VideoPlayerBehaviour : MonoBehaviour
    {
        public bool isPlaying;
        public int position;

        void OnEnable() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public int getCurrentPosition() { return position; }
        public void seekTo(int ms) { position = ms; }

        void Update() { if (isPlaying) position += (int)(Time.deltaTime * 1000); }
    }
}
