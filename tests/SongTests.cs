/*
 * Checks the song players: ErgeModelControl in UI_Z's song mode and ErgeMusic in its own scene.
 * Both tests set AudioSource.time directly and then wait briefly, so lyric lines, end-of-clip
 * handling and seeks are tested at chosen positions. Seeks holds the seek rule that both players
 * must share.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The nursery rhymes: ErgeModelControl in UI_Z and ErgeMusic in its own scene.</summary>
public class SongTests : SceneTest
{
    const string Panel = "Canvas/MusicPanel/";

    /// <summary>Back 3 s, to 0 within the first 3 s; forward 3 s only while more than 5 s remain.</summary>
    static void Seeks(string player, AudioSource song)
    {
        // Each tuple is a start time, a button and the expected time within 0.1 s. For a 60 s
        // clip, 10 goes back to 7, 2 clamps to 0, 54.9 goes forward to 57.9, and 55.5 stays put
        // because only 4.5 s remain.
        foreach (var (at, button, after) in new[] { (10f, "MusicBack", 7f), (2f, "MusicBack", 0f), (song.clip.length - 5.1f, "MusicForward", song.clip.length - 2.1f), (song.clip.length - 4.5f, "MusicForward", song.clip.length - 4.5f) })
        {
            song.time = at;
            Do("send " + player + " " + button);
            Assert.Equal(after, song.time, 0.1);
        }
    }

    [Fact]
    public void ErgeModelControlPlaysTheSongLoopWithLyrics()
    {
        StartServer();
        Load("UI_Z");
        var bgm = C<AudioSource>("TestAudios/BGMAudios");
        var song = C<AudioSource>("ErgeManager");
        var preview = C<AudioSource>("ErgeManager/AlbumAudio");
        string Lyric() => C<Text>(Panel + "LRCText").text;
        // BGMVolumeIncrease first gets the background music playing, so ErgeBtn's stopping of it
        // can be checked.
        Do("send TestAudios BGMVolumeIncrease", "send ModelProxy SelectRett true", "wait 1", "send ModelProxy ErgeBtn");
        Assert.False(bgm.isPlaying);
        // The song must start between 1.9 s and 2.1 s after ErgeBtn, from near 0, with erge3.
        Do("wait 1.9");
        Assert.False(song.isPlaying);
        Do("wait 0.2");
        Assert.Equal("erge3", song.clip.name);
        Assert.True(song.isPlaying && song.time < 0.2f);
        Assert.Equal("Into My Heart", C<Text>(Panel + "Image/Image/Text/Text").text);
        song.time = 11.9f;
        Do("wait 0.2");
        Assert.Equal("Into my heart", Lyric());
        Assert.Equal("进入我的心 ", C<Text>(Panel + "TranslateText").text);
        // Setting the time 0.6 s before the end and waiting 0.2 s crosses the clip's end. erge3 is
        // followed by erge4, and after PlayErge 11 the next clip is erge0, so the list wraps.
        song.time = song.clip.length - 0.6f;
        Do("wait 0.2");
        Assert.Equal("erge4", song.clip.name);
        Do("send ErgeManager PlayErge 11");
        song.time = song.clip.length - 0.6f;
        Do("wait 0.2");
        Assert.Equal("erge0", song.clip.name);

        var album = Go(Panel + "StoryAlbumPanel").transform;
        // The album slides to x 0 on RightClick and back to 1080 on LeftClick. Choosing a song
        // with PlayErge also returns it to 1080.
        Do("send UIProxy OpenAlbum Erge", "send ErgeManager RightClick", "wait 0.5");
        Assert.Equal(0f, album.localPosition.x, 1);
        Do("send ErgeManager LeftClick", "wait 0.5");
        Assert.Equal(1080f, album.localPosition.x, 1);
        Do("send ErgeManager RightClick", "wait 0.5", "send ErgeManager PlayErge 5", "wait 0.5");
        Assert.Equal(1080f, album.localPosition.x, 1);
        Assert.Equal("erge5", song.clip.name);
        Assert.Equal("Wide  Wide As The Ocean", C<Text>(Panel + "Image/Image/Text/Text").text);
        // Straight after a new song starts, the lyric text is null.
        Assert.Null(Lyric());

        Do("send ErgeManager PauseErgeAudio");
        Assert.False(song.isPlaying);
        Assert.Equal("pause", C<Image>(Panel + "LRCText/ImagePause").sprite.name);
        Do("send ErgeManager PauseErgeAudio");
        Assert.True(song.isPlaying);
        Assert.Equal("play", C<Image>(Panel + "LRCText/ImagePause").sprite.name);

        Seeks("ErgeManager", song);

        var back = Go(Panel + "LRCText/ImageBack").transform;
        // Each ErgeControlAudioBtn moves the control strip between y 0 and -300 within 0.3 s.
        Do("send ErgeManager ErgeControlAudioBtn", "wait 0.3");
        Assert.Equal(0f, back.localPosition.y, 1);
        Do("send ErgeManager ErgeControlAudioBtn", "wait 0.3");
        Assert.Equal(-300f, back.localPosition.y, 1);

        Do("send ErgeManager OpenStoryAlbum 2");
        Assert.Equal("erge2", preview.clip.name);
        Assert.True(preview.isPlaying);
        // Previews play on AlbumAudio, whether opened by index or through Library, while the main
        // song stays erge5.
        ErgeModelControl.instance.Library(ErgeModelControl.instance.ErgeMusics[7]);
        Assert.Equal("erge7", preview.clip.name);
        Assert.Equal("erge5", song.clip.name);
        Do("send ErgeManager PauseErgeAudio", "send ErgeManager CloseStoryAlbum");
        Assert.False(album.gameObject.activeSelf);
        Assert.False(preview.isPlaying);
        Assert.True(song.isPlaying);

        // CleanText and a 2.5 s wait stop the song, bring back the background music and clear both
        // lyric and title to null.
        Do("send ErgeManager PlayErgeAudio", "send ErgeManager CleanText", "wait 2.5");
        Assert.False(song.isPlaying);
        Assert.True(bgm.isPlaying);
        Assert.Null(Lyric());
        Assert.Null(C<Text>(Panel + "Image/Image/Text/Text").text);
    }

    [Fact]
    public void ErgeMusicPlaysThreeSongs()
    {
        // PlayErgeAudio stops the BGM at once, but no clip is set until between 2.9 s and 3.1 s
        // later.
        Load("ErgeMusic", "http://127.0.0.1:1");
        var bgm = C<AudioSource>("BGM");
        var song = C<AudioSource>("ErgeMusic");
        string Title() => C<Text>("Canvas/TextName").text;
        Assert.True(bgm.isPlaying);
        Do("send ErgeMusic PlayErgeAudio 1");
        Assert.False(bgm.isPlaying);
        Do("wait 2.9");
        Assert.Null(song.clip);
        Do("wait 0.2");
        Assert.Equal("song1", song.clip.name);
        Assert.Equal("当前儿歌:How Much Is That Doggie In The Window", Title());
        song.time = 10;
        Do("wait 0.1");
        Assert.Equal("How much is that doggie in the window (arf  arf)", C<Text>("Canvas/Text").text);
        Assert.Equal("橱窗里的狗狗多少钱(汪汪)", C<Text>("Canvas/TranslateText").text);

        Do("send ErgeMusic RightClick");
        Assert.Equal("当前儿歌:Marching Along", Title());
        // Right and left clicks move the title through the three songs, and the last LeftClick
        // lands on song2.
        Do("send ErgeMusic LeftClick", "send ErgeMusic LeftClick");
        Assert.Equal("当前儿歌：Food I Like", Title());
        Do("send ErgeMusic LeftClick");
        Assert.Equal("song2", song.clip.name);
        // Unlike ErgeModelControl, ErgeMusic replays the same clip at its end, so song2 restarts
        // near 0.
        song.time = song.clip.length - 0.4f;
        Do("wait 0.1");
        Assert.Equal("song2", song.clip.name);
        Assert.True(song.isPlaying && song.time < 0.2f);

        // Index 7 plays song0.
        Do("send ErgeMusic PlayErgeAudio 7", "wait 3.1");
        Assert.Equal("song0", song.clip.name);
        song.time = 15;
        Do("wait 0.1");
        Assert.Equal("I like peaches", C<Text>("Canvas/Text").text);
        Assert.Equal("我喜欢桃子", C<Text>("Canvas/TranslateText").text);
        Do("send ErgeMusic PauseErgeAudio");
        Assert.False(song.isPlaying);
        Assert.Equal("pause", C<Image>("Canvas/Image1").sprite.name);
        Do("send ErgeMusic PauseErgeAudio");
        Assert.True(song.isPlaying);
        Assert.Equal("play", C<Image>("Canvas/Image1").sprite.name);
        Seeks("ErgeMusic", song);

        var button = Go("Canvas/Image1").transform;
        Do("send ErgeMusic ErgeControlAudioBtn", "wait 0.3");
        Assert.Equal(0f, button.localPosition.y, 1);
        song.time = 0.5f;
        // CleanText at 0.5 s slides Image1 back to -300 and clears title and lyric to null.
        Do("send ErgeMusic CleanText", "wait 0.3");
        Assert.Equal(-300f, button.localPosition.y, 1);
        Assert.Null(Title());
        Assert.Null(C<Text>("Canvas/Text").text);
    }
}
