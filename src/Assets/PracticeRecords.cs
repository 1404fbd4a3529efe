using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
/// <summary>
/// Shows the saved practice history and lets the user delete chosen records or all of them,
/// rewriting Practice.json after each change. OnEnable rebuilds the view from
/// Utils.practiceDataList. It puts a date header before each record whose practiceTime differs from
/// the previous one, then one row named "PracticePre_" plus its list index. practiceContentChilds
/// holds headers and rows in display order, and the index in each row name is how ClearUtilList
/// maps surviving rows back to records. Selections arrive through GetTheToggleValue.
/// DeleteTheToggleChoose removes the chosen rows, drops headers left without rows, rebuilds the
/// data list, redraws it and saves.
/// </summary>
public class PracticeRecords : MonoBehaviour
{
    private GameObject practiceContent;
    private GameObject _tipsText;
    public Text myPracticeText;
    public GameObject deleteText;
    public GameObject clearPanel;
    public GameObject deletePanel;
    private List<GameObject> practiceContentChilds = new List<GameObject>();
    private List<string> deleteList = new List<string>();
    /// <summary>
    /// Running count of chosen rows shown in the clear label. It moves by deleteNum on each toggle
    /// change and drops by one for each destroyed row.
    /// </summary>
    private int showDeleteNum;//数据区删除的数量
    /// <summary>
    /// Static, so PracticePrefabs can set it just before sending GetTheToggleValue to this panel.
    /// </summary>
    public static int deleteNum = 0;//删除的数目：0
    private string appPath;
    private string windowPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Practice.json";
    void Awake()
    {
        // GameObject.Find only returns active objects, so both must be active when Awake runs.
        practiceContent = GameObject.Find("Content_Practice");//滑动窗口的取出
        _tipsText = GameObject.Find("tipsText");//提示语句
    }
    void OnEnable()
    {
        // Rebuilds every time the panel is shown, so records added since the last visit appear.
        InitPracticeRecords();
    }
    private void DeleteChilds()
    {
        for (int i = 0; i < practiceContentChilds.Count; i++)
        {
            Destroy(practiceContentChilds[i]);
        }
        // Destroy only takes effect at the end of the frame. The list is cleared right away so
        // that objects created in the same frame are tracked on their own.
        practiceContentChilds.Clear();
        Debug.Log("DeleteChilds:" + practiceContentChilds.Count);
    }
    /// <summary>
    /// 初始化练习数据
    /// </summary>
    public void InitPracticeRecords()
    {
        DeleteChilds();
        int len = Utils.practiceDataList.Count;
        int myNum = 0;
        int rightNum = 0;
        if (len == 0)
        {
            _tipsText.SetActive(true);//显示提示语句
            myPracticeText.text = string.Empty;
            deleteText.SetActive(false);
        }
        else
        {
            _tipsText.SetActive(false);//关闭提示语句
            deleteText.SetActive(true);
            for (int i = 0; i < len; i++)
            {
                if (i == 0)//第一次
                {
                    CreateTimeRecords(Utils.practiceDataList[i]);
                }
                else//与前一个不等则多生成一个日期
                {
                    // Only neighbouring records are compared. Dates A, A, B give header, row 0,
                    // row 1, header, row 2, while A, B, A gives three headers.
                    if (Utils.practiceDataList[i - 1].practiceTime.Equals(Utils.practiceDataList[i].practiceTime) == false)//与前一个不等则多生成一个日期
                    {
                        CreateTimeRecords(Utils.practiceDataList[i]);
                    }
                }
                //加载预制成功
                CreatePracticeRecords(Utils.practiceDataList[i], i);
                // Records of (5 right, 2 wrong) and (3 right, 1 wrong) give myNum 11 and rightNum
                // 8.
                myNum = Utils.practiceDataList[i].rightNum + Utils.practiceDataList[i].errorNum + myNum;//分析数据
                rightNum = Utils.practiceDataList[i].rightNum + rightNum;//分析数据
            }
            myPracticeText.text = "我的练习（已练" + myNum + "题，其中" + rightNum + "题答对）";
        }
        //通知滑动区域
        practiceContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 250 * len);

        Debug.Log("InitPracticeRecords:" + len);
    }
	/// <summary>
	/// 每n天的时间分类
	/// </summary>
	/// <param name="prd">Prd.</param>
    private void CreateTimeRecords(PracticeRecordData prd)
    {
        GameObject timeObject = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/timeText"));
        timeObject.transform.SetParent(practiceContent.transform, false);
        timeObject.transform.localPosition = new Vector3(0, 0, 0);
        timeObject.transform.localScale = new Vector3(1, 1, 1);//设置位置
        timeObject.GetComponent<Text>().text = prd.practiceTime;//设置时间
        practiceContentChilds.Add(timeObject);//保存日期对象
    }
    private void CreatePracticeRecords(PracticeRecordData prd, int i)
    {
        GameObject practiceObject = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/PracticePre"));
        // The suffix is the record's position in Utils.practiceDataList, which ClearUtilList
        // parses to find the record again.
        practiceObject.name = "PracticePre_" + i; //给予编号 便于后面通知。
        practiceObject.transform.SetParent(practiceContent.transform, false);
        practiceObject.transform.localPosition = new Vector3(0, 0, 0);
        practiceObject.transform.localScale = new Vector3(1, 1, 1);//设置位置
        //数据传进具体的练习数据
        practiceObject.GetComponent<PracticePrefabs>().RefTextData(prd);
        practiceContentChilds.Add(practiceObject);
    }
    /// <summary>
    /// 进入清除面板
    /// </summary>
    public void SetClearPanel()
    {
        clearPanel.SetActive(true);
        //通知练习格子按钮
        foreach (GameObject go in practiceContentChilds)
        {
            // Only record rows get a toggle; date headers are skipped by name.
            if (go.name.Contains("PracticePre"))
            {
                go.GetComponent<PracticePrefabs>().ToggleActiveTrue(true, go.name);
            }
        }
    }
    /// <summary>
    /// 接收勾选的值
    /// </summary>
    /// <param name="str">String.</param>
    public void GetTheToggleValue(string str)
    {
        Debug.Log("GetTheToggleValueAdd:" + str);
        // Ticking adds 1 and unticking subtracts 1. For example, ticking three rows and unticking
        // one shows 2.
        showDeleteNum = showDeleteNum + deleteNum;
        //修改上面的显示
        GameObject.Find("clearText").GetComponent<Text>().text = "清除记录(" + showDeleteNum + ")";
        Debug.Log("num:" + showDeleteNum);
        if (deleteNum == 1)//如果是增加
        {
            deleteList.Add(str);
        }
        else
        {
            // Removes the name of a row that was unticked.
            for (int i = 0; i < deleteList.Count; i++)
            {
                if (deleteList[i] == str)
                {
                    deleteList.Remove(deleteList[i]);
                }
            }
        }

    }
    public void DeleteTheToggleChoose()
    {
        // Nothing happens unless at least one row is currently ticked.
        if (showDeleteNum > 0)
        {
            for (int i = 0; i < deleteList.Count; i++)
            {
                for (int j = 0; j < practiceContentChilds.Count; j++)//范围大一点
                {
                    // Rows are matched by object name. Each match is destroyed, dropped from the
                    // tracked list and subtracted from the shown count.
                    if (practiceContentChilds[j].name == deleteList[i])
                    {
                        showDeleteNum--;
                        Destroy(practiceContentChilds[j]);//删除对象
                        practiceContentChilds.Remove(practiceContentChilds[j]);//删除列表当中对象
                    }
                }
            } //清空列表
            deleteList.Clear();
            //测试
            for (int i = 0; i < practiceContentChilds.Count; i++)
            {
                Debug.Log(practiceContentChilds[i].name);
            }
            //修改上面的显示
            GameObject.Find("clearText").GetComponent<Text>().text = "清除记录(" + showDeleteNum + ")";
            //清理时间预制
            DeleteTimePrefabs();
            //清理对应的数据
            ClearUtilList();
        }

    }
    /// <summary>
    /// 清除时间预制
    /// </summary>
    private void DeleteTimePrefabs()
    {
        // Every row follows a header and headers are never removed before this, so a single
        // survivor can only be the first date header. It has no rows left, so it goes.
        if (practiceContentChilds.Count == 1)//如果只剩下最后一个
        {
            Destroy(practiceContentChilds[practiceContentChilds.Count - 1]);
            practiceContentChilds.Remove(practiceContentChilds[practiceContentChilds.Count - 1]);
        }
        else if (practiceContentChilds.Count > 1)
        {
            // Two headers next to each other mean the earlier one lost all its rows. For example,
            // header A, header B, row: header A is removed.
            for (int i = 1; i < practiceContentChilds.Count; i++)
            {
                if (practiceContentChilds[i].name.Contains("timeText") && practiceContentChilds[i - 1].name.Contains("timeText"))
                {
                    Destroy(practiceContentChilds[i - 1]);
                    practiceContentChilds.Remove(practiceContentChilds[i - 1]);
                }
            }
            // A header left at the end has no rows after it.
            if (practiceContentChilds[practiceContentChilds.Count - 1].name.Contains("timeText"))
            {
                Destroy(practiceContentChilds[practiceContentChilds.Count - 1]);
                practiceContentChilds.Remove(practiceContentChilds[practiceContentChilds.Count - 1]);
            }
        }
        //判断是否为0
        if (practiceContentChilds.Count == 0)
        {
            // Nothing is left, so the screen returns to its empty state.
            clearPanel.SetActive(false);
            deletePanel.SetActive(false);
            deleteText.SetActive(false);
            _tipsText.SetActive(true);
            myPracticeText.text = string.Empty;
        }

    }
    /// <summary>
    /// 遍历场景里面的选中的数据。
    /// </summary>
    private void ClearUtilList()
    {
        //所有练习的数据//重定向数组//
        List<PracticeRecordData> tempList = new List<PracticeRecordData>();
        // Builds the surviving records in display order. "PracticePre_2" picks
        // practiceDataList[2], so this must finish before the old list is replaced, because the
        // suffixes refer to the old positions.
        for (int i = 0; i < practiceContentChilds.Count; i++)//取出我存在的对象
        {
            string itemData = practiceContentChilds[i].name;
            if (itemData.Contains("timeText") == true)//第一时间对象不处理
            {
                Debug.Log(itemData);
            }
            else
            {
                string[] newName = itemData.Split('_');
                string _num = newName[newName.Length - 1];
                int num = int.Parse(_num);
                tempList.Add(Utils.practiceDataList[num]);
                Debug.Log(itemData);
            }
        }
        //清理数据并
        Utils.practiceDataList.Clear();
        // InitPracticeRecords below destroys the remaining objects and renumbers the rows from 0,
        // so row names match positions in the new list.
        Utils.practiceDataList = tempList;
        clearPanel.SetActive(false);
        InitPracticeRecords();
        //保存数据
        if (Utils.isApp)
        {
            // appPath is set only here, right before saving.
            appPath = Application.persistentDataPath + "/Practice.json";
            MemoryPracticeTopicForAppAgain(appPath);
        }
        else
        {
            MemoryPracticeTopicForAppAgain(windowPath);
        }
    }
    public void CloseClear()
    {
        clearPanel.SetActive(false);
        foreach (GameObject go in practiceContentChilds)
        {
            if (go.name.Contains("PracticePre"))
            {
                go.GetComponent<PracticePrefabs>().ToggleActiveTrue(false, go.name);
            }
        }
    }

    public void SetDeletePanel()
    {
        deletePanel.SetActive(true);
    }
    /// <summary>
    /// 清除所有我的练习数据
    /// </summary>
    public void ClearAllPracticeRecords()
    {
        // Hides both panels and shows the empty state, then saves an empty list so the file holds
        // an empty array.
        clearPanel.SetActive(false);
        deletePanel.SetActive(false);
        deleteText.SetActive(false);
        _tipsText.SetActive(true);
        myPracticeText.text = string.Empty;
        DeleteChilds();
        Utils.practiceDataList = new List<PracticeRecordData>();
        //保存数据
        if (Utils.isApp)
        {
            appPath = Application.persistentDataPath + "/Practice.json";
            MemoryPracticeTopicForAppAgain(appPath);
        }
        else
        {
            MemoryPracticeTopicForAppAgain(windowPath);
        }
    }
    private void MemoryPracticeTopicForAppAgain(string path)
    {
        PracticeRecordList prl = new PracticeRecordList();
        //把数据转换成json 字符串
        prl.PracticeRecordJson = Utils.practiceDataList;
        // The wrapper gives the same PracticeRecordJson shape that InitAllData reads. WriteAllText
        // replaces the whole file.
        string jsonData = JsonUtility.ToJson(prl);
        File.WriteAllText(path, jsonData, System.Text.Encoding.UTF8);
    }

}
