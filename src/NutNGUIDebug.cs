/*
 * Static debugging helpers that log scene, object and UI details: an object's full hierarchy path,
 * its components, the click targets of its UIButton and the Text contents beneath it. Keydown must
 * run every frame so that its shared countdown can expire. After that, D, P or S triggers a dump
 * of all UI names, all object paths or the active scene, and restarts a ten-second cooldown. An
 * instance method creates a RawImage and fills it from a jar file URL in a coroutine. Two helpers
 * forward messages to the current Android activity through UnityPlayer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

public class NutNGUIDebug : MonoBehaviour
{
    /// <summary>
    /// Collects the distinct strings passed to ReadText, in insertion order; the Contains check
    /// makes each add a linear scan.
    /// </summary>
    public static List<string> lanText = new List<string>();
    /// <summary>
    /// Shared countdown in seconds for Keydown; it starts at 1, so keys are ignored for about the
    /// first second, and each handled key resets it to 10.
    /// </summary>
    private static float theConTime = 1;
    private static string path;
    private static string path2;
    public delegate void gm_keydown_Action();
    public static void ReadText(string m_Text )
    {
        if (lanText.Contains(m_Text) == false)
        {
            lanText.Add(m_Text);
        }
    }

    //当前游戏场景
    public static void ShowCurSencen()
    {
        Scene curSc = SceneManager.GetActiveScene();
        UnityEngine.Debug.Log(curSc.buildIndex+"NutDebug_ShowCurSencen====>" + curSc.name);
        UnityEngine.Debug.Log(Application.unityVersion+"NutDebug_Application.unityVersion====>" + Application.version);
    }
    /***获取物体信息***/
    //获取按钮绑定脚本
    public static void ShowBtnInfo(GameObject Button)
    {
        // Button must carry a UIButton, because GetButtonScript reads its onClick list first and
        // the path and component logs only follow once that succeeds.
        GetButtonScript(Button);
        GetObjPath(Button);
        GetObjScript(Button);
    }

    //获取物体路径
    public static string GetObjPath(GameObject Obj)
    {
        string returnPath = GetPath_temp(Obj, Obj.name);//先赋予自身节点名
        UnityEngine.Debug.Log("====>NutDebug_GetObjPath:" + returnPath);
        return returnPath;
    }

    //递归算法
    private static string GetPath_temp(GameObject Obj, string returnPath)
    {
        // Prepends each ancestor's name while walking up to the root: for Btn under Panel under
        // Canvas, "Btn" becomes "Panel/Btn" and then "Canvas/Panel/Btn"; a root object returns its
        // bare name, and the recursion depth equals the hierarchy depth.
        Transform TheFather = Obj.transform.parent;//父节点
        if (TheFather != null)
        {
            returnPath = TheFather.name + "/" + returnPath;
            returnPath = GetPath_temp(TheFather.gameObject, returnPath);
        }
        return returnPath;

    }

    //按快捷键显示所有物体
    public static void Keydown(gm_keydown_Action temp)
    {
        // Counts down by frame time, so the cooldown only advances when this is called once per
        // frame, for example from an Update.
        theConTime -= Time.deltaTime;
        if (theConTime < 0)//使用按键监听前进行倒计时
        {
            // GetKey reports held keys, so a held key fires on the first frame after the countdown
            // expires; all three checks run in the same frame, so several held keys can all fire,
            // and each one resets the cooldown to 10.
            if (Input.GetKey(KeyCode.D))
            {
                theConTime = 10;
                ShowAllName();
            }
            if (Input.GetKey(KeyCode.P))
            {
                theConTime = 10;
                ShowAllPath();
            }
            if (Input.GetKey(KeyCode.S))
            {
                theConTime = 10;
                ShowCurSencen();
            }
        }
    }

    //显示所有物体在场景中的名称
    public static void ShowAllName()
    {
        UnityEngine.Debug.Log("NutDebug_showAll====>");
        string strDis = "";
        // The built-in Arial font is loaded once and assigned to every label created below.
        Font ArialFont = Resources.GetBuiltinResource<Font>("Arial.ttf");
        // FindObjectsOfTypeAll also returns inactive objects; only those with a RectTransform and
        // a non-null scene name are labelled.
        foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[])
        {
            if (go.GetComponent<RectTransform>() != null)
            {
                if (go.scene.name != null)
                {
                    // Each label becomes a child of the object it names, with a local y between
                    // -30 and +30 so that labels on stacked objects are less likely to coincide;
                    // adding Text gives the label a RectTransform, so a later call labels these
                    // labels too.
                    GameObject IamText = new GameObject("new=" + go.name);
                    IamText.transform.parent = go.transform;
                    IamText.transform.localPosition = new Vector3(0, -30 + UnityEngine.Random.value * 60, 0);
                    IamText.AddComponent<Text>().text = "====>" + go.name;
                    IamText.GetComponent<Text>().color = new Color(1, 0, 1);
                    IamText.GetComponent<Text>().fontSize = 12;
                    IamText.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
                    IamText.GetComponent<Text>().font = ArialFont;
                    // strDis gathers every labelled name, separated by "|", and is logged once
                    // after the loop.
                    strDis += "|" + go.transform.name;
                }
            }
        }
        UnityEngine.Debug.Log("====>" + strDis);
    }

    //显示场景当中所有游戏物体的路径
    public static void ShowAllPath()
    {
        int count = 0;
        // Logs the path of every GameObject, inactive ones included, numbered from 0; GetObjPath
        // also logs each path itself, so each object produces two log lines.
        foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[])
        {
            UnityEngine.Debug.Log(count + "NutDebug_ShowAllPath====>" + GetObjPath(go));
            count += 1;
        }
    }

    //获取按钮绑定脚本
    public static void GetButtonScript(GameObject Btn)
    {
        // Each onClick entry is listed as its index, its target and its method name.
        List<EventDelegate> onclick = Btn.GetComponent<UIButton>().onClick;
        string btnScript = "====>NutDebug_GetButtonScriptTarget: \n";
        for (int i = 0; i < onclick.Count; i++)
        {
            btnScript += i + "==" + onclick[i].target + "==" + onclick[i].methodName + "\n";
        }
        UnityEngine.Debug.Log(btnScript);
    }

    //获取物体上所挂载的Script
    public static void GetObjScript(GameObject Obj)
    {
        // A null Obj is reported in the log and the method returns without reading components.
        if (Obj == null)
        {
            UnityEngine.Debug.Log("====>NutDebug_GetObjScript====>物体空");
            return;
        }
        // The Transform comes first, so any object lists at least one component, at index 0.
        Component[] sr = (Obj.gameObject).GetComponents<Component>();
        string ObjScript = "====>NutDebug_GetObjScript:\n";
        for (int i = 0; i < sr.Length; i++)
        {

            ObjScript += i + ":" + sr[i].GetType() + "\n";
        }
        UnityEngine.Debug.Log(ObjScript);
    }


    //递归查找字物体
    public static void GetTextFromChild(GameObject Obj)
    {
        int n = 0;
        // Passing true includes inactive descendants, and the result contains Obj's own Transform,
        // so a Text on Obj itself is counted too.
        Transform[] my = Obj.GetComponentsInChildren<Transform>(true);
        foreach (Transform T in my)
        {
            if (T.gameObject.GetComponent<Text>() != null)
            {
                UnityEngine.Debug.Log("Nut_Ugui_FatherName:" + Obj.name + "          ChildName:" + T.name + "      Text:" + T.gameObject.GetComponent<Text>().text);
                n++;
            }
        }
        if (n == 0)
        {
            UnityEngine.Debug.Log("Nut_Ugui__GetTextFromChild  Sorry I Can't Find Text with this GameObj");
            return;
        }
        else
        {
            UnityEngine.Debug.Log("Nut_Ugui__GetTextFromChild  Query completed, " + n.ToString() + " locations found");
        }
    }

    /// <summary>
    ///创建图片对象
    /// </summary>
    /// <param name="theName">名称</param>
    /// <param name="theParent">父物体</param>
    /// <param name="theLocalPosition">本地坐标</param>
    /// <param name="theUrl">图片文件路径</param>
    public GameObject Create(string theName, Transform theParent, Vector3 theLocalPosition, string theUrl)
    {

        // Returns at once with an empty RawImage; the texture is assigned later, when the
        // coroutine finishes, and StartCoroutine needs this component's GameObject to be active.
        GameObject TheGameOBJ = new GameObject(theName);
        TheGameOBJ.transform.parent = theParent;
        TheGameOBJ.transform.localPosition = theLocalPosition;
        TheGameOBJ.AddComponent<UnityEngine.UI.RawImage>();
        StartCoroutine(LoadTheImage(theUrl, TheGameOBJ));
        return TheGameOBJ;
    }

    IEnumerator LoadTheImage(string theUrl, GameObject theGameOBJ)
    {
        UnityEngine.Debug.Log("传入的URL：" + theUrl);
        UnityEngine.WWW www = new UnityEngine.WWW("jar:file://" +theUrl);

        yield return www;
        // Success is a null or empty error string; on any error the RawImage keeps no texture and
        // nothing is logged.
        if (www.error == null || www.error == "")
        {
            Texture2D texture = www.texture;//将图片进行纹理渲染，
            theGameOBJ.GetComponent<UnityEngine.UI.RawImage>().texture = texture;
            // SetNativeSize resizes the RectTransform to the pixel size of the loaded texture.
            theGameOBJ.GetComponent<UnityEngine.UI.RawImage>().SetNativeSize();
        }
    }
    #region 工具方法
    /// <summary>
    ///给Android发送消息
    /// </summary>
    /// <param name="methodName">方法名</param>
    /// <param name="msg"></param>
    public static void NutDBG_sendMsgToAndroid(string methodName, string msg = null)
    {
        UnityEngine.Debug.Log("SendMsgToAndroid " + methodName + " and msg is " + msg);
        // Both Java wrappers are disposed by using; the named method is called on UnityPlayer's
        // currentActivity, with one string argument only when msg is non-null.
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                if (msg == null)
                {
                    currentActivity.Call(methodName);
                }
                else
                {
                    currentActivity.Call(methodName, msg);
                }
            }
        }
    }


    /// <summary>
    /// 上传消息到Java
    /// </summary>
    /// <param name="msg">上传文本</param>
    /// <param name="CallBackObjName">Java回调的U3d物体名 </param>
    /// <param name="CallBackMethodName">Java回调的脚本名</param>
    public static void NutDBG_SendMessageToJava(string msg, string CallBackObjName, string CallBackMethodName)
    {
        try
        {
            // A non-null msg is sent to u3dToJava_msg, and null sends u3dToJava_exit with no
            // argument; the callback object and method names are only logged, not passed to Java.
            if (msg != null)
            {
                NutDBG_sendMsgToAndroid("u3dToJava_msg", msg);
                UnityEngine.Debug.Log("SendMsg_msg " + msg + " Your CallBack Path is:(\"" + CallBackObjName + "\",\"" + CallBackMethodName + "\"");
            }
            else
            {
                NutDBG_sendMsgToAndroid("u3dToJava_exit");
                UnityEngine.Debug.Log("SendMsg_exit " + msg + " Your CallBack Path is:(\"" + CallBackObjName + "\",\"" + CallBackMethodName + "\"");
            }

        }
        catch (Exception e)
        {
            // Failures whose text mentions UnityPlayerActivity get a short log and other
            // exceptions are logged in full; none reach the caller.
            if (e.ToString().Contains("UnityPlayerActivity"))
            {
                UnityEngine.Debug.Log("SendMsg_Fail" + "  " + msg + "  Your CallBack Path is:(\"" + CallBackObjName + "\",\"" + CallBackMethodName + "\"");
            }
            else {
                UnityEngine.Debug.Log("NutDBG_sendMsgToAndroid=" + msg + "=" + e);
            }
        }
    }

    #endregion
}
