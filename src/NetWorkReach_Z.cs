/*
 * Shows tipsUI when the device has no internet, at Awake and then every three seconds. After
 * ServerConnect sets isError, the panel is no longer hidden when connectivity returns.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NetWorkReach_Z : MonoBehaviour
{
    float time_t;
    bool isError;
    public GameObject tipsUI;
    public static NetWorkReach_Z instance;

    void Awake()
    {
        // Each Awake overwrites the static reference, so the latest instance wins.
        instance = this;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            tipsUI.SetActive(true);
        }
    }


    void Update()
    {
        time_t += Time.deltaTime;
        // Uses scaled deltaTime, so checks stop while timeScale is zero.
        if (time_t > 3)
        {
            time_t = 0;
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                tipsUI.SetActive(true);
            }
            else if (Application.internetReachability != NetworkReachability.NotReachable && !isError)
            {
                tipsUI.SetActive(false);
            }
        }
    }

    public void ServerConnect(string str)
    {
        isError = true;
        tipsUI.SetActive(true);
        // Regex.Unescape turns escape sequences in str into real characters.
        tipsUI.transform.FindChild("Text").GetComponent<Text>().text = "服务器开小差了!请稍后重试！"+ Regex.Unescape(str);
    }

    public void Exit()
    {
        Application.Quit();
    }
}
