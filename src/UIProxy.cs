/*
 * Drives the scan and story UI: one instance switches panels by numeric code, recolours and
 * toggles the buttons of the open story, word or music panel, and wraps HiAREngine camera and
 * recognition calls. ChangeImageTran records the open panel's buttons, album panel and menu, and
 * ChangeSprites, MenuBtn, OpenAlbum and Close act on that record. PanleControl code 2, 4 or 5 must
 * therefore run first. Awake subscribes to ScreenshotManager's save event and OnDestroy
 * unsubscribes, so the static event does not hold a destroyed object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIProxy : MonoBehaviour {
    public static UIProxy instance;
    //系统UI
    public GameObject scanAni;
    public GameObject effect;//扫卡成功后出现的获得按钮
    public GameObject canvas;
    //故事
    public GameObject rolePanel;//选择角色按钮
    public GameObject storyPanel;
    public GameObject musicPanel;
    public GameObject wordPanle;
    private Transform menuBtn;//系统菜单
    private Transform albumPanel;//发出的专辑音乐信息
    private GameObject firstSelected;
    private GameObject secondSelect;
    private GameObject exitBtn;//从故事界面退出
    private GameObject helpImage;
    private List<Transform> imageTran = new List<Transform>();
    private Sprite[] pictureBlue;//蓝色主题
    private Sprite[] pictureRed;//红色主题
    private const string SDK_JAVA_CLASS = "com.braroto.utils.unity.SDKUtil";
    // Use this for initialization
    void Awake()
    {
        instance = this;
        firstSelected = rolePanel.transform.Find("FirstSelected").gameObject;
        secondSelect = rolePanel.transform.Find("SecondSelected").gameObject;
        // The two sprite sets are indexed in parallel with imageTran: ChangeSprites gives entry i
        // sprite i.
        pictureBlue = Resources.LoadAll<Sprite>("UI/icon_blue");
        pictureRed = Resources.LoadAll<Sprite>("UI/icon_red");
        exitBtn = canvas.transform.Find("ExitBtn").gameObject;
        helpImage = canvas.transform.Find("HelpImage").gameObject;
        ScreenshotManager.ScreenshotFinishedSaving += ScreenShotCallBack;
    }

    /// <summary>
    /// 此函数主要是进行界面开关的变换
    /// </summary>
    /// <param name="param"></param>
    public void PanleControl(int param)
    {
        // Code 1 swaps the first role selection for the second and hides the effect. Codes 2, 4
        // and 5 open the story, word or music panel, record its buttons and hide the exit button.
        // Codes 3, 6 and 7 close that panel and return to the second selection. Codes 8 and 9 show
        // and hide help. Any other code does nothing.
        switch (param)
        {
            case 1:
                firstSelected.SetActive(false);
                secondSelect.SetActive(true);
                effect.SetActive(false);
                print("select11");
                break;
            case 2:
                secondSelect.SetActive(false);
                storyPanel.SetActive(true);
                ChangeImageTran(storyPanel.transform);
                exitBtn.SetActive(false);
                break;
            case 3:
                exitBtn.SetActive(true);
                storyPanel.SetActive(false);
                secondSelect.SetActive(true);
                break;
            case 4:
                secondSelect.SetActive(false);
                wordPanle.SetActive(true);
                ChangeImageTran(wordPanle.transform);
                exitBtn.SetActive(false);
                break;
            case 5:
                secondSelect.SetActive(false);
                musicPanel.SetActive(true);
                ChangeImageTran(musicPanel.transform);
                exitBtn.SetActive(false);
                break;
            case 6:
                exitBtn.SetActive(true);
                secondSelect.SetActive(true);
                wordPanle.SetActive(false);
                break;
            case 7:
                exitBtn.SetActive(true);
                secondSelect.SetActive(true);
                musicPanel.SetActive(false);
                break;
            case 8:
                exitBtn.SetActive(false);
                helpImage.SetActive(true);
                break;
            case 9:
                exitBtn.SetActive(true);
                helpImage.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 记录当前界面的系统菜单和切换、返回等按钮
    /// </summary>
    /// <param name="param"></param>
    public void ChangeImageTran(Transform param)
    {
        // The list is cleared first so it holds only the newly opened panel's eight entries, in
        // the order the sprite arrays expect. A missing child adds a null entry, because
        // Transform.Find returns null.
        imageTran.Clear();
        imageTran.Add(param.Find("BackBtn"));
        imageTran.Add(param.Find("MenuBtn"));
        imageTran.Add(param.Find("MenuBtn/StoryLibraryBtn"));
        imageTran.Add(param.Find("MenuBtn/CameraChangeBtn"));
        imageTran.Add(param.Find("MenuBtn/RolesChangeBtn"));
        imageTran.Add(param.Find("RestorationBtn"));
        imageTran.Add(param.Find("PhotographBtn"));
        imageTran.Add(param.Find("ReScanBtn"));
        albumPanel = param.Find("StoryAlbumPanel");
        menuBtn = param.Find("MenuBtn");
    }

    /// <summary>
    /// 切换系统菜单按钮的颜色;前提是赋值图片
    /// </summary>
    /// <param name="param"></param>
    public void ChangeSprites(string param)
    {
        // "rett" selects blue and any other string selects red. Both arrays need at least as many
        // sprites as imageTran has entries, which is eight after ChangeImageTran.
        if (param == "rett")
        {
            for (int i = 0; i < imageTran.Count; i++)
            {
                imageTran[i].GetComponent<Image>().sprite = pictureBlue[i];
            }
           
        }
        else
        {
            for (int i = 0; i < imageTran.Count; i++)
            {
                imageTran[i].GetComponent<Image>().sprite = pictureRed[i];
            }
        }
    }

    public void MenuBtn()
    {
        // The first child's state decides the toggle: if it is shown, all children are hidden,
        // otherwise all are shown, so mixed states end up uniform. This needs menuBtn to be set
        // and to have at least one child.
        if (menuBtn.GetChild(0).gameObject.activeSelf.Equals(true))
        {
            for (int i = 0; i < menuBtn.childCount; i++)
            {
                menuBtn.GetChild(i).gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < menuBtn.childCount; i++)
            {
                menuBtn.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    public void CameraChange()
    {
        // LEFT goes to DOWN. UP, DOWN and any other direction go to LEFT, so repeated presses
        // alternate between LEFT and DOWN.
        switch (HiAREngine.instance.CameraDirection)
        {
            case HiAREngine.DeviceDirection.UP:
                HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.LEFT);
                break;
            case HiAREngine.DeviceDirection.DOWN:
                HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.LEFT);
                break;
            case HiAREngine.DeviceDirection.LEFT:
                HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.DOWN);
                break;
            default:
                HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.LEFT);
                break;
        }
    }

    public void OpenAlbum(string str)
    {
        // The panel opens for any string; only "Story" also calls SetCheckVision.
        albumPanel.gameObject.SetActive(true);
        if (str == "Story")
        {
            StoryAlbumManage_Z.instance.SetCheckVision();
        }
        if (str == "Word")
        {

        }
    }

    public void Close()
    {
        albumPanel.gameObject.SetActive(false);
    }

    public void ScreenShot()
    {
        // The canvas stays off while the save coroutine starts, and ShowUI turns it back on half a
        // second later.
        canvas.SetActive(false);
        StartCoroutine(ScreenshotManager.Save("MagicStory", "magicstory", true));
        TestAudios.instance.CatchScreenAudios();
        Invoke("ShowUI", 0.5f);
    }

    void ShowUI()
    {
        canvas.gameObject.SetActive(true);
    }

    /// <summary>
    /// 重新识别
    /// </summary>
    public void StartRecognize()
    {
        HiAREngine.instance.ResumeRecognition();

    }
    /// <summary>
    /// 识别结束
    /// </summary>
    public void StopRecognize()
    {
        HiAREngine.instance.StopRecognition();
    }

    /// <summary>
    /// Shows role selection and the effect, hides the scan animation, pauses recognition and raises
    /// the background music.
    /// </summary>
    public void ScanSucess()
    {
        rolePanel.SetActive(true);
        scanAni.SetActive(false);
        effect.SetActive(true);
        HiAREngine.instance.PauseRecognition();
        TestAudios.instance.BGMVolumeIncrease();
    }

    void ScreenShotCallBack()
    {
    }
    void OnDestroy()
    {
        ScreenshotManager.ScreenshotFinishedSaving -= ScreenShotCallBack;
    }
    /// <summary>
    /// 重新扫描
    /// </summary>
    public void ReScan()
    {

        // Reloads the UI_Z scene.
        SceneManager.LoadScene("UI_Z");
    }

    /// <summary>
    /// 点击退出故事识别界面
    /// </summary>
    public void ExitStoryCard()
    {
        // Only Android does anything. The scene load is requested, then the Java helper's static
        // method is called with 111. SceneManager.LoadScene completes the switch on a later frame,
        // so the Java call still runs in this frame.
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass sdk = new AndroidJavaClass(SDK_JAVA_CLASS))
            {
                SceneManager.LoadScene("UI_Z");
                sdk.CallStatic("_ShowWndTest", 111);

            }
        }
    }

}
