/*
 * Plays a story chosen by title. The title is the key into StoryAlbumManage_Z's file-name and URL
 * maps. A cached mp3 under persistentDataPath/MSAudios is loaded if present; otherwise the URL is
 * downloaded, saved there and then played. Both loaders show progress on localStoryImage's fill
 * and hide its parent when done. The wait panel closes only when the other loader's parent is
 * hidden too. Playback uses the AudioSource on the object tagged Manage, after the push story is
 * paused and the background music is lowered.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

    public class StoryAlbumLoadStory_Z : MonoBehaviour
    {
		private GameObject manage;
		private AudioSource audioManage;

        [HideInInspector]
        public static StoryAlbumLoadStory_Z instance;
        string downLoadPath;
        string SaveLoadPath;

		string textParam;
		public FileInfo file;

		/// <summary>
		/// instance and the Manage AudioSource are assigned in Start, so calls made before this
		/// Start runs find them unset.
		/// </summary>
		void Start()
		{
			instance = this;
			manage = GameObject.FindGameObjectWithTag("Manage");
			audioManage = manage.GetComponent<AudioSource>();
		}

		/// <summary>
		/// 检测故事文件中是否存本地资源，若不存在则下载至本地，存在直接播放
		/// </summary>
		/// <param name="content"></param>
		public void PlayStory(string content)
		{
			// The title is kept so that PlayStoryAlbumMiusc can pass it to PausePushStory when
			// playback begins.
			textParam = content;
			file = new FileInfo(Application.persistentDataPath + "/MSAudios/" + StoryAlbumManage_Z.instance.nameFileName[content] + ".mp3");
				AudiosManage_Z.instance.merryGoRound.transform.Find("Text").GetComponent<Text>().text = content;

			AudiosManage_Z.instance.waitPanel.SetActive (true);
				StoryAlbumManage_Z.instance.GoBack();
                AudiosManage_Z.instance.localStoryImage.transform.parent.gameObject.SetActive(true);
				if (file.Exists)
				{
					downLoadPath = "file:///" + Application.persistentDataPath + "/MSAudios/" + StoryAlbumManage_Z.instance.nameFileName[content] + ".mp3";
					StartCoroutine("DownLoadStoryByLocal", downLoadPath);
				}
				if (!file.Exists)
				{
					print("点击后检测到文件不存在");
					downLoadPath = StoryAlbumManage_Z.instance.nameUrl[content];//从此处获取播放的路径
					// SaveLoadPath is a field that is read only when the download finishes. A
					// second PlayStory before then changes where the first download is saved.
					SaveLoadPath = Application.persistentDataPath + "/MSAudios/" + StoryAlbumManage_Z.instance.nameFileName[content] + ".mp3";
					StartCoroutine(DownLoadStoryByWeb(downLoadPath));
				}
		}
		/// <summary>
		/// 从本地当中播放故事
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private IEnumerator DownLoadStoryByLocal(string path)
		{
			WWW wwwjiaz = new WWW(path);
			while (!wwwjiaz.isDone)
			{
				AudiosManage_Z.instance.localStoryImage.GetComponent<Image>().fillAmount = wwwjiaz.progress;
				yield return null;
			}
			yield return wwwjiaz;
			// An error is only reported; the clip assignment and playback below still run.
			if (wwwjiaz.error != null)
			{
				NetWorkReach_Z.instance.ServerConnect(":DownLoadStoryByLocal: " + wwwjiaz.error);
			}

			AudiosManage_Z.instance.localStoryImage.transform.parent.gameObject.SetActive(false);
			if (!AudiosManage_Z.instance.localStoryImage.transform.parent.gameObject.activeSelf 
				&& !AudiosManage_Z.instance.loadStoryImage.transform.parent.gameObject.activeSelf)
			{
				AudiosManage_Z.instance.waitPanel.SetActive(false);
			}
			audioManage.clip = wwwjiaz.audioClip;
			PlayStoryAlbumMiusc();
		}
		/// <summary>
		/// 从网上下载播放故事
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		IEnumerator DownLoadStoryByWeb(string url)
		{
			WWW www = new WWW(url);
			while (!www.isDone)
			{
				AudiosManage_Z.instance.localStoryImage.GetComponent<Image>().fillAmount = www.progress;
				yield return null;
			}
			yield return www;
			if (www.error != null)
			{
				NetWorkReach_Z.instance.ServerConnect(":DownLoadStoryByWeb: " + www.error);
			}
			// On error nothing is written or played, and the loader stays visible. On success the
			// directory is created if needed and the bytes are written before playback, so the
			// next PlayStory for this title finds the cached file.
			if (www.isDone && www.error == null)
			{
				byte[] bytes = www.bytes;
				string path = Path.GetDirectoryName(SaveLoadPath);
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				File.WriteAllBytes(SaveLoadPath, bytes);

                AudiosManage_Z.instance.localStoryImage.transform.parent.gameObject.SetActive(false);
				if (!AudiosManage_Z.instance.localStoryImage.transform.parent.gameObject.activeSelf 
					&& !AudiosManage_Z.instance.loadStoryImage.transform.parent.gameObject.activeSelf)
				{
					AudiosManage_Z.instance.waitPanel.SetActive(false);
				}
				audioManage.clip = www.audioClip;
				PlayStoryAlbumMiusc();

			}


		}

		/// <summary>
		/// 播放故事
		/// </summary>
		private void PlayStoryAlbumMiusc()
		{
			AudiosManage_Z.instance.PausePushStory(textParam);
			audioManage.Play();
			TestAudios.instance.BGMVolumeDecrease();
		}
    }
