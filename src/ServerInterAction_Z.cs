/*
 * Gets this app's access to stories from a server. Either the device ID is read per platform and
 * checked, or a CDK typed by the user is verified; each success path loads up to three published
 * push stories into AudiosManage_Z and asks StoryAlbumManage_Z for the album. When PlayerPrefs
 * "CheckCDK" holds "success", later launches skip the server check. Requests are WWW coroutines
 * against portFront. Transport errors, and responses without a result, go to
 * NetWorkReach_Z.ServerConnect with the method name as a prefix. CDK outcomes are shown with the
 * success and failure images found under cdkPanel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
using System.Runtime.InteropServices;
using UnityEngine.UI;

public class ServerInterAction_Z : MonoBehaviour
{
    private const string SDK_JAVA_CLASS = "com.braroto.utils.unity.SDKUtil";
    //外部文件接收的方法
    [DllImport("__Internal")]
    public static extern string GetUUID();//获得设备码

    [HideInInspector]
	public string deviceID;//获取设备码（参数）

	string appKey="YOUR_APP_KEY";//cdKey码通行功能

    public GameObject cdkPanel;
    public GameObject cdkText;
	private InputField inputCDKText;//CDK输入框

	private List<string> StoryList = new List<string>();//获取列表信息

	private Transform sucResultIma;
	private Transform faiResultIma;

    private string CDK;//从输入框拿到的CDK
	public string portFront = "http://203.0.113.10:7012";//公共地址
	private string debug;
	private string content;

	/// <summary>
	/// Set in Awake, so other scripts reach the most recently woken component through it.
	/// </summary>
	public static ServerInterAction_Z instance;

	private void Awake()
	{
		instance = this;
		// When offline, the panel lookups below are skipped and the CDK input and result fields
		// stay unassigned. The CDK methods therefore depend on Awake having run with a connection.
		if (Application.internetReachability == NetworkReachability.NotReachable) {

			return;
		}

		inputCDKText=cdkPanel.transform.FindChild ("InputField").GetComponent<InputField> ();
		sucResultIma = cdkPanel.transform.FindChild ("SucResultImage");
		faiResultIma = cdkPanel.transform.FindChild ("FaiResultImage");

	}
	private void Start()
	{

		// Loading only starts here when the stored flag is already success. GetDeviceID then takes
		// its CDKSuccess branch on every platform, because the flag is set.
		if (PlayerPrefs.GetString ("CheckCDK")== "success") {
			GetDeviceID ();
		}

	}
	/// 获取设备码
	public void GetDeviceID()//Android和IOS分开判断
	{
        // The three branches differ only in where the ID comes from: native GetUUID on iOS, the
        // Java helper on Android, and Unity's deviceUniqueIdentifier elsewhere. Each branch then
        // either loads directly or asks the server to check the device.
        if (Application.platform == RuntimePlatform.IPhonePlayer) //IOS平台
        {
            deviceID = GetUUID();//设备码
            print("000000000000000" + deviceID);
            if (PlayerPrefs.GetString("CheckCDK") == "success")
            {//判断本地时候有CDK验证信息
                CDKSuccess();
            }
            else
            {
                StartCoroutine(PostCheckMacCode(appKey, deviceID));//发送设备唯一码到后台检测该imei值是否有权限直接使用
            }
        }

        else if (Application.platform == RuntimePlatform.Android)//安卓平台
        {
            // The using block disposes the Java class reference once the ID has been read.
            using (AndroidJavaClass sdk = new AndroidJavaClass(SDK_JAVA_CLASS))
            {
                deviceID = sdk.CallStatic<string>("GetAndroidID");
            }
            if (PlayerPrefs.GetString("CheckCDK") == "success")
            {//判断本地时候有CDK验证信息
                CDKSuccess();
            }
            else
            {
                StartCoroutine(PostCheckMacCode(appKey, deviceID));//发送设备唯一码到后台检测该imei值是否有权限直接使用
            }
        }
        else
        {
            deviceID = SystemInfo.deviceUniqueIdentifier;
            if (PlayerPrefs.GetString("CheckCDK") == "success")
            {//判断本地时候有CDK验证信息
                print(PlayerPrefs.GetString("CheckCDK"));
                CDKSuccess();
            }
            else
            {
                StartCoroutine(PostCheckMacCode(appKey, deviceID));//发送设备唯一码到后台检测该imei值是否有权限直接使用
            }
        }
	}

    IEnumerator IGetPush(int status)
    {
        print("推送");
		///ios权限问题需要在info里面设置
		WWW www=new WWW(portFront+"/api/getStoryPushListByParams?status="+status);//status发布状态(0表示已发布，1表示未发布，2未发布到可发布状态中间过程)(不传表示查询所有状态的故事)
		// Waits for the GET to finish; status 0 requests published stories only.
		yield return  www;
        if (!string.IsNullOrEmpty(www.error))
        {
			NetWorkReach_Z.instance.ServerConnect ("IGetPush"+ www.error);
			yield break;
        }

        string pushContent = www.text;
		JsonData pushStory = JsonMapper.ToObject (pushContent);

		JsonData pushresult = pushStory["result"];
		if (pushresult==null) {
			NetWorkReach_Z.instance.ServerConnect ("IGetPush"+ www.error);
			yield break;
		}
		print ("推送长度" + pushresult.Count);

		// Only the first three results are used. Each of the four AudiosManage_Z lists gets one
		// entry per story, so index i in every list describes the same story.
		for (int i = 0; i < pushresult.Count; i++) {
			if (i >= 3) {
				break;
			}
			AudiosManage_Z.instance.Url_Load.Add(pushresult[i]["stPlayUrl"].ToString ());
			AudiosManage_Z.instance.StoryName.Add(pushresult[i]["stName"].ToString ());
			AudiosManage_Z.instance.SaveStoryName.Add(pushresult[i]["fileName"].ToString ());
			AudiosManage_Z.instance.StoryID.Add((int)pushresult[i]["stId"]);

		}
		// SetValue runs after the lists are filled. Recognition is resumed only while
		// CloudRecoBehaiour reports its first recognition.
		AudiosManage_Z.instance.SetValue ();
		if (CloudRecoBehaiour.instance.isFirstRecognition) {
			
			HiAREngine.instance.ResumeRecognition ();
		}
    }

	/// <summary>
	/// Posts the device ID and story ID as a form body. The response is not read; only a transport
	/// error is reported.
	/// </summary>
	IEnumerator PostStaStoryDL(string deviceID, int stId)
	{
        ///ios权限问题需要在info里面设置IOS下
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");

        string data ="macCode="+deviceID+ "&stId="+stId;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
		WWW www = new WWW (portFront+"/api/staStoryDownload", bs, headers);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
			NetWorkReach_Z.instance.ServerConnect ("PostStaStoryDL"+ www.error);
			yield break;
        }
    }

	/// <summary>
	/// Starts the same two loads as the server success paths, without contacting the check
	/// endpoint.
	/// </summary>
	void CDKSuccess()//调用CDK成功类库
	{
		StartCoroutine (IGetPush (0));
		StoryAlbumManage_Z.instance.getStoru (deviceID);
	}

    /// <summary>
    /// Asks the server whether this device may use the app. A result of "true" and a result of
    /// "false" both store the success flag and start the loads. Any other result value leaves the
    /// flag unset and loads nothing.
    /// </summary>
    IEnumerator PostCheckMacCode(string appKey, string deviceID)
    {
        ///ios权限问题需要在info里面设置
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "appKey=" + appKey + "&macCode=" + deviceID;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
		WWW www = new WWW (portFront+"/api/checkMacCode", bs, headers);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
			NetWorkReach_Z.instance.ServerConnect ("PostCheckMacCode"+ www.error);
			yield break;
        }

        
        string CheckMacCode = www.text;
        JsonData CheckMac= JsonMapper.ToObject (CheckMacCode);
		JsonData Checkresult = CheckMac ["result"];
		if (Checkresult==null) {
			NetWorkReach_Z.instance.ServerConnect ("PostCheckMacCode"+ www.error);
			yield break;
		}
		if (Checkresult.ToString () == "false") {
			print ("返回了false");
			PlayerPrefs.SetString ("CheckCDK", "success");
			StartCoroutine (IGetPush (0));
			StoryAlbumManage_Z.instance.getStoru (deviceID);
		}
		if (Checkresult.ToString () == "true") {
			print ("检测设备码完成返回了true");
			PlayerPrefs.SetString ("CheckCDK", "success");
			StartCoroutine (IGetPush (0));
			StoryAlbumManage_Z.instance.getStoru (deviceID);
		}
    }

	/// <summary>
	/// Verifies a typed CDK with checkType 1. The integer result is the remaining use count. A
	/// value of 0 or more shows it on the success image and calls CheckSuccess two seconds later;
	/// e.g. 3 displays a remaining count of 3. A value of -1 shows the failure image and clears the
	/// input. Values below -1 change nothing.
	/// </summary>
	IEnumerator PostCheckCdKey (string cdkey, int checkType, string appkey, string deviceID)///已购买过下载输入CDK进行鉴权
    {
        ///ios权限问题需要在info里面设置
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");

        string data ="cdKey="+cdkey+ "&checkType="+checkType+"&appKey="+appkey+ "&macCode="+deviceID;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
		WWW www = new WWW (portFront+"/api/checkCdKey", bs, headers);
		// Polls each frame until the request is done, so the yield that follows returns at once.
		while (!www.isDone) {
			yield return null;
		}
        yield return www;
        if (!string.IsNullOrEmpty(www.error))//收到信息后无错误反馈
        {
			NetWorkReach_Z.instance.ServerConnect ("PostCheckCdKey"+ www.error);

			yield break;
        }

		string CheckCdkey =www.text;
        JsonData CheckCDK= JsonMapper.ToObject (CheckCdkey);
		JsonData CheckCDKresult = CheckCDK ["result"];
		if (CheckCDKresult==null) {
			NetWorkReach_Z.instance.ServerConnect ("PostCheckCdKey"+ www.error);
			yield break;
		}
		if ((int)CheckCDKresult > -1) {
			print ("检测CDK完成返回了："+(int)CheckCDKresult);
			sucResultIma.gameObject.SetActive (true);

			sucResultIma.FindChild ("TipsText").GetComponent<Text> ().text = "CDK剩余次数为:" + (int)CheckCDKresult;
			Invoke ("CheckSuccess", 2f);
			PlayerPrefs.SetString ("01CheckCDK", "success");

		}
		if ((int)CheckCDKresult == -1) {
			print ("CDK输入有误，或者次数用完" + (int)CheckCDKresult);
			faiResultIma.gameObject.SetActive (true);
			inputCDKText.text = null;
			print (inputCDKText.text);
		}
    }

	/// <summary>
	/// Hides the failure image shown by CheckInputCDK or PostCheckCdKey.
	/// </summary>
	public void CheckFailed()
	{
		faiResultIma.gameObject.SetActive (false);
	}

	/// <summary>
	/// Runs through Invoke two seconds after a valid CDK: it closes the panel, starts the story
	/// loads and resumes recognition.
	/// </summary>
	void CheckSuccess()
	{
		cdkPanel.SetActive (false);
		StartCoroutine (IGetPush (0));
		StoryAlbumManage_Z.instance.getStoru (deviceID);
        HiAREngine.instance.ResumeRecognition();
    }
    /// <summary>
    /// 确认CDK
    /// </summary>
    public void CheckInputCDK()
    {
        // An empty input shows the failure image and sends no request. Otherwise the CDK is posted
        // with appKey and whatever device ID GetDeviceID last stored.
        CDK = inputCDKText.text;
		if (string.IsNullOrEmpty(CDK)) {
			faiResultIma.gameObject.SetActive (true);

		}
        if (!string.IsNullOrEmpty(CDK))
        {
			StartCoroutine (PostCheckCdKey (CDK, 1, appKey, deviceID));//发送CDK码到后台进行鉴权验证
        }
    }

	/// <summary>
	/// Only shows cdkText; nothing in this class hides it again.
	/// </summary>
	public void ShowCDK()
	{
		cdkText.SetActive (true);

	}
}
