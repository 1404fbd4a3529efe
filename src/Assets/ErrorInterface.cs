using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component whose only job is to show the wrong-answer panel; it never hides it.
/// </summary>
public class ErrorInterface : MonoBehaviour
{
    public GameObject wrongInterface;//错题界面    
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


    }
    /// <summary>
    /// 显示错题界面
    /// </summary>    
    public void ShowWrongInterface()
    {
        wrongInterface.SetActive(true);
    }





}
