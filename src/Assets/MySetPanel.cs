using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings screen behaviour. Start sets the two music toggles from Utils.isMusic and greys out the
/// ad-removal button when PlayerPrefs has "isBuyAds". The music handlers save 1 or 0 under "music",
/// which InitAllData reads back at the next launch. The other handlers open panels, forward to
/// AndroidManager or quit.
/// </summary>
public class MySetPanel : MonoBehaviour
{
    public GameObject setPanel;
    public GameObject versionPanel;
    public Button vipBtn;
    public Button allVersionBtn;
    public Toggle musicOn;
    public Toggle musicOff;
    // Use this for initialization
    void Start()
    {
        if (Utils.isMusic == true)
        {
            musicOn.isOn = true;
            musicOff.isOn = false;
        }
        else
        {
            musicOn.isOn = false;
            musicOff.isOn = true;
        }
        // Only the key's presence is checked; its stored value is never read.
        if (PlayerPrefs.HasKey("isBuyAds") == true)//去除广告
        {
            vipBtn.interactable = false;//付费去广告
            vipBtn.GetComponentInChildren<Text>().text = "付费去广告(已支付)";
        }
    }
    /// <summary>
    /// app的支付行为
    /// </summary>
    public void VipAppPay()
    {
        //付费去广告
        AndroidManager.GetInstance().MyGetJavaFunc(0);
    }
    /// <summary>
    /// app成功返回的字符串
    /// </summary>
    /// <param name="result"> 是否成功了 </param>
    public void VipPaySuccess(string result)
    {
        Debug.Log("result:" + result);
        // Once this key exists, Start disables the button again on every later launch.
        PlayerPrefs.SetString("isBuyAds", "yes");
        vipBtn.interactable = false;//付费去广告
        vipBtn.GetComponentInChildren<Text>().text = "付费去广告(已支付)";
    }
    /// <summary>
    /// 分享app的功能
    /// </summary>
    public void ShareApp()
    {
        AndroidManager.GetInstance().ShareApp();
    }
    public void VersionApp()
    {
        versionPanel.SetActive(true);
    }
    public void SetApp()
    {
        setPanel.SetActive(true);
    }
    public void MusicON()
    {
        // Acts only when musicOn is on. The event fired when it turns off does nothing here, and
        // MusicOFF handles the opposite choice.
        if (musicOn.isOn == true)
        {
            PlayerPrefs.SetInt("music", 1);
            Utils.isMusic = true;
        }
    }
    public void MusicOFF()
    {
        if (musicOff.isOn == true)
        {
            PlayerPrefs.SetInt("music", 0);
            Utils.isMusic = false;
        }
    }
    public void ExitApp()
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }
}
