using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// One row in the practice history. RefTextData fills the labels from a PracticeRecordData and
/// caches the fields the result screen needs. OnPracticeClick copies those cached fields into Utils
/// and opens an overPanel prefab under Canvas. In clear mode PracticeRecords shows the row's toggle
/// through ToggleActiveTrue. DeleteChoose then reports each toggle change back to
/// PracticeRecordsPanel through the static deleteNum and a message that carries the row name.
/// </summary>
public class PracticePrefabs : MonoBehaviour
{
    public Text _elText;//第一行的文字
    public Text _exText;//第二文字
    public Text _rightText;//正确率
    public Text _timeText;//使用的时间
    private string topicTitle;//单元名称
    private int topicNum;//题目数量
    private int topicTitleIndex;//题目类型编号
    private string answerTimeText;//练习使用的时间
    private int rightNum;//正确数
    private List<string> topicList = new List<string>();
    private List<int> boolList = new List<int>();
    public GameObject toggle;
    private string deleteName;

    /// <summary>
    ///  刷新数据
    /// </summary>
    /// <param name="pra"> 练习数据 </param>
    public void RefTextData(PracticeRecordData pra)
    {
        // Total questions is right plus wrong. For example, 7 right and 3 wrong shows
        // "答对7题（共10题）".
        int num = pra.rightNum + pra.errorNum;
        _elText.text = pra.practiceTitleName;//第一行的文字
        _exText.text = pra.practiceTitleEX;//第二文字
        _rightText.text = "答对" + pra.rightNum + "题（共" + num + "题）";//正确率
        // "4:05" splits into "4" and "05". A value without a colon makes min_sec[1] throw
        // IndexOutOfRangeException.
        string[] min_sec = pra.practiceUseTime.Split(':');
        _timeText.text = "用时" + min_sec[0] + "分" + min_sec[1] + "秒";//使用的时间

        topicTitle = pra.practiceTitleName; //单元名称
        topicNum = num;  //题目数量 
        topicTitleIndex = pra.practiceTitleIndex; //题目类型编号
        // These are the record's own list objects, not copies. Changes made through
        // Utils.topicList after a click reach the stored record too.
        topicList = pra.practiceRecordList;
        boolList = pra.practiceBoolList;
        answerTimeText = pra.practiceUseTime; //单元练习使用的时间
        rightNum = pra.rightNum; //对的数量       
    }

    public void OnPracticeClick()
    {
        Utils.topicTitle = topicTitle; //题目名称
        Utils.topicTitleIndex = topicTitleIndex; //题目类型编号
        Utils.topicNum = topicNum;//题目数量
        Utils.topicList = topicList; //问题文字列
        Utils.boolList = boolList;//每一轮是否正确。
        Utils.rightNum = rightNum;//对的正确数量
        Utils.answerTimeText = answerTimeText;//单元练习使用的时间
        // topicList[0] throws ArgumentOutOfRangeException when the record's list is empty.
        Debug.Log("OnPracticeClick_topicList:" + topicList[0]);
        //加载部件//打开结果界面/
        GameObject overPanel = Instantiate(Resources.Load<GameObject>("Prefabs/overPanel"));
        // Passing false keeps the prefab's local layout relative to Canvas instead of its world
        // position.
        overPanel.transform.SetParent(GameObject.Find("Canvas").transform, false);
        overPanel.transform.localPosition = new Vector3(0, 0, 0);
        overPanel.transform.localScale = new Vector3(1f, 1f, 1f);
    }
    /// <summary>
    /// 修改按钮的状态
    /// </summary>
    /// <param name="isActive">按钮是否可用.</param>
    /// <param name="name">传个值</param>
    public void ToggleActiveTrue(bool isActive, string name)
    {
        toggle.SetActive(isActive);
        // The name is the row object's own name, such as "PracticePre_3". PracticeRecords matches
        // this name when it deletes rows.
        deleteName = name;
    }
    /// <summary>
    /// 删除我选择的按钮
    /// </summary>
    public void DeleteChoose()
    {
        bool b = toggle.GetComponent<Toggle>().isOn;
        if (b == true)
        {
            // GetTheToggleValue reads this static during the SendMessage below, so it must be set
            // first: +1 for checked, -1 for unchecked.
            PracticeRecords.deleteNum = 1;
        }
        else
        {
            PracticeRecords.deleteNum = -1;
        }
        //通知
        GameObject.Find("PracticeRecordsPanel").SendMessage("GetTheToggleValue", deleteName);
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void ToggleActiveFalse()
    {
        toggle.SetActive(false);
    }



}
