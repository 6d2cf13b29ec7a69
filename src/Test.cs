/*
 * Each time this object is enabled, it restarts the background music under the AudiosManage
 * object, moves itself under the LeaveCardTarget object at the world origin with zero rotation,
 * and then calls three PlayerMainControl_Z methods. GoFather puts it back under its earlier parent
 * and deactivates it.
 */
using UnityEngine;

public class Test : MonoBehaviour {

    [HideInInspector]
    public GameObject leaveCardTarget;
    Transform father=null;
    Transform effect = null;
    Transform subStrateEffects = null;
    GameObject audiosManage;
    AudioSource BGmAudios;
    void Awake()
    {
        BGmAudios = GameObject.FindGameObjectWithTag("AudiosManage").transform.Find("BGMAudios").GetComponent<AudioSource>();
        print("Test00000000000Awake");
        // OnEnable overwrites this, so GoFather returns to the parent held at the most recent
        // enable.
        father = this.transform.parent;
        leaveCardTarget = GameObject.FindGameObjectWithTag("LeaveCardTarget");
        audiosManage = GameObject.FindGameObjectWithTag("AudiosManage");
        effect = this.transform.FindChild("Effects");
        subStrateEffects = this.transform.FindChild("SubstrateEffects");
    }
    private bool firstOnEnabel = true;
	void OnEnable () 
    {
        BGmAudios.Play();
        print("未判断Test的OnEnable");
        firstOnEnabel = true;
            print("Test的OnEnable");
            father = this.transform.parent;
            print("fuleide mingzi"+father.name);
            // father has to be read before this line, because the reparenting here replaces the
            // parent.
            this.transform.parent = leaveCardTarget.transform;
            this.transform.position = Vector3.zero;
            this.transform.eulerAngles = Vector3.zero;
            PlayerMainControl_Z.GetInstance().FindRolePanel();
            PlayerMainControl_Z.GetInstance().StopRecognize();
            PlayerMainControl_Z.GetInstance().ScanSucess();
    }
  
    public void GoFather()
    {
        print("GOFather");
        this.transform.parent = father;
        this.gameObject.SetActive(false);
        effect.parent = this.transform;
        subStrateEffects.gameObject.SetActive(false);
    }

}
