/*
 * Drives a character from clicks and two-finger touches: a click on a Plane-tagged collider walks
 * it to the hit point, and once it arrives, clicks on the Player-tagged character step through a
 * fixed cycle of animator triggers with matching TestAudios sounds. Two fingers moving together
 * rotate it, and spreading or pinching scales it between MinNum and MaxNum. The roll action swaps
 * the parent's shadow objects and two child meshes, and AniControll's RollEnd event reaches
 * OutRollEnd to return to waiting.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gesture : MonoBehaviour
{
    public float MaxNum;
    public float MinNum;

    private Ray ray;
    private RaycastHit hit;
    private Animator playerAni;

    private Touch oldTouch1;
    private Touch newTouch1;
    private Touch oldTouch2;
    private Touch newTouch2;
    private Vector3 pos1;
    private Vector3 pos2;
    private float angle;

    /// <summary>
    /// Position in the action cycle: the value picks which trigger the next character click fires,
    /// and 1, 4 and 7 also gate the laser following, the rock effect hiding and OutRollEnd.
    /// </summary>
    private int aniTouchCount = 1;

    /// <summary>
    /// Pixels of finger-spread change per unit of scale: with 100, fingers moving 50 pixels further
    /// apart in one frame add 0.5 to every scale axis.
    /// </summary>
    public float changeFactor = 100f;
    private Vector3 targetTemp;
    /// <summary>
    /// Set by a Plane click and cleared on arrival; while true, Update turns and steps the
    /// character toward targetTemp.
    /// </summary>
    [HideInInspector]
    public bool isMove = false;
    [HideInInspector]
    public bool isfirstawait;
    /// <summary>
    /// Gates action clicks: becomes true only when a walk ends within 0.3 units of its target, and
    /// OnEnable and every Plane click reset it to false.
    /// </summary>
    [HideInInspector]
    public bool ischangeAct =false;

    float timet;
    Quaternion originAngle;

    GameObject[] rockParticle;
    GameObject jiguangParticle;

    //机器人指定骨骼
    GameObject point001;
    
    void Awake()
    {
        print("gesture___awake");
        playerAni=transform.GetComponent<Animator>();
        //获取场景中的灵动粒子和激光粒子
        rockParticle = GameObject.FindGameObjectsWithTag("RockParticle");

        jiguangParticle = GameObject.FindGameObjectWithTag("JiGuang");
        // Awake needs this exact child path; while the counter is 1, Update copies this bone's
        // position to the laser effect each frame.
        point001 = transform.FindChild("Bone005/Bip001/Bip001 Pelvis/Bip001 Spine/Point001").gameObject;
        
    }

    /// <summary>
    /// Each enable restores the non-roll mesh and shadow, hides both effects and clears the listed
    /// action triggers; the counter is kept, and a walk is needed before action clicks work again.
    /// </summary>
    void OnEnable()
    {
        ischangeAct = false;
        OutRoll();
        JGparticleHide();
        RockParticlesHide();
        playerAni.ResetTrigger("Await");
        playerAni.ResetTrigger("Dance");
        playerAni.ResetTrigger("Whirl");
        playerAni.ResetTrigger("Rock");
        playerAni.ResetTrigger("Wrestling");
        playerAni.ResetTrigger("AWordHors");
        playerAni.ResetTrigger("PushUp");
        playerAni.ResetTrigger("MasterStroke");
    }
    /// <summary>
    /// Update calls this first so that a click landing on any UI raycast target is ignored before
    /// the scene raycast.
    /// </summary>
    public bool IsPointerOverGameObject(Vector2 screenPosition)
    {
        //实例化点击事件
        UnityEngine.EventSystems.PointerEventData eventDataCurrentPosition = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);

        eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);
        List<UnityEngine.EventSystems.RaycastResult> results = new List<UnityEngine.EventSystems.RaycastResult>();
        //向点击处发射射线
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        return results.Count > 0;
    }

    void Update()
    {
        if (aniTouchCount == 1)
        {
            jiguangParticle.transform.position = point001.transform.position;
        }

        if (Input.GetMouseButtonDown(0))
        {

            if (IsPointerOverGameObject(Input.mousePosition))
                return;
            
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.tag.Equals("Plane"))
                {

                    TestAudios.instance.PlayActAudio(1);
                    ischangeAct =false;
                    targetTemp = hit.point;
                    isMove = true;
                    //播放移动动画
                    playerAni.ResetTrigger("Await");
                    playerAni.ResetTrigger("Move");
                    playerAni.SetTrigger("Move");
                    OutRoll();
                    //灵动特效隐藏
                    if (aniTouchCount == 4)
                    {
                        RockParticlesHide();
                    }                  

                    if (aniTouchCount == 1)
                    {
                        JGparticleHide();
                    }
                }
                // A click on the character fires the trigger for the current counter and advances
                // it, so from the starting value 1 the order runs Dance, Whirl, Rock, Wrestling,
                // AWordHors, roll, PushUp, MasterStroke, then Dance again.
                if (hit.transform.tag.Equals("Player") && ischangeAct)
                {
                    playerAni.ResetTrigger("Await");
                    switch (aniTouchCount)
                    {
                        case 0:
                            JGparticleHide();
                            playerAni.SetTrigger("Await");
                            aniTouchCount = 1;
                            TestAudios.instance.PlayActAudio(0);

                            break;

                        case 1:
                            JGparticleHide();
                            playerAni.SetTrigger("Dance");
                            aniTouchCount = 2;

                            TestAudios.instance.PlayActAudio(2);

                            break;

                        case 2:
                            playerAni.SetTrigger("Whirl");
                            aniTouchCount = 3;
                            TestAudios.instance.PlayActAudio(3);

                            break;

                        case 3:
                            playerAni.SetTrigger("Rock");
                            aniTouchCount = 4;
                            TestAudios.instance.PlayActAudio(4);

                            break;

                        case 4:
                            //灵动特效隐藏
                            RockParticlesHide();
                            playerAni.SetTrigger("Wrestling");
                            aniTouchCount = 5;
                            TestAudios.instance.PlayActAudio(5);

                            break;


                        case 5:
                            playerAni.SetTrigger("AWordHors");
                            aniTouchCount = 6;
                            TestAudios.instance.PlayActAudio(6);

                            break;
                        case 6:
                            // Counter 6 sets no animator trigger; the roll is shown by EnterRoll's
                            // mesh swap, and counter 7 is what lets OutRollEnd end it.
                            EnterRoll();
                            aniTouchCount = 7;
                            TestAudios.instance.PlayActAudio(9);

                            break;
                        case 7:
                            OutRoll();
                            playerAni.SetTrigger("PushUp");
                            aniTouchCount = 8;
                            TestAudios.instance.PlayActAudio(7);

                            break;
                        case 8:
                            playerAni.SetTrigger("MasterStroke");
                            aniTouchCount = 1;
                            TestAudios.instance.PlayActAudio(8);

                            break;
                        default:
                            playerAni.SetTrigger("Await");

                            break;
                    }
                }

            }
        }
        //角色朝向和移动
        if (isMove)
        {
            // A Slerp factor of 1 snaps to the look rotation every frame, and a target at a
            // different height also tilts the character toward it.
            transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(targetTemp - transform.position), 1f);

            // Speed scales with size: at localScale.x of 1 the step is 3 * 0.2 = 0.6 units per
            // second, and a character scaled to 2 walks twice as fast.
            transform.position += transform.forward * Time.deltaTime * 3 * transform.localScale.x * 0.2f;
            float distance = Vector3.Distance(transform.position, targetTemp);
            if (distance < 0.3f)
            {
                playerAni.ResetTrigger("Move");
                //切换动作解锁
                ischangeAct = true;
                playerAni.SetTrigger("Await");
                isMove = false;
            }
        }

        //旋转
        if (Input.touchCount == 2)
        {
            // The touch pair is refreshed only while exactly two touches exist; with fewer, the
            // last stored pair stays in these fields.
            newTouch1 = Input.GetTouch(0);
            newTouch2 = Input.GetTouch(1);

        }

        //同时放下一直指的情况
        if (newTouch2.phase == TouchPhase.Began)
        {
            // When the second finger has just landed, both baselines are set and the frame ends,
            // so the first measured change is zero; while the stored phase is still Began, later
            // frames with fewer touches also end here.
            oldTouch2 = newTouch2;
            oldTouch1 = newTouch1;
            return;
        }

        //两个只开始记录位置，什么操作都不做
        if (Input.touchCount == 2)
        {
            //计算指尖连线向量之间的夹角变化
            timet = 0;
            // Angle between the two fingers' movements this frame: under 90 rotates and 90 or more
            // scales. Both moving right gives 0, moving apart horizontally gives 180, and a still
            // finger gives a zero vector, dot 0, angle 90, so the scale branch runs with no
            // change.
            pos1 = newTouch1.position - oldTouch1.position;
            pos2 = newTouch2.position - oldTouch2.position;
            angle = Mathf.Acos(Vector3.Dot(pos1.normalized, pos2.normalized)) * Mathf.Rad2Deg;

            //如果角度小于一定值就去做旋转操作
            if (angle < 90)
            {
                Touch t1 = Input.GetTouch(0);
                Touch t2 = Input.GetTouch(1);
                Vector2 dp1 = t1.deltaPosition;
                Vector2 dp2 = t2.deltaPosition;
                Vector2 dp = dp1 + dp2;

                // Turns about world up by the summed horizontal deltas times 5: two fingers each
                // moving 10 pixels right give 20, a 100 degree turn about the down axis.
                transform.Rotate(Vector3.down * dp.x * 5, Space.World);
            }

            //如果夹角足够大就做缩放操作
            if (angle >= 90)
            {
                //1，求出双指开始触碰屏幕时A，B指间距的长度
                float distance_a_b_begin = Vector2.Distance(oldTouch1.position, oldTouch2.position);

                //2，求出双指手势移动过程中，A，B指间距的长度
                float distance_a_b_now = Vector2.Distance(newTouch1.position, newTouch2.position);

                //3，用distance_a_b_now减去distance_a_b_begin，根据差值的正负，
                // 判断双指手势是在做拉升（值为正）还是挤压（值为负）操作。

                float change = distance_a_b_now - distance_a_b_begin;


                float changeValue = change / changeFactor;

                Vector3 temp = transform.localScale;
                Vector3 temp2 = new Vector3(temp.x + changeValue, temp.y + changeValue, temp.z + changeValue);
                // A step is applied only if every resulting axis stays above MinNum when shrinking
                // or below MaxNum when growing; a step that would cross a bound is dropped whole,
                // not clamped.
                if (change < 0 && temp2.x > MinNum && temp2.y > MinNum && temp2.z > MinNum)
                {
                    transform.localScale = new Vector3(temp.x + changeValue, temp.y + changeValue, temp.z + changeValue);
                }
                //往大缩放
                if (change > 0 && temp2.x < MaxNum && temp2.y < MaxNum && temp2.z < MaxNum)
                {
                    transform.localScale = new Vector3(temp.x + changeValue, temp.y + changeValue, temp.z + changeValue);
                }

            }
        }

        // Current touches become next frame's baseline, so gestures are measured frame to frame
        // rather than from where the fingers first landed.
        oldTouch1 = newTouch1;
        oldTouch2 = newTouch2;
    }


    /// <summary>
    /// Moves the second shadow projector onto the first one's position before swapping the shadow
    /// objects, then hides polySurface983 and shows Ani10; OutRoll and OutRollEnd undo the same
    /// swap.
    /// </summary>
    void EnterRoll()
    {
        transform.parent.FindChild("HardShadowSample2/HardShadowProjector").position = transform.parent.FindChild("HardShadowSample/HardShadowProjector").position;
        transform.parent.FindChild("HardShadowSample").gameObject.SetActive(false);
        transform.parent.FindChild("HardShadowSample2").gameObject.SetActive(true);

        transform.FindChild("polySurface983").gameObject.SetActive(false);
        transform.FindChild("Ani10").gameObject.SetActive(true);
    }
    //OutRoll动画事件
    void OutRoll()
    {
        transform.parent.FindChild("HardShadowSample").gameObject.SetActive(true);
        transform.parent.FindChild("HardShadowSample2").gameObject.SetActive(false);


        transform.FindChild("polySurface983").gameObject.SetActive(true);
        transform.FindChild("Ani10").gameObject.SetActive(false);
    }

    //await动画事件
    public void AwaitMusic()
    {
        TestAudios.instance.StopMusic();
    }
    //结束滚毯回到play状态
    public void OutRollEnd()
    {
        // Reached from AniControll's RollEnd event; it acts only while the counter is 7, right
        // after the roll action, restoring meshes and shadows and firing AnyAwait.
        if (aniTouchCount == 7)
        {
            transform.parent.FindChild("HardShadowSample").gameObject.SetActive(true);
            transform.parent.FindChild("HardShadowSample2").gameObject.SetActive(false);


            transform.FindChild("polySurface983").gameObject.SetActive(true);
            transform.FindChild("Ani10").gameObject.SetActive(false);
            playerAni.SetTrigger("AnyAwait");
        }
    }


    #region 粒子效果的显示和隐藏
    void RockParticlesShow()
    {
        print("RockParticlesShow" + rockParticle.Length);
        for (int i = 0; i < rockParticle.Length; i++)
        {
            rockParticle[i].SetActive(true);
        }

    }

    void RockParticlesHide()
    {

        for (int i = 0; i < rockParticle.Length; i++)
        {
            rockParticle[i].SetActive(false);
        }
    }

    void JGParticleShow()
    {
        print("JGParticleShow");
        jiguangParticle.SetActive(true);
    }

    void JGparticleHide()
    {
        jiguangParticle.SetActive(false);
    }

   
    #endregion
}
