using UnityEngine;

/// <summary>
/// 功能描述: 与 Android 一侧的桥（支付去广告、分享、打印）
/// </summary>
public class AndroidManager
{
    /// <summary>
    /// Created on the first call. It keeps no state, and every call goes through the current
    /// activity.
    /// </summary>
    private static AndroidManager instance;

    public static AndroidManager GetInstance()
    {
        if (instance == null)
        {
            instance = new AndroidManager();
        }
        return instance;
    }
    /// <summary>
    /// 当前的 Android 界面
    /// </summary>
    private AndroidJavaObject GetActivity()
    {
        // The using block releases the UnityPlayer class handle. The caller's using releases the
        // returned activity.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
    /// <summary>
    /// 调用 Android 的功能（0：付费去广告）
    /// </summary>
    /// <param name="index">功能编号</param>
    public void MyGetJavaFunc(int index)
    {
        using (AndroidJavaObject activity = GetActivity())
        {
            // Only works in an Android player whose activity defines MyGetJavaFunc(int).
            activity.Call("MyGetJavaFunc", index);
        }
    }
    /// <summary>
    /// 分享app
    /// </summary>
    public void ShareApp()
    {
        using (AndroidJavaObject activity = GetActivity())
        {
            activity.Call("ShareApp");
        }
    }
    /// <summary>
    /// 打印题目 "标题/题目;题目;..."
    /// </summary>
    /// <param name="content">打印内容</param>
    public void PrintTheTitle(string content)
    {
        using (AndroidJavaObject activity = GetActivity())
        {
            // content is expected as "title/question;question;...", as built by
            // TitleChoose.PrintTheMathTitle.
            activity.Call("PrintTheTitle", content);
        }
    }
}
