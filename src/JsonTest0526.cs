/*
 * On start, fetches a story push list with status 0, downloads the first entry's audio to a fixed
 * file under persistentDataPath, plays it from disk, and posts a download record for macCode and
 * the story id, which then fetches that device's story list and logs its first entry. Each step is
 * a WWW coroutine that starts the next one only on success, except that the download record
 * request continues to the list fetch after an error. The other coroutines are form POST, query
 * GET and plain-text POST helpers that parse replies with LitJson.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.IO;
using System.Collections.Generic;
using System.Text;


public class JsonTest0526 : MonoBehaviour
{

    private string strResult;
    private string macCode = "YOUR_MAC_CODE";
    public string url = "https://api.hiar.io/v1/account/signin";
    public string portFront = "http://192.168.2.125:3333";
    /// <summary>
    /// Last response text or error message; IGet, PostDeleteStoryMac and GetgetStoryMacList each
    /// overwrite it.
    /// </summary>
    private string m_info = string.Empty;

    public GameObject audioTe;

    void Start()
    {

        StartCoroutine(IGet(0));

    }
    #region get的用法
    void IGetDate()
    {
        // Started by name, so StopCoroutine("IGet") can stop it.
        StartCoroutine("IGet", 0);
    }

    IEnumerator IGet(int status)
    {

        WWW www = new WWW(portFront + "/api/getStoryPushListByParams?status=" + status);
        yield return www;
        // 出错
        if (www.error != null)
        {
            m_info = www.error;
            yield return null;
            print("PUSH+error" + www.error);
            yield break;
        }

        m_info = www.text;
        print("piu"+m_info);

        JsonData magicStory = JsonMapper.ToObject(m_info);
        // Only result[0] is used: its stPlayUrl and stId go to DownAudio, and an empty result
        // array makes this indexing throw.
        JsonData result = magicStory["result"];
        Debug.Log(result[0]["stName"]);
        Debug.Log(result[0]["stId"]);
        Debug.Log(result[0]["stPlayUrl"]);
        string playUrl = result[0]["stPlayUrl"].ToString();
        int stId = (int)result[0]["stId"];

        Debug.Log("tuisong" + result[0]["stDownloadUrl"]);
        string downloadUrl = result[0]["stDownloadUrl"].ToString();
        StartCoroutine(DownAudio(playUrl,stId));


    }

    IEnumerator DownAudio(string playUrl,int stID)
    {
        WWW www = new WWW(playUrl);
        print("Audio");
        // isDone is checked before and after the yield only for logging; saving runs only when the
        // request finished without an error.
        if (!www.isDone)
        {
            print("!isdone+++");
        }
        yield return www;

        if (!www.isDone)
        {
            print("!isdone");
        }
        print("NOTDOWN");
        if (www.error != null)
        {
            print("错误" + www.error);
        }
        if (www.isDone && www.error == null)
        {
            print("Done");

            byte[] bytes = www.bytes;
            // Every story is saved under the same file name, so each download replaces the last;
            // the folder is created first because WriteAllBytes does not create directories.
            string path = Path.GetDirectoryName(Application.persistentDataPath + "/MagicStory/Audios/xiangshu.mp3");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            File.WriteAllBytes(Application.persistentDataPath + "/MagicStory/Audios/xiangshu.mp3", bytes);
            print("保存地址"+Application.persistentDataPath + "/MagicStory/Audios/xiangshu.mp3");

            www.Dispose();
            StartCoroutine(Playaud("file:///" + Application.persistentDataPath + "/MagicStory/Audios/xiangshu.mp3"));
            StartCoroutine(PostDeleteStoryMac(macCode, stID));
      }
    }

    IEnumerator Playaud(string str)
    {
        print("加载本地");
        WWW ww = new WWW(str);
        yield return ww;
        if (ww.error != null)
        {
            print(ww.error);
        }
        audioTe.GetComponent<AudioSource>().clip = ww.audioClip;
        audioTe.GetComponent<AudioSource>().Play();
        print("播放");
    }
    IEnumerator PostDeleteStoryMac(string macCode,int stId)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "macCode=" + macCode+"&stId="+stId;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);

        WWW www = new WWW(portFront + "/api/staStoryDownload", bs, headers);

        yield return www;
        // 出错
        if (www.error != null)
        {
            // An error here is logged but does not end the coroutine, so the response text is
            // still read and the story list is still requested.
            m_info = www.error;
            yield return null;
            print("PUSHDown+error" + www.error);
        }

        string responseBody = www.text;
        print(macCode);
        print("PUSHBody" + macCode+responseBody);
        StartCoroutine(GetgetStoryMacList(macCode));
    }


    IEnumerator GetgetStoryMacList(string macCode)
    {
        WWW www = new WWW(portFront + "/api/getStoryMacList?macCode="+macCode);
        yield return www;
        // 出错
        if (www.error != null)
        {
            m_info = www.error;
            yield return null;
            print("StoryList+error" + www.error);
            yield break;
        }

        string listInfo=www.text;
        print("GetgetStoryMacList" + listInfo);

        JsonData magicStory = JsonMapper.ToObject(listInfo);
        // Reads the same fields of the first list entry as IGet, only logging them.
        JsonData result = magicStory["result"];
        Debug.Log(result[0]["stName"]);
        Debug.Log(result[0]["stId"]);
        Debug.Log(result[0]["stPlayUrl"]);
        string playUrl = result[0]["stPlayUrl"].ToString();
        int stId = (int)result[0]["stId"];

        Debug.Log("List" + result[0]["stDownloadUrl"]);
        string downloadUrl = result[0]["stDownloadUrl"].ToString();
    }



    //POST的用法

        IEnumerator IPostData(string strUrl,string macCode,string stIds)
    {

        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        headers.Add("token", "application/x-www-form-urlencoded");
        string data = "macCode=" + macCode + "&stIds=" + stIds;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        WWW www = new WWW(strUrl, bs, headers);

        yield return www;
        string m_info=string.Empty;
        // 出错
        if (www.error != null)
        {
            m_info = www.error;
            yield return null;
            yield break;
        }

        m_info=www.text;
        print(m_info);

        JsonData herosJd = JsonMapper.ToObject(m_info);
        print(herosJd);
        // Expects a reply object whose info member holds a company member.
        JsonData heros = herosJd["info"];
        JsonData info1 = heros["company"];
        Debug.Log(heros);
        Debug.Log(info1);
    }

    IEnumerator IGetData2(string strUrl, string strParams)
    {
        WWW www = new WWW(strUrl + "?" + strParams);
        yield return www;
        if (www.error != null)
        {
            strResult = www.error;
            yield return null;
            yield break;
        }
        strResult = www.text;
        Debug.Log(strResult);
        // Maps the reply onto Root by property name: retCode plus an items array of objects with
        // imageURL, name and targetID.
        Root items = JsonMapper.ToObject<Root>(strResult);
        for (int i = 0; i < items.items.Count; i++)
        {
            Debug.Log(items.items[i].imageURL);
            Debug.Log(items.items[i].name);
            Debug.Log(items.items[i].targetID);
        }
        Debug.Log(items.retCode);
    }

    IEnumerator IPostData2(string strUrl, string strParams)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "text/plain");
        string data = strParams;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        WWW www = new WWW(strUrl, bs, headers);
        yield return www;
        // 出错
        if (www.error != null)
        {
            strResult = www.error;
            yield return null;
            print(strResult);
            yield break;
        }
        strResult = www.text;
        print(strResult);
        // Maps this reply onto a single Items object rather than Root.
        Items items = JsonMapper.ToObject<Items>(strResult);
        Debug.Log(items);
    }


    /// <summary>
    /// Data shapes for LitJson's typed mapping; property names must match the JSON keys.
    /// </summary>
    public class Items
    {
        public string imageURL { get; set; }
        public string name { get; set; }
        public string targetID { get; set; }

    }

    public


    class Root
    {
        public int retCode { get; set; }
        public List<Items> items { get; set; }


    }


    void Fun1()
    {

    }


    void Fun()
    {
        string json = "{'heros':[{'name':'超人','power':80},{'name':'蝙蝠侠','power':90}]}";
        print(json);
        JsonData herosJd = JsonMapper.ToObject(json);
        print(1);
        JsonData heros = herosJd["heros"];
        Debug.Log(heros[1]["name"]);
        foreach (JsonData hero in heros)
        {
            Debug.Log(hero["name"]);
            Debug.Log(hero["power"]);

        }
    }
    #endregion
}
