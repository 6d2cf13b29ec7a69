/*
 * Runs the card-scan flow. Awake finds the main UI panels, stores target's rotation and scale, and
 * wires the exit button. After recognition, FindRolePanel looks up the robots, effects and role
 * panel under leaveCardTarget's first child, moves the effects under the camera, and wires the
 * role buttons. ScanSucess shows these objects. RettGo or JulieGo then opens the main UI with one
 * robot, and Restoration places both robots at target facing the camera. ReScan and ReScan2 remove
 * listeners, hide everything and restart recognition, so FindRolePanel must have run before them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMainControl_Z : MonoBehaviour {
    #region 公共变量
    /// <summary>
    /// Button调用ios方法定义
    /// </summary>
    [DllImport("__Internal", EntryPoint = "_ShowWndTest")]
    public static extern void _ShowWndTest(int wndId);
    /// <summary>
    /// Names the Java class whose static _ShowWndTest method the exit methods call on Android.
    /// </summary>
    private const string SDK_JAVA_CLASS = "com.braroto.utils.unity.SDKUtil";
    public Transform directionLight;//灯光
    public Transform leaveCardTarget;//名片组
    public Transform modelCamera;//摄像机
    public Transform target;//机器人
    public Transform effectsDipan;  //场景特效
    private GameObject Rett;//Rett模型
    private GameObject Julie;//Julie模型
    private GameObject substrateEffects;//背景特效

    public GameObject scanAni;//扫描动画

    //UI面板
    public GameObject canvasMain;
    public GameObject mainPanel; //主要UI
    GameObject rolesPanel;      //角色面板
    GameObject storyAlbumPanel;  //故事专辑
    GameObject photosPanel;

    GameObject effects;//特效面板

    [HideInInspector]
    public GameObject loadPanel;//加载界面

    public GameObject story1;   //故事1
    public GameObject story2;   //故事2  章节
    public GameObject story3;   //故事3


    //存储机器人模型的原始数据
    private  Vector3 originPos;//初始位置
    private  Vector3 originSca;//初始缩放
    private  Quaternion originRos;   //初始四元数

    //图片
    public Image loadImage;


    //截图管理
    public static int ScreenShotNumber           //截图number
    {
        get
        {
            return PlayerPrefs.GetInt("screenShotNumber");
        }
        set
        {
            PlayerPrefs.SetInt("screenShotNumber", value);
        }
    }

    Transform menuBtn;              //主菜单按钮列表

    string androidPath;
    string path;
    string pathonly;
    public bool RobotAppear;

    GameObject exitBtn;             //退出按钮
    #endregion

    #region 单例模式
    public bool Isfirstappera;      //第一次动画控制

    private static PlayerMainControl_Z uniqueInstance;
    private PlayerMainControl_Z() { }
    /// <summary>
    /// Awake assigns uniqueInstance to the scene component, so after Awake this returns that
    /// component.
    /// </summary>
    public static PlayerMainControl_Z GetInstance()
    {
        if (uniqueInstance == null)
        {
            uniqueInstance = new PlayerMainControl_Z();
        }
        return uniqueInstance;
    }
    #endregion

    void Awake()
    {

        uniqueInstance = this;
        loadPanel = canvasMain.transform.FindChild("LoadPanel").gameObject;

        mainPanel = canvasMain.transform.FindChild("MainPanel").gameObject;
        storyAlbumPanel = mainPanel.transform.FindChild("StoryAlbumPanel").gameObject;

        // Restoration uses this rotation and scale for both robots. Position is read live from
        // target.
        originRos = target.transform.localRotation;
        originSca = target.transform.localScale;
        menuBtn = mainPanel.transform.FindChild("MenuBtn");

        loadImage = loadPanel.transform.FindChild("Image/Image").GetComponent<Image>();

        // Replaces any inspector value with the camera's EffectsDipan child.
        effectsDipan = modelCamera.FindChild("EffectsDipan");

        #region 按钮注册
        #region  Story退出按钮
        exitBtn = canvasMain.transform.Find("ExitBtn").gameObject;
        Button btn = exitBtn.GetComponent<Button>();
        btn.onClick.AddListener(delegate ()
        {
            ExitStoryCard();
        });
        #endregion


        #endregion
    }

    #region 识别扫描后主UI

    /// <summary>
    /// Each call adds listeners to the three role buttons. ReScan and ReScan2 clear them through
    /// RemoveButtonOnClick, so calling this again after a rescan does not stack handlers.
    /// </summary>
    public void FindRolePanel()
    {

        exitBtn.SetActive(false);
      
        //查找找父物体GameObject
        substrateEffects = leaveCardTarget.GetChild(0).FindChild("SubstrateEffects").gameObject;
        AudiosManage_Z.instance.FindButton(substrateEffects.transform);
        effects = leaveCardTarget.GetChild(0).FindChild("Effects").gameObject;
        Rett = leaveCardTarget.GetChild(0).FindChild("Rett/Robot_Rett").gameObject;
        Julie = leaveCardTarget.GetChild(0).FindChild("Julie/Robot_Julie").gameObject;

        //更改特效的位置到UI
        effects.transform.parent = modelCamera.FindChild("EffectsTarget");
        effects.transform.localPosition = Vector3.zero;
        effects.transform.localEulerAngles = Vector3.zero;

        //查找UI下的GameObject
        rolesPanel = leaveCardTarget.GetChild(0).FindChild("Canvas/RolesPanel").gameObject;

      

        Button btn0 = rolesPanel.transform.FindChild("Rette_go").GetComponent<Button>();
        btn0.onClick.AddListener(delegate ()
        {
            RettGo();
        });
        Button btn1 = rolesPanel.transform.FindChild("Julie_go").GetComponent<Button>();
        btn1.onClick.AddListener(delegate ()
        {
            JulieGo();
        });
        Button btn2 = rolesPanel.transform.FindChild("ExitStory").GetComponent<Button>();
        btn2.onClick.AddListener(delegate ()
        {
            ExitStoryCard2();
        });
    }
    #endregion

    //再次识别
    public void StartRecognize()
    {
        HiAREngine.instance.ResumeRecognition();
    }
    //停止识别
    public void StopRecognize()
    {
        HiAREngine.instance.StopRecognition();
    }

    //扫描成功
    public void ScanSucess()
    {
        rolesPanel.SetActive(true);    //显示角色面板
        effects.SetActive(true);     //显示特效面板
        scanAni.SetActive(false);    //隐藏扫描动画
    }

    #region 专属功能
    //机器人位置属性恢复  参数：bool类型；是否隐藏模型
    public void Restoration(bool hideModel)
    {
        //恢复背景特效镜头前面
        substrateEffects.transform.position = effectsDipan.position;
        // The camera yaw plus 180 makes the effects face the camera. Unlike ModelProxy, the light
        // below takes the camera yaw with no offset.
        substrateEffects.transform.eulerAngles = new Vector3(effectsDipan.localEulerAngles.x, modelCamera.transform.eulerAngles.y + 180, effectsDipan.localEulerAngles.z);

        directionLight.localEulerAngles = new Vector3(directionLight.localEulerAngles.x, modelCamera.transform.eulerAngles.y, directionLight.localEulerAngles.z);
      
        //恢复机器人位置
        if (Rett.activeSelf && RobotAppear)
         {
            Rett.GetComponent<Gesture>().OutRollEnd();
            Rett.GetComponent<Gesture>().isMove = false;
            Rett.GetComponent<Gesture>().ischangeAct = true;

            Rett.GetComponent<Animator>().ResetTrigger("Move");
            Rett.GetComponent<Animator>().ResetTrigger("Await");
            Rett.GetComponent<Animator>().SetTrigger("Await");
         }

        Rett.transform.position = target.position;
        // Keeps the stored pitch and roll but takes the camera's yaw plus 180. For example, camera
        // yaw 90 gives the robot 270.
        Rett.transform.eulerAngles = new Vector3(originRos.eulerAngles.x, modelCamera.eulerAngles.y + 180, originRos.eulerAngles.z);
        Rett.transform.localScale = originSca;

        if (Julie.activeSelf && RobotAppear)
            {
            Julie.GetComponent<Gesture>().OutRollEnd();
            Julie.GetComponent<Gesture>().isMove = false;
            Julie.GetComponent<Gesture>().ischangeAct = true;

            Julie.GetComponent<Animator>().ResetTrigger("Move");
            Julie.GetComponent<Animator>().ResetTrigger("Await");
            Julie.GetComponent<Animator>().SetTrigger("Await");
            }

        Julie.transform.position = target.position;
        Julie.transform.eulerAngles = new Vector3(originRos.eulerAngles.x, modelCamera.eulerAngles.y + 180, originRos.eulerAngles.z);
        Julie.transform.localScale = originSca;
 
    }

    //截屏
    public void ScreenShot()
    {
        // The canvas is hidden so the capture leaves out the UI. The Invoke below brings it back
        // after 0.5 seconds.
        canvasMain.SetActive(false);
        StartCoroutine(ScreenshotManager.Save("MagicStory", "magicstory", false));
        TestAudios.instance.CatchScreenAudios();    //截屏音频
        // Invoked by name, so renaming ShowUI stops the UI from coming back.
        Invoke("ShowUI", 0.5f);
    }

    //显示UI
    private void ShowUI()
    {
        canvasMain.SetActive(true);
    }


    //保存图片到手机
    IEnumerator SavePhotos()
    {

        // 获取当前截图编号
        string data = System.DateTime.Now.ToString("dd-MM-yy");
        // Incremented before the name is built, so the value is saved even if the capture later
        // fails. A count of 3 gives "MagicStory_3_" + the day-month-year date + ".png".
        ScreenShotNumber++;
        string screenshotFilename = "MagicStory_" + ScreenShotNumber + "_" + data + ".png";

        //截图默认存储路径
        androidPath = "/../../../../DCIM/MagicStory/" + screenshotFilename;
        path = Application.persistentDataPath + androidPath;

        // GetDirectoryName strips the file name, so only the folder is created. A folder that
        // already exists is left alone.
        pathonly = Path.GetDirectoryName(path);
        //判断文件是否存在
        if (!Directory.Exists(pathonly))
        {
            //创建文件
            Directory.CreateDirectory(pathonly);
         }

        //设置截图保存到刚才建立的文件夹保存的名称
        Application.CaptureScreenshot(androidPath);

        yield return new WaitForSeconds(0.5f);

        canvasMain.SetActive(true);
    }

  


    //重新扫描
    public void ReScan()
    {
        exitBtn.SetActive(true);

        // Repositions the robots before hiding them, so the next RettGo or JulieGo starts from a
        // reset pose.
        Restoration(false);

        // Clears the role-button listeners so the FindRolePanel that follows the next scan does
        // not add duplicates.
        RemoveButtonOnClick();
        AudiosManage_Z.instance.RemoveButtonOnClick();
        AudiosManage_Z.instance.AudioReSCan();      //音频管理重新扫描方法
        leaveCardTarget.GetChild(0).GetComponent<Test>().GoFather();    //名片组的执行
        AudiosManage_Z.instance.PlayState();
        RoleHide();
        mainPanel.SetActive(false);
        rolesPanel.SetActive(false);
        effects.SetActive(false);
        scanAni.SetActive(true);
        StartRecognize();
        HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.DevicePotrait);




    }

    /// <summary>
    /// Same teardown as ReScan, but it skips Restoration and leaves mainPanel as it is. The card
    /// group is only touched if leaveCardTarget has a child.
    /// </summary>
    public void ReScan2()
    {
        RemoveButtonOnClick();
        AudiosManage_Z.instance.RemoveButtonOnClick();
        AudiosManage_Z.instance.AudioReSCan();      //音频管理重新扫描方法
        exitBtn.SetActive(true);

        if (leaveCardTarget.childCount >= 1)
        {
            leaveCardTarget.GetChild(0).GetComponent<Test>().GoFather();    //名片组的执行
        }
        AudiosManage_Z.instance.PlayState();
        RoleHide();
        rolesPanel.SetActive(false);
        effects.SetActive(false);
        scanAni.SetActive(true);
        StartRecognize();
        HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.DevicePotrait);




    }

    //重新扫描  异于返回
    public void GoBack()
    {
        // Returns to role selection without rescanning. The recognized card and its listeners are
        // kept.
        Restoration(false);
        AudiosManage_Z.instance.PlayState();    //停止音频播放，播放ui音效
        rolesPanel.SetActive(true);              //默认rolesPanel隐藏
        effects.SetActive(true);                //默认effects隐藏
        mainPanel.SetActive(false);             //默认大型UI界面不显示
        RoleHide();                             //关闭模型
        substrateEffects.SetActive(false);
        TestAudios.instance.StopMusic();            //停止播放自然音
  
    }

    //退出名片
    public static void ExitStoryCard2()
    {

        // On iOS this only opens the native window. On Android it first resets through ReScan2 and
        // then calls the Java method. Other platforms do nothing.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShowWndTest(111);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            //查找SDK工具类
            using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
            {   //调用SDK工具类中的静态方法
                PlayerMainControl_Z.GetInstance().ReScan2();

                jc.CallStatic("_ShowWndTest", 111);

            }
        }
    }

    //退出名片
    public static void ExitStoryCard()
    {
      
        // Opens the native window with no rescan, unlike ExitStoryCard2.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShowWndTest(111);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            //查找SDK工具类
            using (AndroidJavaClass jc = new AndroidJavaClass(
                    SDK_JAVA_CLASS))
            {   //调用SDK工具类中的静态方法
                jc.CallStatic("_ShowWndTest", 111);

            }
        }

    }

    #endregion

    #region 通用功能
    //重新加载
    public void ReLOad()
    {

        // Reloading the scene rebuilds every object, so all state here and in other scene scripts
        // starts over.
        SceneManager.LoadScene("UI_Z");

    }
    //显示 隐藏菜单按钮组
    public void MenuBtn()
    {

        // The first child's visibility decides the direction for the whole group. menuBtn must
        // have at least one child.
        if (menuBtn.GetChild(0).gameObject.activeSelf.Equals(true))
        {
            for (int i = 0; i < menuBtn.childCount; i++)
            {
                menuBtn.GetChild(i).gameObject.SetActive(false);
            }
            return;
        }
      
        for (int i = 0; i < menuBtn.childCount; i++)
        {
            menuBtn.GetChild(i).gameObject.SetActive(true);
        }
    }

    //故事专辑按钮
    public void StoryAlbum()
    {
        storyAlbumPanel.SetActive(true);

    }

    //转换摄像机，兼容横竖屏
    public void CameraChange()
    {
        // Upside-down switches to portrait, and every other direction switches to upside-down, so
        // repeated presses alternate between the two portrait modes.
        switch (HiAREngine.instance.CameraDirection)
        {
            case HiAREngine.DeviceDirection.DeviceHorizontalLeft:
                HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.DevicePotrait_Upside_Down);
                break;
            case HiAREngine.DeviceDirection.DevicePotrait:
                HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.DevicePotrait_Upside_Down);
                break;
            case HiAREngine.DeviceDirection.DevicePotrait_Upside_Down:
                HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.DevicePotrait);
                break;
            default:
                HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.DevicePotrait_Upside_Down);
                break;
        }
    }
    #endregion

    #region  角色切换

    //角色选择按钮，切换角色
    public void RolesChange()
    {
        // Both robots are placed at target before the swap. If neither robot is visible, Rett is
        // shown.
        Restoration(false);         //恢复模型的位置
        if (Rett.activeSelf.Equals(true))
        {
            Rett.SetActive(false);
            Julie.SetActive(true);

        }
        else
        {
            Julie.SetActive(false);
            Rett.SetActive(true);

        }

       
    }

    //所有角色模型消失
    private void RoleHide()
    {

        Rett.SetActive(false);
        Julie.SetActive(false);
    }

    #endregion
    //rett按钮
    public void RettGo()
    {

        exitBtn.SetActive(false);
        rolesPanel.SetActive(false);
        effects.SetActive(false);
        mainPanel.SetActive(true);
        substrateEffects.SetActive(true);
        // Restoration runs before the robot is shown, so the robot appears already facing the
        // camera.
        Restoration(false);
        Rett.SetActive(true);
        TestAudios.instance.PlayOpeningShowAudios();
       

    }
    //Julie按钮
    public void JulieGo()
    {

        exitBtn.SetActive(false);
        substrateEffects.SetActive(true);
        rolesPanel.SetActive(false);
        effects.SetActive(false);
        mainPanel.SetActive(true);
        Restoration(false);
        Julie.SetActive(true);
        TestAudios.instance.PlayOpeningShowAudios();
     

    }

    /// <summary>
    /// RemoveAllListeners drops only the listeners added at runtime, such as those from
    /// FindRolePanel. Listeners set in the inspector stay.
    /// </summary>
    private void RemoveButtonOnClick()
    {
        Button btn0 = rolesPanel.transform.FindChild("Rette_go").GetComponent<Button>();
        Button btn1 = rolesPanel.transform.FindChild("Julie_go").GetComponent<Button>();
        Button btn2 = rolesPanel.transform.FindChild("ExitStory").GetComponent<Button>();
        btn0.onClick.RemoveAllListeners();
        btn1.onClick.RemoveAllListeners();
        btn2.onClick.RemoveAllListeners();
    }
}
