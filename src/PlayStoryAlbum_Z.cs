/*
 * Passes the current text of the assigned label to StoryAlbumLoadStory_Z's PlayStory each time
 * PlayStory is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayStoryAlbum_Z : MonoBehaviour {
   

    public Text text;
    private string content;
    

    /// <summary>
    /// 播放故事
    /// </summary>
    public void PlayStory()
    {
        
            content = text.text;

            StoryAlbumLoadStory_Z.instance.PlayStory(content);   
    }
}
