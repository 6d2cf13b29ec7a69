/*
 * On start, posts an app key and version as a form body to a version query endpoint, parses the
 * JSON reply with LitJson, and shows versionPanel when the returned version string differs from
 * CurrentVersion. Request errors and replies without a result member are reported through
 * NetWorkReach_Z and end the coroutine. CheckVersionFun hides the panel again, so it is how the
 * panel opened here is dismissed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.Text;

public class CheckVersion : MonoBehaviour
{
    public GameObject versionPanel;

    string appKey = "YOUR_APP_KEY";
    string version = "1.1.0";

    string CurrentVersion = "1.1.2";
    public string portFront = "http://203.0.113.10:7012";
    // Use this for initialization
    void Start()
    {
        StartCoroutine(PostQueryNewVersion(appKey, version));
    }

    #region


    //参数Key编码及version
    IEnumerator PostQueryNewVersion(string appKey, string version)
    {

        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "appKey=" + appKey+"&version="+version;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);


        WWW www = new WWW(portFront + "/api/queryNewVersion", bs, headers);
        yield return www;

      
        if (!string.IsNullOrEmpty(www.error))
        {
            NetWorkReach_Z.instance.ServerConnect("PostQueryNewVersion" + www.error);
            yield break;
        }
        

        string QueryNewVersion = www.text;

        JsonData CheckMac = JsonMapper.ToObject(QueryNewVersion);
       
        JsonData Checkresult = CheckMac.ContainsKey("result") ? CheckMac["result"] : null;


        if (Checkresult==null)
        {   
            NetWorkReach_Z.instance.ServerConnect("PostQueryNewVersion" + www.error);
            yield break;
        }
        if (Checkresult["version"].ToString() == CurrentVersion)
        { 
            
        }

        // The check is plain string inequality: a reply of "1.1.0" against "1.1.2" opens the
        // panel, and so does any other text difference, not only a newer version.
        if (Checkresult["version"].ToString() != CurrentVersion )
        {

            versionPanel.SetActive(true);
        }  
    }


    public void CheckVersionFun()
    {
        versionPanel.SetActive(false);
    }

    #endregion

}
