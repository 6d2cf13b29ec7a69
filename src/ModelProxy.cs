/*
 * Spawns the Rett and Julie prefabs once and remembers each inner model's local position and
 * rotation. A selection docks the chosen prefab root (the wrapper) under target and shows it. The
 * story, word and Erge buttons undock it into the scene, create or re-show that mode's scene
 * object, and let Restoration turn the object and the shown robot to face the camera. GoBack hides
 * the mode object, and ReturnLevel docks the robot again with its saved pose. selectedRobot is
 * shared by all these steps, so SelectRett or RolesChange must run before any mode button.
 */
using UnityEngine;

public class ModelProxy: MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, so other scripts can reach this component only after this Start has run.
    /// </summary>
    public static ModelProxy instance;    //模型属性实例化

    #region 公共变量

    //各个模型的预制体
    public GameObject rettPrefab;       //Rett预制体
    public GameObject juliePre;         //Julie预制体
    public GameObject substrateEffects;  //背景特效
    public GameObject wordPre;           //文字代入
    public GameObject ErgePre;           //汤图艾温模型

    //模型所需要的参照物
    public Transform target;            //模型的参照物，与面板的操作有关系 
    public Transform effectsDipan;      //故事模式下，故事背景的特效位置
    public Transform wordTarget;        //故事模式下，故事文字的参照物
    public Transform wordDipan;         //故事模式下，故事文字背景的特效位置
    public Transform modelCamera;       //所有模型的摄像机
    public Transform directionLight;    //光所在位置的参考点

    #endregion
    #region 私有变量


    //实例化出来的模型组件
    GameObject rett;
    GameObject julie;
    GameObject substrate;
    GameObject wordModel;
    GameObject ErgeModel;

    /// <summary>
    /// Holds the wrapper of the chosen robot, not the inner model. The mode buttons compare it with
    /// rett's parent to pick the "rett" or "julie" sprites.
    /// </summary>
    GameObject selectedRobot;                        //暂存gameobject

    public bool RobotAppear;                //机器人出现动作  暂时不用

    //两个角色的属性
    //Rett属性
    private Vector3 rettOriginPos;         //Rett原始位置
    private Vector3 rettOriginSca;         //Rett原始缩放量
    private Vector3 rettOriginEul;         //Rett原始欧拉角

    //Julie属性
    private Vector3 julieOriginPos;         //Julie原始位置
    private Vector3 julieOriginSca;         //Julie原始缩放量
    private Vector3 julieOriginEul;         //Julie原始欧拉角

    private UIProxy uiProxy;                                //UI代理

    #endregion


    //Start()方法，用于类的初始化
    void Start()
    {
        // Set before the prefab check, so the instance exists even when the prefabs are missing
        // and no robots are created.
        instance = this;
        if (rettPrefab == null || juliePre == null)
            return;

        // The inner model is child 0 of each spawned root. The rest of the class reaches the root
        // through transform.parent, both for activeSelf checks and for docking in CancelMove.
        rett = Instantiate(rettPrefab).transform.GetChild(0).gameObject;         //角色实例化
        julie = Instantiate(juliePre).transform.GetChild(0).gameObject;

        // These local values are what ReturnLevel writes back to the model child. Scale is not
        // captured here.
        rettOriginEul = rett.transform.localEulerAngles;      //获取原始值
        rettOriginPos = rett.transform.localPosition;
        julieOriginPos = julie.transform.localPosition;
        julieOriginEul = julie.transform.localEulerAngles;

        // UIProxy.instance must already be set when this Start runs, because every button uses the
        // cached reference.
        uiProxy = UIProxy.instance;                             //实例化

    }

    #region 模型属性恢复
    //角色选择后的转换，使得角色的方向正视镜头飞出方向
    public void SelectRett(bool param)
    {
        

        // true picks Rett. selectedRobot keeps the wrapper for the mode buttons, so SelectRett or
        // RolesChange must run before StoryBtn, WordBtn or ErgeBtn.
        if (param)                      //判断param，决定角色的选择部分
        {
            selectedRobot = rett.transform.parent.gameObject;
        }
        else
        {
            selectedRobot = julie.transform.parent.gameObject;
        }


        // Docking reparents the wrapper under target at a fixed local pose and hides its
        // ColliderPlane.
        CancelMove(selectedRobot, true);                 //取消左右查看功能

        selectedRobot.SetActive(true);


        uiProxy.PanleControl(1);                    //UI部分的控制
    }


    //故事模式按钮,改变模型的属性
    public void StoryBtn()
    {

        // Undocking detaches the wrapper into the scene, zeroes its rotation and re-enables
        // ColliderPlane before Restoration places it.
        CancelMove(selectedRobot, false);                               //恢复左右功能
        uiProxy.PanleControl(2);                                //UI恢复
        TestAudios.instance.StopMusic();                        //停止播放video自带音频
        TestAudios.instance.PlayOpeningShowAudios();            //播放开场音频

        //Sprites更换
        if (selectedRobot == (rett.transform.parent.gameObject))
        {
            uiProxy.ChangeSprites("rett");
        }
        else
        {
            uiProxy.ChangeSprites("julie");
        }


        // The effects object is created on the first story entry only. After that, GoBack only
        // hides it, so later entries re-show the same instance.
        if (substrate == null)
        {
            substrate = Instantiate(substrateEffects);      //背景特效实例化
        }
        else
        {
            substrate.SetActive(true);
        }
        // Must come after substrate exists, since the "story" case moves substrate first.
        Restoration("story");                                   //模型位置的确定

        // Runs on every entry. GoBack("story") removes these listeners through
        // RemoveButtonOnClick.
        AudiosManage_Z.instance.FindButton(substrate.transform);  //查找替换音频的按钮

        // Turning the wrapper off and on runs OnDisable/OnEnable on it and its children, which
        // restarts their Animators from the default state.
        selectedRobot.SetActive(false);
        selectedRobot.SetActive(true);
    }

    //文字代入按钮,改变模型的属性
    public void WordBtn()
    {

        CancelMove(selectedRobot, false);                //恢复左右功能
        uiProxy.PanleControl(4);                //UI恢复
        TestAudios.instance.StopMusic();        //停止播放video自带音频

        if (selectedRobot == (rett.transform.parent.gameObject))
        {
            uiProxy.ChangeSprites("rett");
        }
        else
        {
            uiProxy.ChangeSprites("julie");
        }


        if (wordModel == null)
        {
            // SetValue runs only when the object is first created. Re-entries reuse the same text
            // setup.
            wordModel = Instantiate(wordPre);
            WordModelControl.instance.SetValue(wordModel.transform);        //文字的赋值
        }
        else
        {
            wordModel.SetActive(true);
        }
        Restoration("Word");                   //模型位置的确定
        selectedRobot.SetActive(false);
        selectedRobot.SetActive(true);
    }

    //艾温模式按钮
    public void ErgeBtn()
    {
        CancelMove(selectedRobot, false);                //恢复左右功能
        uiProxy.PanleControl(5);                //UI恢复
        TestAudios.instance.StopMusic();        //停止播放video自带音频

        if (selectedRobot == (rett.transform.parent.gameObject))
        {
            uiProxy.ChangeSprites("rett");
        }
        else
        {
            uiProxy.ChangeSprites("julie");
        }


        if (ErgeModel == null)
        {
            ErgeModel = Instantiate(ErgePre);

        }
        else
        {
            ErgeModel.SetActive(true);
        }
        // Unlike the word setup, the Erge audio is started on every entry, new or reused.
        ErgeModelControl.instance.PlayErgeAudio();      //播放音频
        Restoration("Erge");                   //模型位置的确定
        selectedRobot.SetActive(false);
        selectedRobot.SetActive(true);

    }
    #endregion


    #region 模型恢复原有初始位置

    //属性恢复  参数：str模式的确定
    public void Restoration(string str)
    {
        //还原灯光的位置
        directionLight.localEulerAngles = new Vector3(directionLight.localEulerAngles.x, modelCamera.transform.eulerAngles.y - 60, directionLight.localEulerAngles.z);
        
        // The keys are case-sensitive: "story", "Word" and "Erge". Any other string only turns the
        // light, which happens above the switch. The light's yaw is the camera yaw minus 60, so a
        // camera at 30° gives the light -30°.
        switch (str)
        {

            case "story":
                //恢复背景特效镜头前面

                substrate.transform.position = effectsDipan.position;

                // Adding 180 to the camera's yaw turns the object toward the camera. For example,
                // camera yaw 30 gives 210. Pitch and roll come from the reference's local angles.
                substrate.transform.eulerAngles = new Vector3(effectsDipan.localEulerAngles.x, modelCamera.transform.eulerAngles.y + 180, effectsDipan.localEulerAngles.z);
                GameObject temps;
                // The robot is picked by wrapper visibility. Rett is used if its wrapper is
                // active; otherwise Julie is used even if her wrapper is hidden.
                if (rett.transform.parent.gameObject.activeSelf)
                {
                    temps = rett;
                }
                else
                {
                    temps = julie;
                }
                // Both triggers are cleared before Await is set, so a pending Move cannot fire
                // after the reset. Scale is copied only in this branch.
                if (RobotAppear)
                {
                    temps.GetComponent<Gesture>().OutRollEnd();
                    temps.GetComponent<Gesture>().isMove = false;                       //Gesture控制，重点
                    temps.GetComponent<Gesture>().ischangeAct = true;
                    temps.GetComponent<Animator>().ResetTrigger("Move");
                    temps.GetComponent<Animator>().ResetTrigger("Await");
                    temps.GetComponent<Animator>().SetTrigger("Await");         //机器人出现动作 

                    temps.transform.localScale = target.localScale;               //复制基准参考物的缩放量

                }

                temps.transform.position = target.position;                    //模型所在位置
                temps.transform.eulerAngles = new Vector3(target.transform.localEulerAngles.x, modelCamera.transform.eulerAngles.y + 180, target.transform.localEulerAngles.z);

                break;

            // Word mode and Erge mode share wordDipan and wordTarget, so both put their objects at
            // the same spots.
            case "Word":           //文字背景特效恢复

                wordModel.transform.position = wordDipan.position;

                wordModel.transform.eulerAngles = new Vector3(wordDipan.localEulerAngles.x, modelCamera.transform.eulerAngles.y + 180, wordDipan.localEulerAngles.z);
                GameObject tempw;
                if (rett.transform.parent.gameObject.activeSelf)
                {
                    tempw = rett;
                }
                else
                {
                    tempw = julie;
                }
                if (RobotAppear)
                {
                    tempw.GetComponent<Gesture>().OutRollEnd();
                    tempw.GetComponent<Gesture>().isMove = false;                       //Gesture控制，重点
                    tempw.GetComponent<Gesture>().ischangeAct = true;
                    tempw.GetComponent<Animator>().ResetTrigger("Move");
                    tempw.GetComponent<Animator>().ResetTrigger("Await");
                    tempw.GetComponent<Animator>().SetTrigger("Await");         //机器人出现动作

                    tempw.transform.localScale = wordTarget.localScale;               //复制基准参考物的缩放量


                }
                tempw.transform.position = wordTarget.position;
                tempw.transform.eulerAngles = new Vector3(wordTarget.transform.localEulerAngles.x, modelCamera.transform.eulerAngles.y + 180, wordTarget.transform.localEulerAngles.z);
                break;

            case "Erge":          //艾温

                ErgeModel.transform.position = wordDipan.position;
                ErgeModel.transform.eulerAngles = new Vector3(wordDipan.localEulerAngles.x, modelCamera.transform.eulerAngles.y + 180, wordDipan.localEulerAngles.z);
                

                GameObject tempEn;
                if (rett.transform.parent.gameObject.activeSelf)
                {
                    tempEn = rett;
                }
                else
                {
                    tempEn = julie;
                }
                if (RobotAppear)
                {
                    tempEn.GetComponent<Gesture>().OutRollEnd();
                    tempEn.GetComponent<Gesture>().isMove = false;                       //Gesture控制，重点
                    tempEn.GetComponent<Gesture>().ischangeAct = true;
                    tempEn.GetComponent<Animator>().ResetTrigger("Move");
                    tempEn.GetComponent<Animator>().ResetTrigger("Await");
                    tempEn.GetComponent<Animator>().SetTrigger("Await");         //机器人出现动作

                    tempEn.transform.localScale = wordTarget.localScale;               //复制基准参考物的缩放量


                }
                tempEn.transform.position = wordTarget.position;
                tempEn.transform.eulerAngles = new Vector3(wordTarget.transform.localEulerAngles.x, modelCamera.transform.eulerAngles.y + 180, wordTarget.transform.localEulerAngles.z);

                break;
            default:
                break;
        }
    }

    #endregion

    #region 返回专属切换

    //返回键按钮   专属分离
    public void GoBack(string str)
    {
        // Each case needs its mode object to exist, which means the matching mode button must have
        // run first. Until then substrate, wordModel or ErgeModel is null.
        switch (str)
        {
            case "story":
                AudiosManage_Z.instance.PlayState();    //停止音频播放，播放ui音效
                substrate.SetActive(false);             //隐藏特效
                ReturnLevel();                           //恢复模型原始数据
                uiProxy.PanleControl(3);                 //UI恢复
                // Drops the button listeners that FindButton added in StoryBtn, so the next story
                // entry does not stack them.
                AudiosManage_Z.instance.RemoveButtonOnClick();     //清除监听委托
                TestAudios.instance.StopMusic();            //停止播放自然音
                break;
            case "Word":

                wordModel.SetActive(false);             //隐藏自身
                uiProxy.PanleControl(6);                //UI切换
                ReturnLevel();                           //恢复模型原始数据
                TestAudios.instance.StopMusic();            //停止播放自然音
                break;

            case "Erge":
                ErgeModel.SetActive(false);
                uiProxy.PanleControl(7);                //UI切换
                ReturnLevel();                           //恢复模型原始数据
                TestAudios.instance.StopMusic();            //停止播放自然音
                ErgeModelControl.instance.CleanText();      //清空运行的音频和字幕
                break;
            default:
                break;
        }
    }

    //恢复模型原始数据
    public void ReturnLevel()
    {

        // Writes the saved local pose back onto the model child, then docks the wrapper again at
        // target's fixed pose.
        if (rett.transform.parent.gameObject.activeSelf)
        {
            rett.transform.localEulerAngles = rettOriginEul;
            rett.transform.localPosition = rettOriginPos;
            CancelMove(rett.transform.parent.gameObject, true);             //恢复旋转功能
            rett.SetActive(false);
            rett.SetActive(true);                                           //位置隐藏再显示，重置模型动画事件
            rett.GetComponent<Gesture>().isMove = false;                      //返回按钮中实现隐藏
        }
        else
        {
            julie.transform.localEulerAngles = julieOriginEul;
            julie.transform.localPosition = julieOriginPos;
            CancelMove(julie.transform.parent.gameObject, true);            //恢复旋转功能
            julie.GetComponent<Gesture>().isMove = false;                     //返回按钮中实现隐藏
            julie.SetActive(false);
            julie.SetActive(true);                                          //位置隐藏再显示，重置模型动画事件


        }
    }

    //控制左右切换,参数：param选择项，obj的去向
    private void CancelMove(GameObject obj, bool param)
    {

        // The parent is set through the property, which keeps the world pose. The local values
        // that follow then override it.
        if (param)
        {
            obj.transform.parent = target;
            // Child 0 of the wrapper is the model. Its ColliderPlane is hidden while docked and
            // shown again when undocked.
            obj.transform.GetChild(0).Find("ColliderPlane").gameObject.SetActive(false);
            // With target as parent, these values give a fixed offset (0, -0.7, -3) and tilt (0,
            // -90, -30) relative to target.
            obj.transform.localPosition = new Vector3(0, -0.7f, -3);    //位置的重置
            obj.transform.localEulerAngles = new Vector3(0, -90, -30);


        }
        else
        {
            // With no parent, local angles equal world angles, so the wrapper is set upright in
            // world space.
            obj.transform.parent = null;                                //控制放在场景里面
            obj.transform.localEulerAngles = Vector3.zero;
            obj.transform.GetChild(0).Find("ColliderPlane").gameObject.SetActive(true);
        }
    }
    //角色选择按钮
    public void RolesChange(string str)
    {
        // Swaps wrappers and selectedRobot together so later mode buttons act on the newly shown
        // robot.
        if (rett.transform.parent.gameObject.activeSelf)
        {
            selectedRobot = julie.transform.parent.gameObject;
            rett.transform.parent.gameObject.SetActive(false);
            julie.transform.parent.gameObject.SetActive(true);
            uiProxy.ChangeSprites("julie");             //更换ui界面的头像

        }
        else
        {

            selectedRobot = rett.transform.parent.gameObject;
            julie.transform.parent.gameObject.SetActive(false);
            rett.transform.parent.gameObject.SetActive(true);
            uiProxy.ChangeSprites("rett");

        }

        // This comes after the wrapper swap because Restoration picks the robot by which wrapper
        // is active.
        Restoration(str);       //模型属性恢复
    }
    #endregion
}
