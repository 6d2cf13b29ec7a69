/*
 * Plays a fixed list of twelve children's songs on one AudioSource. It shows timed English lyrics
 * and their translations, scrolls the song title across the panel, and moves to the next song when
 * the current one ends. PlayErge is the single entry point that picks a song: it raises one flag
 * in isPlay, loads the matching clip and restarts playback. Update reads the audio source's
 * playback time each frame and writes the line whose time window holds it. PlayErgeAudio and
 * CleanText open and close a session around this and pause or resume a separate BGM source. A
 * second AudioSource plays album clips independently.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// MonoBehaviour that exposes itself through a static instance. It expects ergePanel, ErgeMusics,
/// BGM and both sprites set in the Inspector. It also expects an AudioSource on the same GameObject
/// and a child named AlbumAudio that has its own AudioSource.
/// </summary>
public class ErgeModelControl : MonoBehaviour {

	//ErgeMusics [0] 食物；
	//ErgeMusics [1] 橱窗里的狗狗
	//ErgeMusics [2] 前进行进曲
	//ErgeMusics [3] 进入我心
	//ErgeMusics [4] 崇拜大君主
	//ErgeMusics [5] 充满大海
	//ErgeMusics [6] 我是主的军队
	//ErgeMusics [7] 开心时拍拍手
	//ErgeMusics [8] 苹果歌
	//ErgeMusics [9] 你饿了么
	//ErgeMusics [10] 树林中的小屋
	//ErgeMusics [11] 划船
	public static ErgeModelControl instance;
	/// <summary>
	/// Root of the song UI; every other Transform and Text below is found by path under it in
	/// Awake.
	/// </summary>
	public Transform ergePanel;
	/// <summary>
	/// Scrolling title object; Update moves it every frame and wraps it back to merryGR.
	/// </summary>
	Transform songName;
	Transform imageBack;
	Transform imageForward;
	Transform imagePause;

	public Sprite spritePlay;
	public Sprite spritePause;
	/// <summary>
	/// Indexed by song number 0 to 11, as listed in the comments above; PlayErge and OpenStoryAlbum
	/// index it directly, so it needs at least twelve entries.
	/// </summary>
	public AudioClip[] ErgeMusics;
	/// <summary>
	/// Receives the current English lyric line from Update; cleared whenever a song starts or the
	/// session closes.
	/// </summary>
	Text lrcText;
	Text nameText;
	/// <summary>
	/// Receives the translation that pairs with the line in lrcText; Update always writes the two
	/// together.
	/// </summary>
	Text translateText;

	/// <summary>
	/// Tweens on the back, pause and forward buttons; ErgeControlAudioBtn plays all three forward
	/// or backward together.
	/// </summary>
	DOTweenAnimation tweenAni1;
	DOTweenAnimation tweenAni2;
	DOTweenAnimation tweenAni3;
	/// <summary>
	/// Tween on StoryAlbumPanel; played backwards by LeftClick, and so on every PlayErge call.
	/// </summary>
	DOTweenAnimation ergeAlbumPanel;

	/// <summary>
	/// Background music; paused when a song session starts in PlayErgeAudio and resumed in
	/// CleanText.
	/// </summary>
	public AudioSource BGM;
	/// <summary>
	/// Song player on this GameObject. Its time and clip drive every lyric and end-of-song check in
	/// Update.
	/// </summary>
	AudioSource ErgeAudios;
	/// <summary>
	/// Separate source for album playback, so album clips do not change the song clip or its
	/// playback time.
	/// </summary>
	AudioSource libraryaudio;

	bool isBGMPlaying;
	/// <summary>
	/// True while the three control buttons are tweened forward. It is toggled only by
	/// ErgeControlAudioBtn, and CleanText reverses the tweens without resetting it.
	/// </summary>
	bool isShow;
	/// <summary>
	/// Local position the scrolling title jumps back to after it passes x = -1000.
	/// </summary>
	Vector3 merryGR = new Vector3 (600, 0, 0);
	/// <summary>
	/// One flag per song. PlayErge clears all flags and then sets at most one, so Update fills
	/// lyrics for only that song.
	/// </summary>
	bool[] isPlay = new bool[12];
	bool isPlaying1;
	bool isPlaying2;
	bool isPlaying3;
	bool isPlaying4;
	bool isPlaying5;
	bool isPlaying6;
	bool isPlaying7;
	bool isPlaying8;
	bool isPlaying9;
	bool isPlaying10;
	bool isPlaying11;
	bool isPlaying12;

	/// <summary>
	/// Caches components by hierarchy path. A renamed or moved child makes Find return null, and
	/// the GetComponent call that follows then throws, so the paths must match the scene.
	/// </summary>
	void Awake(){
		instance = this;
		// The title Text is the child one level below songName, while songName itself also carries
		// a Text that Update reads for its position.
		nameText = ergePanel.Find ("Image/Image/Text/Text").GetComponent<Text> ();
		songName = ergePanel.Find ("Image/Image/Text");
		lrcText = ergePanel.Find ("LRCText").GetComponent<Text> ();
		translateText = ergePanel.Find ("TranslateText").GetComponent<Text> ();
		imageBack = ergePanel.Find ("LRCText/ImageBack");
		imagePause = ergePanel.Find ("LRCText/ImagePause");
		imageForward = ergePanel.Find ("LRCText/ImageForward");
		// Each button object must carry a DOTweenAnimation component, or the tween field stays
		// null and ErgeControlAudioBtn returns early.
		tweenAni1 = imageBack.GetComponent<DOTweenAnimation> ();
		tweenAni2 = imagePause.GetComponent<DOTweenAnimation> ();
		tweenAni3 = imageForward.GetComponent<DOTweenAnimation> ();
		// The song source must sit on this same GameObject; the album source is a named child of
		// it.
		ErgeAudios = transform.GetComponent<AudioSource> ();
		libraryaudio = transform.Find ("AlbumAudio").GetComponent<AudioSource> ();
		ergeAlbumPanel = ergePanel.Find ("StoryAlbumPanel").GetComponent<DOTweenAnimation> ();
	}

	/// <summary>
	/// Runs every frame. It scrolls the title, then runs the lyric block of whichever song flag is
	/// set. Each block is a chain of independent ifs on ErgeAudios.time with strict bounds. Where
	/// windows overlap, the last matching block's text is what stays shown. A time exactly on a
	/// boundary matches neither block, so the previous frame's text remains.
	/// </summary>
	void Update(){
		// Translate uses the title's own local axes by default, so the step is this object's right
		// vector scaled by -1.8 and applied once per frame. The scroll speed therefore follows the
		// frame rate.
		songName.transform.Translate (-transform.right * 1.8f);
		// Wrap check: once the title's local x drops below -1000, it is snapped to merryGR at x =
		// 600 and scrolls across again.
		if (songName.GetComponent<Text> ().rectTransform.localPosition.x < -1000) {
			songName.GetComponent<Text> ().rectTransform.localPosition = merryGR;
		}

		// Song 0. Lyrics start at 3.0 s; before that both texts stay empty because PlayErge
		// cleared them. Example: at time 9.0 the window 8.67 to 10.59 matches and shows the second
		// line.
		if (isPlay [0]) {
			if (ErgeAudios.time < 8.67f && ErgeAudios.time > 3.0f) {
				lrcText.text = "儿童歌曲 - food i like";
				translateText.text = "我喜欢的食物";
			} 
			if (ErgeAudios.time < 10.59f&& ErgeAudios.time > 8.67f) {
				lrcText.text = "peaches peaches";
				translateText.text = "桃子  桃子";
			}
			if (ErgeAudios.time < 12.77f && ErgeAudios.time > 10.59f) {
				lrcText.text = "do you like them";
				translateText.text = "你喜欢吗";
			}
			if (ErgeAudios.time < 14.58f && ErgeAudios.time > 12.77f) {
				lrcText.text = "peaches peaches";
				translateText.text = "桃子  桃子";
			}
			if (ErgeAudios.time < 16.6f && ErgeAudios.time > 14.58f) {
				lrcText.text = "I like peaches";
				translateText.text = "我喜欢桃子";
			}
			if (ErgeAudios.time < 18.57f && ErgeAudios.time > 16.6f) {
				lrcText.text = "peaches peaches";
				translateText.text = "桃子  桃子";
			}
			if (ErgeAudios.time < 20.69f && ErgeAudios.time > 18.57f) {
				lrcText.text = "I very love these";
				translateText.text = "我非常喜欢";
			}
			if (ErgeAudios.time < 23.69f && ErgeAudios.time > 20.69f) {
				lrcText.text = "yum yum yum yum yum";
				translateText.text = "嗯..嗯..嗯..嗯..嗯";
			}
			// End of song: when less than half a second remains, the next song starts. With a 25 s
			// clip, time 24.6 leaves 0.4, which triggers the switch, while 24.4 leaves 0.6 and
			// does not.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				print ("播完重播");
				// Song 0 hands off to song 1. PlayErge resets time to 0 and moves the flag, so
				// from the next frame only song 1's block runs.
				PlayErge (1);
			}
		} 

		// Song 1 lyric timing. Example: at time 45.0 the long window 41.32 to 54.74 matches, so
		// one line is held through the instrumental gap.
		if (isPlay [1]) {
			if (ErgeAudios.time < 9.69f && ErgeAudios.time > 3.0f) {
				lrcText.text = "儿童歌曲 - How Much Is That Doggie In The Window";
				translateText.text = "橱窗里的狗狗多少钱";
			} 
			if (ErgeAudios.time < 14.11f && ErgeAudios.time > 9.69f) {
				lrcText.text = "How much is that doggie in the window (arf  arf)";
				translateText.text = "橱窗里的狗狗多少钱(汪汪)";
			}
			if (ErgeAudios.time < 18.69f && ErgeAudios.time > 14.11f) {
				lrcText.text = "The one with the waggley tail";
				translateText.text = "那只摇着尾巴的狗狗";
			}
			if (ErgeAudios.time < 23.21f && ErgeAudios.time > 18.69f) {
				lrcText.text = "How much is that doggie in the window (arf  arf)";
				translateText.text = "橱窗里的狗狗多少钱(汪汪)";
			}
			if (ErgeAudios.time < 27.79f && ErgeAudios.time > 23.21f) {
				lrcText.text = "I do hope that doggie's for sale";
				translateText.text = "我真希望这只小狗能上架出售";
			}
			if (ErgeAudios.time < 32.42f && ErgeAudios.time > 27.79f) {
				lrcText.text = "I must take a trip to California";
				translateText.text = "我将要去加利福尼亚出差";
			}
			if (ErgeAudios.time < 36.85f && ErgeAudios.time > 32.42f) {
				lrcText.text = "And leave my poor sweetheart alone";
				translateText.text = "让我可怜的爱人独自一人";
			}
			if (ErgeAudios.time < 41.32f && ErgeAudios.time > 36.85f) {
				lrcText.text = "If he has a dog he won't be lonesome";
				translateText.text = "如果他有一只狗，他就不会寂寞";
			}
			if (ErgeAudios.time < 54.74f && ErgeAudios.time > 41.32f) {
				lrcText.text = "And the doggie will have a good home";
				translateText.text = "小狗也会有一个很好的家";
			}
			if (ErgeAudios.time < 59.07f && ErgeAudios.time > 54.74f) {
				lrcText.text = "I read in the papers there are robbers (roof  roof)";
				translateText.text = "我在报上看到有强盗(屋顶 屋顶)";
			}
			if (ErgeAudios.time < 63.58f && ErgeAudios.time > 59.07f) {
				lrcText.text = "With flashlights that shine in the dark";
				translateText.text = "闪烁的灯光在黑暗中闪闪发光";
			}
			if (ErgeAudios.time < 67.71f && ErgeAudios.time > 63.58f) {
				lrcText.text = "My love needs a doggie to protect him";
				translateText.text = "我的爱人需要一个小狗来保护他";
			}
			if (ErgeAudios.time < 72.35f && ErgeAudios.time > 67.71f) {
				lrcText.text = "And scare them away with one bark";
				translateText.text = "狗叫会将他们吓跑";
			}
			if (ErgeAudios.time < 76.78f && ErgeAudios.time > 72.35f) {
				lrcText.text = "I don't want a bunny or a kitty";
				translateText.text = "我不想要兔子或小猫";
			}
			if (ErgeAudios.time < 81.21f && ErgeAudios.time > 76.78f) {
				lrcText.text = "I don't want a parrot that talks";
				translateText.text = "我不想要会说话的鹦鹉";
			}
			if (ErgeAudios.time < 85.48f && ErgeAudios.time > 81.21f) {
				lrcText.text = "I don't want a bowl of little fishies";
				translateText.text = "我不想要一缸小鱼";
			}
			if (ErgeAudios.time < 89.71f && ErgeAudios.time > 85.48f) {
				lrcText.text = "He can't take a goldfish for a walk";
				translateText.text = "他不能带一条金鱼出去散步";
			}
			if (ErgeAudios.time < 94.14f && ErgeAudios.time > 89.71f) {
				lrcText.text = "How much is that doggie in the window (arf  arf)";
				translateText.text = "橱窗里的狗狗多少钱(汪汪)";
			}
			if (ErgeAudios.time < 98.47f && ErgeAudios.time > 94.14f) {
				lrcText.text = "The one with the waggley tail";
				translateText.text = "那只摇着尾巴的狗狗";
			}
			if (ErgeAudios.time < 102.71f && ErgeAudios.time > 98.47f) {
				lrcText.text = "How much is that doggie in the window (arf  arf)";
				translateText.text = "橱窗里的狗狗多少钱(汪汪)";
			}
			if (ErgeAudios.time < 106.71f && ErgeAudios.time > 102.71f) {
				lrcText.text = "I do hope that doggie's for sale";
				translateText.text = "我真希望这只小狗能上架出售";
			}
			// Song 1 hands off to song 2 once under 0.5 s remain.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (2);
			}
		} 

		// Song 2. The title line is shown from 3.0 s until 17.0 s, a fourteen-second window
		// covering the intro.
		if (isPlay [2]) {
			if (ErgeAudios.time < 17.00f && ErgeAudios.time > 3.0f) {
				lrcText.text = "Marching Along - Kids Choir";
				translateText.text = "前进 - 儿童合唱团";
			} 
			if (ErgeAudios.time < 21.13f && ErgeAudios.time > 17.0f) {
				lrcText.text = "Oh there ain't children marching along";
				translateText.text = "Oh,大家不再是小孩了，前进 ";
			}
			if (ErgeAudios.time < 24.95f && ErgeAudios.time > 21.13f) {
				lrcText.text = "Marching along marching along";
				translateText.text = "前进  前进 ";
			}
			if (ErgeAudios.time < 29.21f && ErgeAudios.time > 24.95f) {
				lrcText.text = "Oh there ain't children marching along";
				translateText.text = "Oh,大家不再是小孩了，前进";
			}
			if (ErgeAudios.time < 32.73f && ErgeAudios.time > 29.21f) {
				lrcText.text = "Talking about the welcome day";
				translateText.text = "谈论着迎新日";
			}
			if (ErgeAudios.time < 37.21f && ErgeAudios.time > 32.73f) {
				lrcText.text = "I help my mother in the morning";
				translateText.text = "早上我和妈妈一起做家务";
			}
			if (ErgeAudios.time < 40.91f && ErgeAudios.time > 37.21f) {
				lrcText.text = "Marching along marching along";
				translateText.text = "前进  前进";
			}
			if (ErgeAudios.time < 45.21f && ErgeAudios.time > 40.91f) {
				lrcText.text = "I help my mother in the morning";
				translateText.text = "早上我和妈妈一起做家务";
			}
			if (ErgeAudios.time < 48.72f && ErgeAudios.time > 45.21f) {
				lrcText.text = "Talking about the welcome day";
				translateText.text = "谈论着迎新日";
			}
			if (ErgeAudios.time < 53.14f && ErgeAudios.time > 48.72f) {
				lrcText.text = "Oh there ain't children marching along";
				translateText.text = "Oh,大家不再是小孩了，前进";
			}
			if (ErgeAudios.time < 56.96f && ErgeAudios.time > 53.14f) {
				lrcText.text = "Marching along marching along";
				translateText.text = "前进  前进";
			}
			if (ErgeAudios.time < 61.17f && ErgeAudios.time > 56.96f) {
				lrcText.text = "Oh there ain't children marching along";
				translateText.text = "Oh,大家不再是小孩了，前进";
			}
			if (ErgeAudios.time < 64.88f && ErgeAudios.time > 61.17f) {
				lrcText.text = "Talking about the welcome day";
				translateText.text = "oh，难道你不想离开pyonder";
			}
			if (ErgeAudios.time < 69.24f && ErgeAudios.time > 64.88f) {
				lrcText.text = "Oh don't you want leave a pyonder";
				translateText.text = "oh，难道你不想离开pyonder";
			}
			if (ErgeAudios.time < 72.92f && ErgeAudios.time > 69.24f) {
				lrcText.text = "Marching along marching along";
				translateText.text = "前进  前进";
			}
			if (ErgeAudios.time < 77.22f && ErgeAudios.time > 72.92f) {
				lrcText.text = "Oh don't you want leave a pyonder";
				translateText.text = "oh，难道你不想离开pyonder";
			}
			if (ErgeAudios.time < 80.88f && ErgeAudios.time > 77.22f) {
				lrcText.text = "Talking about the welcome day";
				translateText.text = "谈论着迎新日";
			}
			if (ErgeAudios.time < 85.22f && ErgeAudios.time > 80.88f) {
				lrcText.text = "Oh there ain't children marching along";
				translateText.text = "Oh,大家不再是小孩了，前进";
			}
			if (ErgeAudios.time < 88.93f && ErgeAudios.time > 85.22f) {
				lrcText.text = "Marching along marching along";
				translateText.text = "前进  前进";
			}
			if (ErgeAudios.time < 93.20f && ErgeAudios.time > 88.93f) {
				lrcText.text = "Oh there ain't children marching along";
				translateText.text = "Oh,大家不再是小孩了，前进";
			}
			if (ErgeAudios.time < 97.29f && ErgeAudios.time > 93.20f) {
				lrcText.text = "Talking about the welcome day";
				translateText.text = "谈论着迎新日";
			}
			// The last window ends at 100.0 s. Any time after that, up to the clip's end, keeps
			// the last line shown.
			if (ErgeAudios.time < 100.00f && ErgeAudios.time > 97.29f) {
				lrcText.text = "Talking about the welcome day";
				translateText.text = "谈论着迎新日";
			}
			// Song 2 hands off to song 3.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (3);
			}
		} 

		// Song 3 lyric timing. Example: at 38.0 s the window 35.61 to 40.00 matches.
		if (isPlay [3]) {
			if (ErgeAudios.time < 9.7f && ErgeAudios.time > 3.0f) {
				lrcText.text = "Into My Heart - Golden Book";
				translateText.text = "深入我心-黄金之书";
			} 
			if (ErgeAudios.time < 14.13f && ErgeAudios.time > 9.7f) {
				lrcText.text = "Into my heart";
				translateText.text = "进入我的心 ";
			}
			if (ErgeAudios.time < 17.74f && ErgeAudios.time > 14.13f) {
				lrcText.text = "Into my heart";
				translateText.text = "进入我的心 ";
			}
			if (ErgeAudios.time < 21.84f && ErgeAudios.time > 17.74f) {
				lrcText.text = "Come into my heart";
				translateText.text = "进入我的心";
			}
			if (ErgeAudios.time < 26.38f && ErgeAudios.time > 21.84f) {
				lrcText.text = "Lord jesus";
				translateText.text = "主耶稣";
			}
			if (ErgeAudios.time < 31.19f && ErgeAudios.time > 26.38f) {
				lrcText.text = "Come in today";
				translateText.text = "今天进来";
			}
			if (ErgeAudios.time < 35.61f && ErgeAudios.time > 31.19f) {
				lrcText.text = "Come in to stay";
				translateText.text = "进来就待在这里";
			}
			if (ErgeAudios.time < 40.00f && ErgeAudios.time > 35.61f) {
				lrcText.text = "Come into my heart";
				translateText.text = "进入我的内心";
			}
			if (ErgeAudios.time < 44.61f && ErgeAudios.time > 40.00f) {
				lrcText.text = "Lord jesus";
				translateText.text = "主耶稣";
			}
			if (ErgeAudios.time < 48.95f && ErgeAudios.time > 44.61f) {
				lrcText.text = "Come in today";
				translateText.text = "今天进来";
			}
			if (ErgeAudios.time < 53.7f && ErgeAudios.time > 48.95f) {
				lrcText.text = "Come in to stay";
				translateText.text = "进来就待在这里";
			}
			if (ErgeAudios.time < 58.05f && ErgeAudios.time > 53.7f) {
				lrcText.text = "Come into my heart";
				translateText.text = "进入我的内心";
			}
			if (ErgeAudios.time < 61.88f && ErgeAudios.time > 58.05f) {
				lrcText.text = "Lord jesus";
				translateText.text = "主耶稣";
			}
			// Song 3 hands off to song 4 once under 0.5 s remain.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (4);
			}
		} 

		// Song 4 lyric timing. Example: at 30.0 s the long window 29.36 to 41.04 matches and holds
		// a single line for about twelve seconds.
		if (isPlay [4]) {
			if (ErgeAudios.time < 12.77f && ErgeAudios.time > 3.0f) {
				lrcText.text = "Oh Worship The King - Kids Choir";
				translateText.text = "哦，崇拜国王——孩子合唱团";
			} 
			if (ErgeAudios.time < 18.25f && ErgeAudios.time > 12.77f) {
				lrcText.text = "Oh worship the King all glorious above";
				translateText.text = "哦，崇拜国王，这一切都是光荣的";
			}
			if (ErgeAudios.time < 23.86f && ErgeAudios.time > 18.25f) {
				lrcText.text = "Our shield and defender the ancient of days";
				translateText.text = "噢，感激地唱着他的力量和他的爱";
			}
			if (ErgeAudios.time < 29.36f && ErgeAudios.time > 23.86f) {
				lrcText.text = "Our shield and defender the ancient of days";
				translateText.text = "我们的盾牌和守卫者，远古时代";
			}
			if (ErgeAudios.time < 41.04f && ErgeAudios.time > 29.36f) {
				lrcText.text = "Pavilioned in splendor and girded with praise";
				translateText.text = "富丽堂皇的亭子，充满了赞美";
			}
			if (ErgeAudios.time < 46.35f && ErgeAudios.time > 41.04f) {
				lrcText.text = "Thy bountiful care what tongue can recite";
				translateText.text = "你所有的关心";
			}
			if (ErgeAudios.time < 51.94f && ErgeAudios.time > 46.35f) {
				lrcText.text = "It breathes in the air it shines in the light";
				translateText.text = "进来就待在这里";
			}
			if (ErgeAudios.time < 57.50f && ErgeAudios.time > 51.94f) {
				lrcText.text = "It streams from the hills it descends to the plain";
				translateText.text = "它在空气中透出光芒，从山顶流落到平原";
			}
			if (ErgeAudios.time < 63.25f && ErgeAudios.time > 57.50f) {
				lrcText.text = "And sweetly distills in the dew and the rain";
				translateText.text = "在露水和雨水中甜甜地蒸发";
			}
			if (ErgeAudios.time < 68.81f && ErgeAudios.time > 63.25f) {
				lrcText.text = "Our shield and defender the ancient of days";
				translateText.text = "我们的盾牌和防御者是远古时代的";
			}
			if (ErgeAudios.time < 74.00f && ErgeAudios.time > 68.81f) {
				lrcText.text = "Pavilioned in splendor and girded with praise";
				translateText.text = "富丽堂皇的亭子，充满了赞美";
			}
			// Song 4 hands off to song 5.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (5);
			}
		} 

		// Song 5 lyric timing. Example: at 45.0 s the window 40.94 to 54.06 matches and holds one
		// short line through a long stretch.
		if (isPlay [5]) {
			if (ErgeAudios.time < 14.07f && ErgeAudios.time > 3.0f) {
				lrcText.text = "Wide  Wide As The Ocean - Kids Choir";
				translateText.text = "宽如大海——儿童合唱团";
			} 
			if (ErgeAudios.time < 22.01f && ErgeAudios.time > 14.07f) {
				lrcText.text = "Wide wide as the ocean high as the heaven above";
				translateText.text = "宽如大海，高如天堂";
			}
			if (ErgeAudios.time < 29.97f && ErgeAudios.time > 22.01f) {
				lrcText.text = "Deep deep as the deepest sea is my Savior's love";
				translateText.text = "我的救世主的爱有如最深的大海";
			}
			if (ErgeAudios.time < 37.96f && ErgeAudios.time > 29.97f) {
				lrcText.text = "I though so unworthy still am a child of his care";
				translateText.text = "作为一个小孩得到如此关爱我想是不值得的";
			}
			if (ErgeAudios.time < 40.94f && ErgeAudios.time > 37.96f) {
				lrcText.text = "For his word teaches me that his love";
				translateText.text = "因为他的话告诉我他的爱";
			}
			if (ErgeAudios.time < 54.06f && ErgeAudios.time > 40.94f) {
				lrcText.text = "Reaches me everywhere";
				translateText.text = "无处不在";
			}
			if (ErgeAudios.time < 61.96f && ErgeAudios.time > 54.06f) {
				lrcText.text = "Wide wide as the ocean high as the heaven above";
				translateText.text = "宽如大海，高如天堂";
			}
			if (ErgeAudios.time < 69.93f && ErgeAudios.time > 61.96f) {
				lrcText.text = "Deep deep as the deepest sea is my Savior's love";
				translateText.text = "我的救世主的爱有如最深的大海";
			}
			if (ErgeAudios.time < 77.92f && ErgeAudios.time > 69.93f) {
				lrcText.text = "I though so unworthy still am a child of his care";
				translateText.text = "作为一个小孩得到如此关爱我想是不值得的";
			}
			if (ErgeAudios.time < 81.02f && ErgeAudios.time > 77.92f) {
				lrcText.text = "For his word teaches me that his love";
				translateText.text = "因为他的话告诉我他的爱";
			}
			if (ErgeAudios.time < 85.86f && ErgeAudios.time > 81.02f) {
				lrcText.text = "Reaches me everywhere";
				translateText.text = "无处不在";
			}
			if (ErgeAudios.time < 89.01f && ErgeAudios.time > 85.86f) {
				lrcText.text = "For his word teaches me that his love";
				translateText.text = "因为他的话告诉我他的爱";
			}
			if (ErgeAudios.time < 92.00f && ErgeAudios.time > 89.01f) {
				lrcText.text = "Reaches me everywhere";
				translateText.text = "无处不在";
			}
			// Song 5 hands off to song 6.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (6);
			}
		} 

		// Song 6 lyric timing. The verse windows repeat with shorter gaps each time. Example: at
		// 71.0 s the window 70.24 to 72.01 matches.
		if (isPlay [6]) {
			if (ErgeAudios.time < 9.56f && ErgeAudios.time > 3.0f) {
				lrcText.text = "I'm In The Lord's Army - Kids Praise Co.";
				translateText.text = "我是上帝的军队——儿童合唱团";
			} 
			if (ErgeAudios.time < 13.79f && ErgeAudios.time > 9.56f) {
				lrcText.text = "I may never march in the infantry";
				translateText.text = "我也许永不会在步兵中行进";
			}
			if (ErgeAudios.time < 15.78f && ErgeAudios.time > 13.79f) {
				lrcText.text = "Ride in the cavalry";
				translateText.text = "骑兵中骑行";
			}
			if (ErgeAudios.time < 17.77f && ErgeAudios.time > 15.78f) {
				lrcText.text = "Shoot the artillery";
				translateText.text = "炮兵中射击";
			}
			if (ErgeAudios.time < 21.78f && ErgeAudios.time > 17.77f) {
				lrcText.text = "I may never fly over the enemy";
				translateText.text = "我也许永不会飞越敌人的上空";
			}
			if (ErgeAudios.time < 25.81f && ErgeAudios.time > 21.78f) {
				lrcText.text = "But I'm in the Lord's army";
				translateText.text = "但我是上帝的军队";
			}
			if (ErgeAudios.time < 29.95f && ErgeAudios.time > 25.81f) {
				lrcText.text = "I'm in the Lord's army";
				translateText.text = "我是主的军队";
			}
			if (ErgeAudios.time < 33.86f && ErgeAudios.time > 29.95f) {
				lrcText.text = "I'm in the Lord's army";
				translateText.text = "我是上帝的军队";
			}
			if (ErgeAudios.time < 37.74f && ErgeAudios.time > 33.86f) {
				lrcText.text = "I may never march in the infantry";
				translateText.text = "我也许永不会在步兵中行进";
			}
			if (ErgeAudios.time < 39.71f && ErgeAudios.time > 37.74f) {
				lrcText.text = "Ride in the cavalry";
				translateText.text = "骑兵中骑行";
			}
			if (ErgeAudios.time < 41.86f && ErgeAudios.time > 39.71f) {
				lrcText.text = "Shoot the artillery";
				translateText.text = "炮兵中射击";
			}
			if (ErgeAudios.time < 45.74f && ErgeAudios.time > 41.86f) {
				lrcText.text = "I may never fly over the enemy";
				translateText.text = "我也许永不会飞越敌人的上空";
			}
			// This window runs from 45.74 to 55.92 s, about ten seconds, before the verse repeats
			// at 55.92.
			if (ErgeAudios.time < 55.92f && ErgeAudios.time > 45.74f) {
				lrcText.text = "But I'm in the Lord's army";
				translateText.text = "但我是上帝的军队";
			}

			if (ErgeAudios.time < 59.73f && ErgeAudios.time > 55.92f) {
				lrcText.text = "I may never march in the infantry";
				translateText.text = "我也许永不会在步兵中行进";
			}
			if (ErgeAudios.time < 61.75f && ErgeAudios.time > 59.73f) {
				lrcText.text = "Ride in the cavalry";
				translateText.text = "骑兵中骑行";
			}
			if (ErgeAudios.time < 63.71f && ErgeAudios.time > 61.75f) {
				lrcText.text = "Shoot the artillery";
				translateText.text = "炮兵中射击";
			}
			if (ErgeAudios.time < 67.71f && ErgeAudios.time > 63.71f) {
				lrcText.text = "I may never fly over the enemy";
				translateText.text = "我也许永不会飞越敌人的上空";
			}
			if (ErgeAudios.time < 70.24f && ErgeAudios.time > 67.71f) {
				lrcText.text = "But I'm in the Lord's army";
				translateText.text = "但我是上帝的军队";
			}
			if (ErgeAudios.time < 72.01f && ErgeAudios.time > 70.24f) {
				lrcText.text = "Yes sir";
				translateText.text = "是的，长官";
			}
			if (ErgeAudios.time < 74.20f && ErgeAudios.time > 72.01f) {
				lrcText.text = "I'm in the Lord's army";
				translateText.text = "我是上帝的军队";
			}
			if (ErgeAudios.time < 75.90f && ErgeAudios.time > 74.20f) {
				lrcText.text = "Yes sir";
				translateText.text = "是的，长官";
			}
			if (ErgeAudios.time < 78.31f && ErgeAudios.time > 75.90f) {
				lrcText.text = "I'm in the Lord's army";
				translateText.text = "我是上帝的军队";
			}
			if (ErgeAudios.time < 79.83f && ErgeAudios.time > 78.31f) {
				lrcText.text = "Yes sir";
				translateText.text = "是的，长官";
			}

			if (ErgeAudios.time < 83.71f && ErgeAudios.time > 79.83f) {
				lrcText.text = "I may never march in the infantry";
				translateText.text = "我也许永不会在步兵中行进";
			}
			if (ErgeAudios.time < 85.74f && ErgeAudios.time > 83.71f) {
				lrcText.text = "Ride in the cavalry";
				translateText.text = "骑兵中骑行";
			}
			if (ErgeAudios.time < 87.91f && ErgeAudios.time > 85.74f) {
				lrcText.text = "Shoot the artillery";
				translateText.text = "炮兵中射击";
			}
			if (ErgeAudios.time < 91.73f && ErgeAudios.time > 87.91f) {
				lrcText.text = "I may never fly over the enemy";
				translateText.text = "我也许永不会飞越敌人的上空";
			}
			if (ErgeAudios.time < 98.56f && ErgeAudios.time > 91.73f) {
				lrcText.text = "But I'm in the Lord's army";
				translateText.text = "但我是上帝的军队";
			}
			if (ErgeAudios.time < 102.00f && ErgeAudios.time > 98.56f) {
				lrcText.text = "Yes sir";
				translateText.text = "是的，长官";
			}
			// Song 6 hands off to song 7.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (7);
			}
		} 

		// Song 7 lyric timing. The title window ends at 10.2 s while the next block starts at 9.56
		// s. Between those times both match, and the later block's text is the one left on screen.
		if (isPlay [7]) {
			if (ErgeAudios.time < 10.2f && ErgeAudios.time > 3.0f) {
				lrcText.text = "If You're Happy - wee sing";
				translateText.text = "幸福拍手歌——wee sing";
			} 
			if (ErgeAudios.time < 13.79f && ErgeAudios.time > 9.56f) {
				lrcText.text = "If you’re happy and you know it clap your hands";
				translateText.text = "如果感到幸福你就拍拍手";
			}
			if (ErgeAudios.time < 17.11f && ErgeAudios.time > 13.79f) {
				lrcText.text = "If you’re happy and you know it clap your hands";
				translateText.text = "如果感到幸福你就拍拍手";
			}
			if (ErgeAudios.time < 18.87f && ErgeAudios.time > 17.11f) {
				lrcText.text = "If you’re happy and you know";
				translateText.text = "如果你感到幸福";
			}
			if (ErgeAudios.time < 20.56f && ErgeAudios.time > 18.87f) {
				lrcText.text = "It then your face will surely show it";
				translateText.text = "那就来点开心表示";
			}
			if (ErgeAudios.time < 24.00f && ErgeAudios.time > 20.56f) {
				lrcText.text = "If you’re happy and you know it clap your hands";
				translateText.text = "如果感到幸福你就拍拍手";
			}
			if (ErgeAudios.time < 27.45f && ErgeAudios.time > 24.00f) {
				lrcText.text = "If you’re happy and you know it stomp your feet";
				translateText.text = "如果感到幸福你就跺跺脚";
			}
			if (ErgeAudios.time < 30.9f && ErgeAudios.time > 27.45f) {
				lrcText.text = "If you’re happy and you know it stomp your feet";
				translateText.text = "如果感到幸福你就跺跺脚";
			}
			if (ErgeAudios.time < 32.66f && ErgeAudios.time > 30.9f) {
				lrcText.text = "If you’re happy and you know";
				translateText.text = "如果你感到幸福";
			}
			if (ErgeAudios.time < 34.41f && ErgeAudios.time > 32.66f) {
				lrcText.text = "It then your face will surely show it";
				translateText.text = "那就来点开心表示";
			}
			if (ErgeAudios.time < 37.81f && ErgeAudios.time > 34.41f) {
				lrcText.text = "If you’re happy and you know it stomp your feet";
				translateText.text = "如果感到幸福你就喊阿门";
			}
			if (ErgeAudios.time < 41.64f && ErgeAudios.time > 37.81f) {
				lrcText.text = "If you’re happy and you know it stomp Amen （Amen）";
				translateText.text = "如果感到幸福你就喊阿门";
			}
			if (ErgeAudios.time < 44.83f && ErgeAudios.time > 41.64f) {
				lrcText.text = "If you’re happy and you know it stomp Amen （Amen）";
				translateText.text = "如果感到幸福你就喊阿门";
			}
			if (ErgeAudios.time < 46.70f && ErgeAudios.time > 44.83f) {
				lrcText.text = "If you’re happy and you know";
				translateText.text = "如果你感到幸福";
			}
			if (ErgeAudios.time < 48.46f && ErgeAudios.time > 46.70f) {
				lrcText.text = "It then your face will surely show it";
				translateText.text = "那就来点开心表示";
			}
			if (ErgeAudios.time < 51.85f && ErgeAudios.time > 48.46f) {
				lrcText.text = "If you’re happy and you know it stomp Amen（Amen）";
				translateText.text = "如果感到幸福你就喊阿门";
			}

			if (ErgeAudios.time < 55.42f && ErgeAudios.time > 51.85f) {
				lrcText.text = "If you’re happy and you know it do all free（Amen）";
				translateText.text = "如果感到幸福就都来一遍";
			}
			if (ErgeAudios.time < 62.13f && ErgeAudios.time > 55.42f) {
				lrcText.text = "If you’re happy and you know it do all free（Amen）";
				translateText.text = "如果感到幸福就都来一遍";
			}
			if (ErgeAudios.time < 63.91f && ErgeAudios.time > 62.13f) {
				lrcText.text = "If you’re happy and you know";
				translateText.text = "如果你感到幸福";
			}
			if (ErgeAudios.time < 65.67f && ErgeAudios.time > 63.91f) {
				lrcText.text = "It then your face will surely show it";
				translateText.text = "那就来点开心表示";
			}
			if (ErgeAudios.time < 70.00f && ErgeAudios.time > 65.67f) {
				lrcText.text = "If you’re happy and you know it do all free（Amen）";
				translateText.text = "如果感到幸福就都来一遍";
			}
			// Song 7 hands off to song 8.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (8);
			}
		} 

		// Song 8 is the longest lyric table, with windows up to 213.09 s. Its title window starts
		// earlier than most, at 2.0 s rather than 3.0 s.
		if (isPlay [8]) {
			if (ErgeAudios.time < 5.67f && ErgeAudios.time > 2.00f) {
				lrcText.text = "儿童歌曲 - Apple Song";
				translateText.text = "儿童歌曲——苹果的歌";
			} 
			if (ErgeAudios.time < 9.82f && ErgeAudios.time > 5.67f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 12.93f && ErgeAudios.time > 9.82f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 16.03f && ErgeAudios.time > 12.93f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 19.74f && ErgeAudios.time > 16.03f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 21.57f && ErgeAudios.time > 19.74f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 24.62f && ErgeAudios.time > 21.57f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 28.78f && ErgeAudios.time > 24.62f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			// Example: at 35.0 s the window 28.78 to 44.69 matches and keeps one line through the
			// break.
			if (ErgeAudios.time < 44.69f && ErgeAudios.time > 28.78f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 47.68f && ErgeAudios.time > 44.69f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 50.78f && ErgeAudios.time > 47.68f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 53.99f && ErgeAudios.time > 50.78f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 57.45f && ErgeAudios.time > 53.99f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 60.30f && ErgeAudios.time > 57.45f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 63.30f && ErgeAudios.time > 60.30f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 66.56f && ErgeAudios.time > 63.30f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 76.63f && ErgeAudios.time > 66.56f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 79.53f && ErgeAudios.time > 76.63f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 82.39f && ErgeAudios.time > 79.53f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 85.59f && ErgeAudios.time > 82.39f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 89.40f && ErgeAudios.time > 85.59f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 92.25f && ErgeAudios.time > 89.40f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 94.99f && ErgeAudios.time > 92.25f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 98.34f && ErgeAudios.time > 94.99f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 114.71f && ErgeAudios.time > 98.34f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 117.76f && ErgeAudios.time > 114.71f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 120.81f && ErgeAudios.time > 117.76f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 123.81f && ErgeAudios.time > 120.81f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 127.32f && ErgeAudios.time > 123.81f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 130.11f && ErgeAudios.time > 127.32f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 133.36f && ErgeAudios.time > 130.11f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 136.77f && ErgeAudios.time > 133.36f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 146.62f && ErgeAudios.time > 136.77f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 149.47f && ErgeAudios.time > 146.62f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 153.42f && ErgeAudios.time > 149.47f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 155.47f && ErgeAudios.time > 153.42f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 159.23f && ErgeAudios.time > 155.47f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 162.02f && ErgeAudios.time > 159.23f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 165.07f && ErgeAudios.time > 162.02f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 168.42f && ErgeAudios.time > 165.07f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 184.74f && ErgeAudios.time > 168.42f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 187.64f && ErgeAudios.time > 184.74f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 190.63f && ErgeAudios.time > 187.64f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 193.84f && ErgeAudios.time > 190.63f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 197.29f && ErgeAudios.time > 193.84f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			if (ErgeAudios.time < 200.24f && ErgeAudios.time > 197.29f) {
				lrcText.text = "Apple red ,apple round";
				translateText.text = "苹果红，苹果圆";
			}
			if (ErgeAudios.time < 203.18f && ErgeAudios.time > 200.24f) {
				lrcText.text = "Apple juicy ,apple sweet";
				translateText.text = "苹果多汁，苹果甜";
			}
			if (ErgeAudios.time < 206.23f && ErgeAudios.time > 203.18f) {
				lrcText.text = "Apple ,apple ,I love you";
				translateText.text = "苹果，苹果，我喜欢你";
			}
			if (ErgeAudios.time < 210.09f && ErgeAudios.time > 206.23f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}

			if (ErgeAudios.time < 213.09f && ErgeAudios.time > 210.09f) {
				lrcText.text = "Apple sweet, I love to eat ";
				translateText.text = "苹果甜，我想要吃";
			}
			// Song 8 hands off to song 9.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (9);
			}
		} 

		// Song 9 starts its first line at 3.59 s. Example: at 8.0 s the window 6.18 to 9.17
		// matches.
		if (isPlay [9]) {
			if (ErgeAudios.time < 6.18f && ErgeAudios.time > 3.59f) {
				lrcText.text = "Are you hungry?";
				translateText.text = "你饿了吗？";
			} 
			if (ErgeAudios.time < 9.17f && ErgeAudios.time > 6.18f) {
				lrcText.text = "Yes I am.";
				translateText.text = "是的，我饿了";
			}
			if (ErgeAudios.time < 10.9f && ErgeAudios.time > 9.17f) {
				lrcText.text = "Me too";
				translateText.text = "我也饿了";
			}
			if (ErgeAudios.time < 14.56f && ErgeAudios.time > 10.9f) {
				lrcText.text = "Let`s eat.";
				translateText.text = "开吃吧";
			}

			if (ErgeAudios.time < 20.04f && ErgeAudios.time > 14.56f) {
				lrcText.text = "Are you hungry? Are you hungry?";
				translateText.text = "你饿了么，你饿了么";
			}
			if (ErgeAudios.time < 23.70f && ErgeAudios.time > 20.04f) {
				lrcText.text = "Yes I am. Yes I am.";
				translateText.text = "是，我饿了，我饿了";
			}
			if (ErgeAudios.time < 27.25f && ErgeAudios.time > 23.70f) {
				lrcText.text = "Are you hungry? Are you hungry?";
				translateText.text = "你饿了么，你饿了么";
			}
			if (ErgeAudios.time < 30.96f && ErgeAudios.time > 27.25f) {
				lrcText.text = "Yes I am. Yes I am.";
				translateText.text = "是，我饿了，我饿了";
			}
			if (ErgeAudios.time < 34.01f && ErgeAudios.time > 30.96f) {
				lrcText.text = "Mmmmm, a banana!";
				translateText.text = "嗯，一根香蕉";
			}

			if (ErgeAudios.time < 43.91f && ErgeAudios.time > 34.01f) {
				lrcText.text = "Yum yum yum yum yum yum yum yum yum yum yum yum yum yum";
				translateText.text = "嗯嗯嗯嗯嗯...";
			}
			if (ErgeAudios.time < 47.26f && ErgeAudios.time > 43.91f) {
				lrcText.text = "Are you hungry? Are you hungry?";
				translateText.text = "你饿了么，你饿了么";
			}
			if (ErgeAudios.time < 51.02f && ErgeAudios.time > 47.26f) {
				lrcText.text = "Yes I am. Yes I am.";
				translateText.text = "是，我饿了，我饿了";
			}
			if (ErgeAudios.time < 54.52f && ErgeAudios.time > 51.02f) {
				lrcText.text = "Are you hungry? Are you hungry?";
				translateText.text = "你饿了么，你饿了么";
			}
			if (ErgeAudios.time < 58.43f && ErgeAudios.time > 54.52f) {
				lrcText.text = "Yes I am. Yes I am.";
				translateText.text = "是，我饿了，我饿了";
			}
			if (ErgeAudios.time < 62.90f && ErgeAudios.time > 58.43f) {
				lrcText.text = "Mmmmm,  watermelon!";
				translateText.text = "嗯，西瓜";
			}

			if (ErgeAudios.time < 71.02f && ErgeAudios.time > 62.90f) {
				lrcText.text = "Yum yum yum yum yum yum yum yum yum yum yum yum yum yum";
				translateText.text = "嗯嗯嗯嗯嗯...";
			}
			if (ErgeAudios.time < 74.58f && ErgeAudios.time > 71.02f) {
				lrcText.text = "Are you hungry? Are you hungry?";
				translateText.text = "你饿了么，你饿了么";
			}
			if (ErgeAudios.time < 78.29f && ErgeAudios.time > 74.58f) {
				lrcText.text = "Yes I am. Yes I am.";
				translateText.text = "是，我饿了，我饿了";
			}
			if (ErgeAudios.time < 81.85f && ErgeAudios.time > 78.29f) {
				lrcText.text = "Are you hungry? Are you hungry?";
				translateText.text = "你饿了么，你饿了么";
			}
			if (ErgeAudios.time < 87.28f && ErgeAudios.time > 81.85f) {
				lrcText.text = "Yes I am. Yes I am.";
				translateText.text = "是，我饿了，我饿了";
			}
			if (ErgeAudios.time < 89.57f && ErgeAudios.time > 87.28f) {
				lrcText.text = "French fries!";
				translateText.text = "法式炸薯条！";
			}

			if (ErgeAudios.time < 98.25f && ErgeAudios.time > 89.57f) {
				lrcText.text = "Yum yum yum yum yum yum yum yum yum yum yum yum yum yum";
				translateText.text = "嗯嗯嗯嗯嗯...";
			}
			if (ErgeAudios.time < 101.86f && ErgeAudios.time > 98.25f) {
				lrcText.text = "Are you hungry? Are you hungry?";
				translateText.text = "你饿了么，你饿了么";
			}
			if (ErgeAudios.time < 105.51f && ErgeAudios.time > 101.86f) {
				lrcText.text = "Yes I am. Yes I am.";
				translateText.text = "是，我饿了，我饿了";
			}
			if (ErgeAudios.time < 109.12f && ErgeAudios.time > 105.51f) {
				lrcText.text = "Are you hungry? Are you hungry?";
				translateText.text = "你饿了么，你饿了么";
			}
			if (ErgeAudios.time < 114.50f && ErgeAudios.time > 109.12f) {
				lrcText.text = "Yes I am. Yes I am.";
				translateText.text = "是，我饿了，我饿了";
			}
			if (ErgeAudios.time < 116.64f && ErgeAudios.time > 114.50f) {
				lrcText.text = "Spaghetti!";
				translateText.text = "意大利面！";
			}

			if (ErgeAudios.time < 125.62f && ErgeAudios.time > 116.64f) {
				lrcText.text = "Yum yum yum yum yum yum yum yum yum yum yum yum yum yum";
				translateText.text = "嗯嗯嗯嗯嗯...";
			}
			if (ErgeAudios.time < 129.18f && ErgeAudios.time > 125.62f) {
				lrcText.text = "Are you hungry? Are you hungry?";
				translateText.text = "你饿了么，你饿了么";
			}
			if (ErgeAudios.time < 132.78f && ErgeAudios.time > 129.18f) {
				lrcText.text = "Yes I am. Yes I am.";
				translateText.text = "是，我饿了，我饿了";
			}
			if (ErgeAudios.time < 136.49f && ErgeAudios.time > 132.78f) {
				lrcText.text = "Are you hungry? Are you hungry?";
				translateText.text = "你饿了么，你饿了么";
			}
			if (ErgeAudios.time < 141.11f && ErgeAudios.time > 136.49f) {
				lrcText.text = "Yes I am. Yes I am.";
				translateText.text = "是，我饿了，我饿了";
			}
			if (ErgeAudios.time < 142.53f && ErgeAudios.time > 141.11f) {
				lrcText.text = "Ice cream!";
				translateText.text = "冰激凌！";
			}

			if (ErgeAudios.time < 150.15f && ErgeAudios.time > 142.53f) {
				lrcText.text = "Yum yum yum yum yum yum yum yum yum yum yum yum yum yum";
				translateText.text = "嗯嗯嗯嗯嗯...";
			}
			// This window has the same bounds as the block before it. Because it runs later in the
			// frame, its text is the one that stays shown between 142.53 and 150.15 s.
			if (ErgeAudios.time < 150.15f && ErgeAudios.time > 142.53f) {
				lrcText.text = "I'm full!";
				translateText.text = "吃饱了！";
			}
			// Song 9 hands off to song 10.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (10);
			}
		} 

		// Song 10 shows its title from 1.0 s. Example: at 20.0 s the window 18.84 to 22.39
		// matches.
		if (isPlay [10]) {
			if (ErgeAudios.time < 3.59f && ErgeAudios.time > 1f) {
				lrcText.text = "Little cabin in the wood";
				translateText.text = "深林中的小木屋";
			} 

			if (ErgeAudios.time < 6.19f && ErgeAudios.time > 3.59f) {
				lrcText.text = "Little cabin in the wood,";
				translateText.text = "深林中的小木屋";
			}
			if (ErgeAudios.time < 9.19f && ErgeAudios.time > 6.19f) {
				lrcText.text = "Little man by the window stood,";
				translateText.text = "小个子站在窗户边";
			}
			if (ErgeAudios.time < 12.09f && ErgeAudios.time > 9.19f) {
				lrcText.text = "Little rabbit hopping by";
				translateText.text = "小兔子跳跃着";
			}
			if (ErgeAudios.time < 15.99f && ErgeAudios.time > 12.09f) {
				lrcText.text = "Knocking at the door";
				translateText.text = "走过来敲门";
			}
			if (ErgeAudios.time < 18.84f && ErgeAudios.time > 15.99f) {
				lrcText.text = "Help me!Help me,Sir!he said";
				translateText.text = "先生，帮帮我，他说";
			}
			if (ErgeAudios.time < 22.39f && ErgeAudios.time > 18.84f) {
				lrcText.text = "Fore the farmer bops my head.";
				translateText.text = "前面的农夫把我头打了";
			}
			if (ErgeAudios.time < 25.04f && ErgeAudios.time > 22.39f) {
				lrcText.text = "Come on in, the little man cried";
				translateText.text = "进来吧，小个子男人喊道";
			}
			if (ErgeAudios.time < 28.04f && ErgeAudios.time > 25.04f) {
				lrcText.text = "Warm up by the fire. ";
				translateText.text = "在火炉旁边取暖";
			}
			// Song 10 hands off to song 11.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (11);
			}
		} 

		// Song 11 also starts its title at 1.0 s and holds it until 11.54 s. Example: at 25.0 s
		// the window 19.64 to 28.17 matches.
		if (isPlay [11]) {
			if (ErgeAudios.time < 11.54f && ErgeAudios.time > 1f) {
				lrcText.text = "Row Row Row Your Boat";
				translateText.text = "划船";
			} 

			if (ErgeAudios.time < 14.51f && ErgeAudios.time > 11.54f) {
				lrcText.text = "Row Row Row Your Boat";
				translateText.text = "划划划船";
			}
			if (ErgeAudios.time < 16.90f && ErgeAudios.time > 14.51f) {
				lrcText.text = "Gently down the stream";
				translateText.text = "轻轻地滑动着";
			}
			if (ErgeAudios.time < 19.64f && ErgeAudios.time > 16.90f) {
				lrcText.text = "Merrily merrily merrily merrily";
				translateText.text = "开心，开心，开心，开心";
			}
			if (ErgeAudios.time < 28.17f && ErgeAudios.time > 19.64f) {
				lrcText.text = "Life is like a dream";
				translateText.text = "生活就像一场梦";
			}
			if (ErgeAudios.time < 30.56f && ErgeAudios.time > 28.17f) {
				lrcText.text = "Row Row Row Your Boat";
				translateText.text = "划划划船";
			}
			if (ErgeAudios.time < 33.25f && ErgeAudios.time > 30.56f) {
				lrcText.text = "Gently down the stream";
				translateText.text = "轻轻地滑动着";
			}
			if (ErgeAudios.time < 35.99f && ErgeAudios.time > 33.25f) {
				lrcText.text = "Merrily merrily merrily merrily";
				translateText.text = "开心，开心，开心，开心";
			}
			if (ErgeAudios.time < 38.63f && ErgeAudios.time > 35.99f) {
				lrcText.text = "Life is like a dream";
				translateText.text = "生活就像一场梦";
			}
			if (ErgeAudios.time < 41.38f && ErgeAudios.time > 38.63f) {
				lrcText.text = "Row Row Row Your Boat";
				translateText.text = "划划划船";
			}
			if (ErgeAudios.time < 44.22f && ErgeAudios.time > 41.38f) {
				lrcText.text = "Gently down the stream";
				translateText.text = "轻轻地滑动着";
			}
			if (ErgeAudios.time < 46.91f && ErgeAudios.time > 44.22f) {
				lrcText.text = "Merrily merrily merrily merrily";
				translateText.text = "开心，开心，开心，开心";
			}
			if (ErgeAudios.time < 55.21f && ErgeAudios.time > 46.91f) {
				lrcText.text = "Life is like a dream";
				translateText.text = "生活就像一场梦";
			}
			if (ErgeAudios.time < 57.80f && ErgeAudios.time > 55.21f) {
				lrcText.text = "Row Row Row Your Boat";
				translateText.text = "划划划船";
			}
			if (ErgeAudios.time < 60.60f && ErgeAudios.time > 57.80f) {
				lrcText.text = "Gently down the stream";
				translateText.text = "轻轻地滑动着";
			}
			if (ErgeAudios.time < 63.24f && ErgeAudios.time > 60.60f) {
				lrcText.text = "Merrily merrily merrily merrily";
				translateText.text = "开心，开心，开心，开心";
			}
			if (ErgeAudios.time < 65.94f && ErgeAudios.time > 63.24f) {
				lrcText.text = "Life is like a dream";
				translateText.text = "生活就像一场梦";
			}
			if (ErgeAudios.time < 69.22f && ErgeAudios.time > 65.94f) {
				lrcText.text = "Merrily merrily merrily merrily";
				translateText.text = "开心，开心，开心，开心";
			}
			if (ErgeAudios.time < 73.00f && ErgeAudios.time > 69.22f) {
				lrcText.text = "Life is like a dream";
				translateText.text = "生活就像一场梦";
			}
			// Song 11 wraps back to song 0, so an uninterrupted session cycles through all twelve
			// songs indefinitely.
			if (ErgeAudios.clip.length - ErgeAudios.time < 0.5f) {
				PlayErge (0);
			}
		}
	}

	#region 播放儿歌
	/// <summary>
	/// Plays the album panel tween forward; LeftClick plays the same tween backwards.
	/// </summary>
	public void RightClick(){
		ergeAlbumPanel.DOPlayForward ();
	}

	public void LeftClick(){
		ergeAlbumPanel.DOPlayBackwards ();
	}

	/// <summary>
	/// Selects and restarts a song by index. The order of steps is: reverse the album panel, clear
	/// every flag, set the chosen flag, title and clip, clear the lyrics, rewind and play. Update's
	/// end-of-song checks call this with the next index, which is how songs chain.
	/// </summary>
	public void PlayErge(int param){
		// Reverses the album panel tween so that any song start, including the automatic ones from
		// Update, plays it backwards.
		LeftClick();
		// Clears all flags first, so at most one song block in Update can match after this call.
		for (int i = 0; i < isPlay.Length; i++) {
			if (isPlay [i]) {
				isPlay [i] = false;
			}
		}
		// Indices 0 to 11 each set their own flag, title and ErgeMusics entry. For example, param
		// 4 raises isPlay[4] and loads ErgeMusics[4].
		switch (param) {
		case 0:
			isPlay [0] = true;
			nameText.text = "Food I Like";
			ErgeAudios.clip = ErgeMusics[0];
			break;
		case 1:
			isPlay [1] = true;
			nameText.text = "How Much Is That Doggie In The Window";
			ErgeAudios.clip = ErgeMusics[1];
			break;
		case 2:
			isPlay [2] = true;
			nameText.text = "Marching Along";
			ErgeAudios.clip = ErgeMusics[2];
			break;
		case 3:
			isPlay [3] = true;
			nameText.text = "Into My Heart";
			ErgeAudios.clip = ErgeMusics[3];
			break;
		case 4:
			isPlay [4] = true;
			nameText.text = "Oh Worship The King";
			ErgeAudios.clip = ErgeMusics[4];
			break;
		case 5:
			isPlay [5] = true;
			nameText.text = "Wide  Wide As The Ocean";
			ErgeAudios.clip = ErgeMusics[5];
			break;
		case 6:
			isPlay [6] = true;
			nameText.text = "I'm In The Lord's Army";
			ErgeAudios.clip = ErgeMusics[6];
			break;
		case 7:
			isPlay [7] = true;
			nameText.text = "If  You're  Happy";
			ErgeAudios.clip = ErgeMusics[7];
			break;
		case 8:
			isPlay [8] = true;
			nameText.text = "Apple Song";
			ErgeAudios.clip = ErgeMusics[8];
			break;
		case 9:
			isPlay [9] = true;
			nameText.text = "Are You Hungry";
			ErgeAudios.clip = ErgeMusics[9];
			break;
		case 10:
			isPlay [10] = true;
			nameText.text = "Little Cabin In The Wood";
			ErgeAudios.clip = ErgeMusics[10];
			break;
		case 11:
			isPlay [11] = true;
			nameText.text = "Row Row Row Your Boat";
			ErgeAudios.clip = ErgeMusics[11];
			break;
		// Any other index sets only the title text. No flag is raised and the clip is left as it
		// was, so Update writes no lyrics and Play restarts whatever clip was already assigned.
		default:
			nameText.text = "Food I Like";
			break;
		}

		// Clears the lyric lines so the previous song's text does not stay on screen until the new
		// song's first window begins.
		lrcText.text = null;
		translateText.text = null;
		// Rewinds before playing, because Update's lyric windows and end check all read this time
		// from 0.
		ErgeAudios.time = 0;
		print ("bofangerge");
		ErgeAudios.Play ();
	}

	/// <summary>
	/// Toggles pause. If audio is playing, it pauses and shows spritePause. Otherwise it resumes
	/// with UnPause and shows spritePlay.
	/// </summary>
	public void PauseErgeAudio(){
		if (ErgeAudios.isPlaying) {
			ErgeAudios.Pause ();
			imagePause.GetComponent<Image> ().sprite = spritePause;
		} else {
			ErgeAudios.UnPause ();
			imagePause.GetComponent<Image> ().sprite = spritePlay;
		}
	}

	/// <summary>
	/// Steps back three seconds, clamped at zero. Example: 10.5 becomes 7.5, and 2.0 becomes 0.
	/// </summary>
	public void MusicBack(){
		if (ErgeAudios.time > 3) {
			ErgeAudios.time -= 3;
		} else {
			ErgeAudios.time = 0;
		}
	}

	/// <summary>
	/// Steps forward three seconds only when more than five remain. The jump then always leaves at
	/// least two seconds, above the 0.5 s end threshold in Update.
	/// </summary>
	public void MusicForward(){
		// Without a clip, clip.length below would throw, so the method returns first.
		if (ErgeAudios.clip == null) {
			return;
		}
		// Example with a 60 s clip: at 54.0 s, 6 s remain, so time becomes 57.0. At 56.0 s only 4
		// remain and nothing happens.
		if (ErgeAudios.clip.length - ErgeAudios.time > 5) {
			print (ErgeAudios.clip.length);
			print ("快进");
			ErgeAudios.time += 3;
		}
	}

	/// <summary>
	/// Shows or hides the back, pause and forward buttons by playing their three tweens forward or
	/// backward together, with isShow recording which way they last went.
	/// </summary>
	public void ErgeControlAudioBtn()
	{
		// Only the first tween is checked for null; the other two are assumed to be present
		// alongside it.
		if (tweenAni1 == null)
			return;
		if (!isShow)
		{
			tweenAni1.DOPlayForward();
			tweenAni2.DOPlayForward();
			tweenAni3.DOPlayForward();
			isShow = true;
		}
		else
		{
			tweenAni1.DOPlayBackwards();
			tweenAni2.DOPlayBackwards();
			tweenAni3.DOPlayBackwards();
			isShow = false;
		}
	}

	/// <summary>
	/// Ends a song session, reversing what PlayErgeAudio and PlayErge set up. It clears all flags
	/// so Update stops writing lyrics, then stops the song and resumes BGM.
	/// </summary>
	public void CleanText(){
		for (int i = 0; i < isPlay.Length; i++) {
			if (isPlay [i]) {
				isPlay [i] = false;
			}
		}
		// Plays the album panel tween backwards, the same action LeftClick performs.
		ergeAlbumPanel.DOPlayBackwards ();
		// Cancels a start that PlayErgeAudio scheduled but has not yet run. Stopping by name works
		// because that coroutine was started by its string name.
		StopCoroutine ("StartPlayAudio");
		ErgeAudios.Stop ();
		// Resumes BGM from where PlayErgeAudio paused it.
		BGM.UnPause ();
		// When the button tweens are missing, the method returns here, and the title and lyric
		// texts keep their current values.
		if (tweenAni1 == null)
			return;
		{
			// Reverses the button tweens and empties the title and both lyric lines, leaving the
			// panel blank.
			tweenAni1.DOPlayBackwards();
			tweenAni2.DOPlayBackwards();
			tweenAni3.DOPlayBackwards();
			nameText.text = null;
			lrcText.text = null;
			translateText.text = null;
		}
	}

	/// <summary>
	/// Opens a song session: BGM pauses at once, and song 3 starts after the coroutine's two-second
	/// wait.
	/// </summary>
	public void PlayErgeAudio(){
		StartCoroutine ("StartPlayAudio");
		BGM.Pause ();
	}

	/// <summary>
	/// Waits two real game seconds and then starts song 3. From there, Update's end checks carry
	/// playback through song 4 and onward.
	/// </summary>
	IEnumerator StartPlayAudio(){
		// WaitForSeconds is affected by Time.timeScale, so a paused timescale delays the song
		// start.
		yield return new WaitForSeconds (2.0f);
		PlayErge (3);
	}

	/// <summary>
	/// Plays a song clip on the album source by index. param must be within ErgeMusics; the song
	/// source and its lyric flags are untouched.
	/// </summary>
	public void OpenStoryAlbum(int param){
		libraryaudio.clip = ErgeMusics [param];
		libraryaudio.Play ();
	}

	/// <summary>
	/// Closes the album view through UIProxy.instance. It pauses any album audio that is playing,
	/// then resumes the song source if it is not playing.
	/// </summary>
	public void CloseStoryAlbum(){
		UIProxy.instance.Close ();
		// The album clip is paused rather than stopped, so it keeps its position on the album
		// source.
		if (libraryaudio.isPlaying) {
			libraryaudio.Pause ();
		};
		// UnPause only resumes a source that was paused. A stopped source or one with no clip is
		// not started by this call.
		if (!ErgeAudios.isPlaying) {
			ErgeAudios.UnPause ();
		}
	}

	/// <summary>
	/// Plays an arbitrary clip on the album source, replacing any album clip that was there; unlike
	/// OpenStoryAlbum, it does not use ErgeMusics.
	/// </summary>
	public void Library(AudioClip param){
		libraryaudio.clip = param;
		libraryaudio.Play ();
	}
	#endregion
}
