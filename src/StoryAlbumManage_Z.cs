/*
 * Shows the stories the server lists for one device in a scroll view, keeps four lookups keyed by
 * story name, and lets the user select rows and delete them. getStoru fetches the list and builds
 * one row per story through AddStory. AddPushStory adds a row only for a name not seen before,
 * then reports the download to the server. Deleting removes the chosen rows and their local mp3
 * files, posts the removed IDs, then fetches the list again to rebuild the lookups without
 * touching the rows. Scrolling calls CheckVisible, which shows each row's content only near the
 * visible area.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
public class StoryAlbumManage_Z : MonoBehaviour {
    /// <summary>
    /// Set in Awake with no check, so a second instance replaces the first.
    /// </summary>
    public static StoryAlbumManage_Z instance;
    /// <summary> 服务器端口 </summary>
    public string portFront = "http://203.0.113.10:7012";
    string debug;
    /// <summary> Post请求返回信息 </summary>
    string content;
    /// <summary> 硬件ID </summary>
    string deviceid;
    /// <summary> 是否包含Key </summary>
    private bool isContainkey = false;
    /// <summary> 故事全名 </summary>
    [HideInInspector]
    public List<string> stName = new List<string>();
    /// <summary> 故事名+ID </summary>
    public Dictionary<string, int> nameID = new Dictionary<string, int>();
    /// <summary> 故事名+文件名 </summary>
    public Dictionary<string, string> nameFileName = new Dictionary<string, string>();

    /// <summary>
    /// Filled from stPlayUrl together with nameID and nameFileName, under the same story-name keys,
    /// so all of them must be added and cleared together.
    /// </summary>
    public Dictionary<string, string> nameUrl = new Dictionary<string, string>();
    //存储URL（手机存储）
    public Dictionary<string, string> nameSaveUrl = new Dictionary<string, string>();

    FileInfo file;
    /// <summary> 每个故事的高 </summary>
    float perContentHeight = 110;
    /// <summary> 被删除故事的IDs </summary>
    string stIds;
    /// <summary>
    /// Must have a ScrollRect and a child at Viewport/Content, because Awake reads both.
    /// </summary>
    public Transform storySV;
    /// <summary> 滚动框高度 </summary>
    private float contentHeight;
    /// <summary> 故事预制体 </summary>
    private GameObject oneStory;
    /// <summary> 是否全选 </summary>
    bool isSelectAll = true;
    /// <summary> 是否编辑 </summary>
    bool isEdit = true;
    /// <summary> 全选按钮 </summary>
    public Transform selectBtn;
    /// <summary> 删除按钮 </summary>
    public Transform deleteBtn;
    /// <summary> 全选按钮文字 </summary>
    public Text textSelect;

    public Text textEdit;
    /// <summary> 提示信息 </summary>
    public GameObject tipsPanel;

    /// <summary>
    /// The row objects in creation order. Each row's visible text is its story name, which is how
    /// deletion looks up the row's ID and file name.
    /// </summary>
    List<GameObject> storyRows = new List<GameObject>();
    /// <summary>
    /// contentHeight starts from the Content's height at load, and each AddStory or deleted row
    /// changes it by 110. Example: three stories on a Content of height 0 give 330.
    /// </summary>
    void Awake()
    {
        instance = this;
        oneStory = Resources.Load<GameObject>("Prefabs/OneStory");
        contentHeight = storySV.Find("Viewport/Content").GetComponent<RectTransform>().sizeDelta.y;
        ScrollRect rect = storySV.GetComponent<ScrollRect>();
        rect.onValueChanged.AddListener(CheckVisible);

    }
    /// <summary> 设置检查范围，解决BUG </summary>
    public void SetCheckVision()
    {
        // Invoke calls CheckView by its string name 0.1 seconds later, so renaming CheckView
        // breaks this silently.
        Invoke("CheckView",0.1f);
    }
    private void CheckView()
    {
        // CheckVisible ignores its argument, so Vector2.zero only satisfies the listener
        // signature.
        CheckVisible(Vector2.zero);
    }
    /// <summary>
    /// 设置检查故事项是否在视野范围内
    /// </summary>
    /// <param name="pos"></param>
    public void CheckVisible(Vector2 pos)
    {
        // Only each row's first child is switched, so the row object itself stays active and keeps
        // its slot in the layout.
        foreach (GameObject item in storyRows)
        {
            //判断故事项的位置是否在视野范围内
            if (IsContainPos(item.transform.position))
            {
                item.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                item.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 检查位置是否是在视野之中
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    private bool IsContainPos(Vector3 pos)
    {
        //滚动条
        RectTransform item = storySV.GetComponent<RectTransform>();
        //左下角坐标
        Vector3 leftDown = new Vector3(storySV.position.x - item.pivot.x * item.rect.width, storySV.position.y - item.pivot.y * item.rect.height - perContentHeight);
        // Example: for a view 400 high with pivot y 0.5 at world y 500, leftDown.y is 500 - 200 -
        // 110 = 190. Rows then count as visible from y -470 up to 1250, which is 770 below the
        // view's bottom at 300 and 550 above its top at 700.
        if (pos.x >= leftDown.x && pos.x <= leftDown.x + item.rect.width && pos.y >=leftDown.y - 6f * perContentHeight && pos.y <= leftDown.y + item.rect.height + 6 * perContentHeight)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 编辑
    /// </summary>
    public void EditorBtn()
    {
        // isEdit being true means not editing. The first press shows the delete button and each
        // row's Toggle; the second press goes through CancelEdit.
        if (isEdit)
        {
            textEdit.text = "取消编辑";
            isEdit = false;
            deleteBtn.gameObject.SetActive(true);
            foreach (var item in storyRows)
            {
                item.transform.Find("OneStory/Toggle").gameObject.SetActive(true);
            }
        }
        else
        {
            CancelEdit();
        }
    }
    /// <summary>
    /// 取消编辑
    /// </summary>
    public void CancelEdit()
    {
        // Also resets select-all and turns every Toggle off, because AffirmDelect reads isOn even
        // on hidden toggles, and a leftover selection would be deleted later.
        isEdit = true;
        textEdit.text = "编辑";
        deleteBtn.gameObject.SetActive(false);
        isSelectAll = true;
        textSelect.text = "全选";
        foreach (var item in storyRows)
        {
            item.transform.Find("OneStory/Toggle").GetComponent<Toggle>().isOn = false;
            item.transform.Find("OneStory/Toggle").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 全选
    /// </summary>
    public void SelectAllBtn()
    {
        // isSelectAll being true means the next press selects all. Rows added after a select-all
        // start unselected.
        if (isSelectAll)
        {
            textSelect.text = "取消全选";
            isSelectAll = false;
            foreach (var item in storyRows)
            {
                item.transform.Find("OneStory/Toggle").GetComponent<Toggle>().isOn = true;
            }
        }
        else
        {
            CancelSelectAll();
        }
    }
    /// <summary>
    /// 取消全选
    /// </summary>
    public void CancelSelectAll()
    {
        isSelectAll = true;
        textSelect.text = "全选";
        foreach (var item in storyRows)
        {
            item.transform.Find("OneStory/Toggle").GetComponent<Toggle>().isOn = false;
        }
    }
    /// <summary>
    /// 删除
    /// </summary>
    public void DeleteBtn()
    {
        // Only opens the confirmation panel. Rows are removed only when AffirmDelect runs.
        tipsPanel.SetActive(true);
    }
    /// <summary>
    /// 取消删除
    /// </summary>
    public void CancelDelect()
    {
        tipsPanel.SetActive(false);
    }
    /// <summary>
    /// 确认删除
    /// </summary>
    public void AffirmDelect()
    {
        // stIds stays null when no row is selected, and that is how the server post below gets
        // skipped.
        stIds = null;
        for (int i = 0; i < storyRows.Count; i++)
        {
            if (storyRows[i].transform.Find("OneStory/Toggle").GetComponent<Toggle>().isOn)
            {
                // Destroy takes effect at the end of the frame, so the row's Text can still be
                // read on the lines that follow.
                Destroy(storyRows[i]);
                // The row's first Text, inactive ones included, holds the story name that keys
                // nameFileName and nameID. A name that is not in them throws KeyNotFoundException.
                file = new FileInfo(Application.persistentDataPath + "/MSAudios/" + nameFileName[storyRows[i].GetComponentInChildren<Text>(true).text] + ".mp3");
                if (file.Exists)
                {
                    file.Delete();
                    file = null;
                }
                // Example: deleting stories with IDs 7 and 12 builds "7,12,", and the trailing
                // comma is cut after the loop.
                stIds += nameID[storyRows[i].GetComponentInChildren<Text>(true).text] + ",";
                contentHeight -= perContentHeight;
                storySV.FindChild("Viewport/Content").GetComponent<RectTransform>().sizeDelta = new Vector2(0, contentHeight);
                // Removing a row shifts the later rows down one index, so i-- makes the next pass
                // read the same index again. Example: selecting rows 1 and 2 of 4 removes row 1,
                // re-reads index 1, which now holds the old row 2, and removes it too.
                storyRows.Remove(storyRows[i]);
                i--;
            }
        }
        if (stIds != null)
        {
            stIds = stIds.Remove(stIds.Length - 1, 1);
            // Takes the device ID from ServerInterAction_Z rather than the deviceid saved by
            // getStoru.
            StartCoroutine(PostDeleteStoryMac(ServerInterAction_Z.instance.deviceID, stIds));
        }
        // Closes the confirmation panel even when nothing was deleted. Edit mode stays on.
        CancelDelect();
    }
    /// <summary>
    /// 返回
    /// </summary>
    public void GoBack()
    {
        // Hides the scroll view's parent, then leaves edit mode, so the next opening shows no
        // toggles and no selection.
        storySV.parent.gameObject.SetActive(false);
        CancelEdit();
    }

    /// <summary>
    /// 插入一条（提交）
    /// </summary>
    /// <param name="str"></param>
    public void AddStory(string str)
    {
        // Grows the Content before adding the row. The prefab is instantiated under the Content
        // with instantiateInWorldSpace false, so it takes its local position from the Content.
        contentHeight += perContentHeight;
        storySV.transform.FindChild("Viewport/Content").GetComponent<RectTransform>().sizeDelta = new Vector2(0, contentHeight);
        GameObject row = Instantiate(oneStory,storySV.FindChild("Viewport/Content"), false);
        row.transform.GetComponentInChildren<Text>(true).text = str;
        storyRows.Add(row);
    }


    /// <summary>
    /// 获取故事
    /// </summary>
    /// <param name="deviceID"></param>
    public void getStoru(string deviceID)
    {
        StartCoroutine(GetStoryFactoryList(deviceID));
        // The coroutine keeps its own copy of the argument; the field is kept for AddPushStory's
        // later download report.
        deviceid = deviceID;
    }
    /// <summary>
    /// 获取硬件（工厂）的故事清单
    /// </summary>
    /// <param name="deviceID"></param>
    /// <returns></returns>
    IEnumerator GetStoryFactoryList(string deviceID)
    {
        // Same query as GetStoryFactoryList22, but this one also builds the rows, while that one
        // only refreshes the lookups.
        WWW www = new WWW(portFront + "/api/getStoryMacList?macCode=" + deviceID);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            NetWorkReach_Z.instance.ServerConnect("GetStoryFactoryList" + www.error);
            yield break;
        }
        else
        {
            string StoryListContent = www.text;
            JsonData StoryList = JsonMapper.ToObject(StoryListContent);
            JsonData StoryListresult = StoryList["result"];
            if (StoryListresult == null)
            {
                NetWorkReach_Z.instance.ServerConnect("GetStoryFactoryList" + www.error);
                yield break;
            }
            // stName[i] is the name just added only if stName was empty before the loop, so this
            // expects a first load. Running it again without clearing would add keys that already
            // exist, and Dictionary.Add throws on those.
            for (int i = 0; i < StoryListresult.Count; i++)
            {
                if (StoryListresult[i]["stName"] == null)
                {
                    // An entry without stName stops the whole load: the rows added so far stay,
                    // and CheckView is skipped.
                    yield break;
                }
                stName.Add(StoryListresult[i]["stName"].ToString());
                AddStory(StoryListresult[i]["stName"].ToString());
                // The explicit int conversion on JsonData requires stId to be a JSON integer;
                // LitJson throws for any other type.
                nameID.Add(stName[i], (int)StoryListresult[i]["stId"]);
                nameFileName.Add(stName[i], StoryListresult[i]["fileName"].ToString());
                nameUrl.Add(stName[i], StoryListresult[i]["stPlayUrl"].ToString());
            }
            CheckView();
        }
    }
    /// <summary>
    /// 推送添加故事
    /// </summary>
    /// <param name="name"></param>
    /// <param name="ID"></param>
    public void AddPushStory(string name,int ID,string fileName ,string stPlayUrl)
    {
        // isContainkey ends true only when name is not already a key of nameID, so a repeated push
        // adds nothing.
        isContainkey = true;
        foreach (string item in nameID.Keys)
        {
            if (item == name)
            {
                isContainkey = false;
            }
        }
        if (isContainkey==true)
        {
            nameUrl.Add(name, stPlayUrl);
            AddStory(name);
            stName.Add(name);
            nameID.Add(name, ID);
            nameFileName.Add(name, fileName);
            // Reported only for new names, using the deviceid saved by getStoru. That field is
            // null if getStoru has not run.
            StartCoroutine(PostStoryDownload(deviceid, ID));
        }
        // Runs even when nothing was added.
        CheckView();
    }
    /// <summary>
    /// 故事删除回调
    /// </summary>
    /// <param name="deviceID"></param>
    /// <param name="stIds"></param>
    /// <returns></returns>
    IEnumerator PostDeleteStoryMac(string deviceID ,string stIds)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "macCode=" + deviceID + "&stIds=" + stIds;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        WWW www = new WWW(portFront + "/api/deleteStoryMac", bs,headers);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            NetWorkReach_Z.instance.ServerConnect("PostDeleteStoryMac" + www.error);
            yield break;
        }
        // The lookups are fetched again only after a successful post; on error they keep the
        // entries of the deleted stories.
        StartCoroutine(GetStoryFactoryList22(deviceID));
    }
    /// <summary>
    /// The response body is ignored, and only a request error is reported.
    /// </summary>
    IEnumerator PostStoryDownload(string deviceID, int stIds)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "macCode=" + deviceID + "&stId=" + stIds;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        WWW www = new WWW(portFront + "/api/staStoryDownload", bs, headers);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            NetWorkReach_Z.instance.ServerConnect("PostStoryDownload" + www.error);
            yield break;
        }
    }
    /// <summary>
    /// 删除故事后再次查询 
    /// </summary>
    /// <param name="deviceID"></param>
    /// <returns></returns>
    IEnumerator GetStoryFactoryList22(string deviceID)
    {
        WWW www = new WWW(portFront + "/api/getStoryMacList?macCode=" + deviceID);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            NetWorkReach_Z.instance.ServerConnect("GetStoryFactoryList22" + www.error);
            yield break;
        }
        else
        {
            string StoryListContent = www.text;
            JsonData StoryList = JsonMapper.ToObject(StoryListContent);
            JsonData StoryListresult = StoryList["result"];
            if (StoryListresult == null)
            {
                NetWorkReach_Z.instance.ServerConnect("GetStoryFactoryList22" + www.error);
                yield break;
            }
            // Only the four lookups are cleared and refilled. storyRows is not touched, so rows
            // and lookups agree only if the server list matches the rows that remain.
            stName.Clear();
            nameID.Clear();
            nameFileName.Clear();
            nameUrl.Clear();
            for (int i = 0; i < StoryListresult.Count; i++)
            {
                stName.Add(StoryListresult[i]["stName"].ToString());
                nameID.Add(stName[i], (int)StoryListresult[i]["stId"]);
                nameFileName.Add(stName[i], StoryListresult[i]["fileName"].ToString());
                nameUrl.Add(stName[i], StoryListresult[i]["stPlayUrl"].ToString());
            }
        }
    }
}
