/*
 * Caches the Animator in Start; PlayMP4 raises animator layer 1 to full weight and shows the video
 * object, while disabling this component hides the video, stops it and seeks it to 0.
 */
using UnityEngine;
using hiscene;

public class AniControl : MonoBehaviour {

    private Animator ani;
    public GameObject videoPlayer;

	void Start () {
        ani = transform.GetComponent<Animator>();
	}

   void PlayMP4()
    {
       ani.SetLayerWeight(1, 1.0f);
       videoPlayer.SetActive(true);
    }

	void Update () {

	}

    private void OnDisable()
    {
        videoPlayer.SetActive(false);
        videoPlayer.GetComponent<VideoPlayerBehaviour>().Stop();
        videoPlayer.GetComponent<VideoPlayerBehaviour>().getCurrentPosition();
        videoPlayer.GetComponent<VideoPlayerBehaviour>().seekTo(0);
    }
}
