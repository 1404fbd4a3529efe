/*
 * Drives the practice-setup screen. When a topic slot index arrives through TitleContorlValue,
 * chooseTitleText writes that topic's label, topic code, example text and default question count
 * into the static Utils fields and mirrors them into the UI text. The count popup relabels its
 * toggles from one of three preset arrays, chosen by Utils.topicTitleIndex, and the toggle that is
 * on overwrites Utils.topicNum. Other screens read those Utils values: SetComputeViewActive spawns
 * the practice panel named computePanel, and PrintTheMathTitle turns the same topic code and count
 * into printable text. Start wires the topic-change button once, based on currentTitleIndex at
 * that moment.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TitleChoose : MonoBehaviour
{
    public Button chooseBtn ;
    public Text chooseText;
    public GameObject chooseTexture;

    public Text topicNumText;
    public Toggle[] toggleNum;
    public GameObject topicNum;
    //画布
    private GameObject CanvasView ;
    //当前题目下标
    private int currentTitleIndex;
    private string appPath;
    //单元练习、期末综合练习和平时的题数
    private int[] danYuanNum = {20 , 40 , 60 , 100};
    private int[] qiMoNum = { 40, 60, 80, 120};
    private int[] usuallyNum = {10 , 20 , 30 , 40};
    void Start()
    {
        // Cached so SetComputeViewActive can parent the spawned practice panel without another
        // lookup.
        CanvasView = GameObject.Find("Canvas");
        if (Utils.isApp)
        {
            appPath = Application.persistentDataPath + "/Titel.pdf";
        }
        else
        {
            appPath = "C:/Users/Administrator/Desktop/Titel.pdf";
        }
        InitClickShow();
    }
    //获取当前题目序号
    public void TitleContorlValue(int index)
    {
        // Also stored in Utils, where UnitConversion reads it to key error records by slot.
        Utils.titleIndex = index;
        currentTitleIndex = index;
        chooseTitleText();
    }
    //初始化点击相应按钮显示
    private void InitClickShow()
    {
        // Runs once from Start, so the branch depends on currentTitleIndex at that moment, which
        // is 0 unless TitleContorlValue ran first. Only slots 0, 1, 2, 4, 6 and 7 get a listener
        // here that opens the sub-topic chooser; for the other slots the chooser graphic is hidden
        // and no listener is added.
        if (currentTitleIndex == 0 || currentTitleIndex == 1 || currentTitleIndex == 2 || currentTitleIndex == 4
            || currentTitleIndex == 6 || currentTitleIndex == 7)
        {
            chooseBtn.onClick.AddListener(delegate ()
            {
                KnowledgeChooseClick();
            });
        }
        else
        {
            chooseTexture.SetActive(false);
        }
    }
    //设置不同题目下标，相应文本数据
    private void chooseTitleText()
    {
        Debug.Log("chooseTitleText");
        // Maps the slot to a topic code that the practice panel and the printer switch on. Slots
        // with sub-topics get a block base (0, 10, 20, 30, 40, 50), and the rest get fixed codes
        // from 100 to 105. For example, slot 4 sets code 30, which UnitConversion turns into
        // metre/centimetre questions, with a count of 10. Cases 3, 5, 8, 9, 10 and 11 leave
        // Utils.topicTitleEx as it was, and an index outside 0..11 changes nothing.
        switch (currentTitleIndex)
        {
            case 0:
                chooseText.text = Utils.addAndSubtractText[0];
                Utils.topicTitle = Utils.addAndSubtractText[0];
                Utils.topicTitleEx = Utils.addAndSubtractEx[0];
                Utils.topicTitleIndex = 0;
                Utils.topicNum = usuallyNum[0];
                topicNumText.text = usuallyNum[0].ToString();
                break;
            case 1:
                chooseText.text = Utils.multiplicationOneText[0];
                topicNumText.text = usuallyNum[0].ToString();
                Utils.topicTitle = Utils.multiplicationOneText[0];
                Utils.topicTitleEx = Utils.multiplicationOneEx[0];
                Utils.topicTitleIndex = 10;
                Utils.topicNum = usuallyNum[0];
                break;
            case 2:
                chooseText.text = Utils.multiplicationTwoText[0];
                topicNumText.text = usuallyNum[0].ToString();
                 Utils.topicTitle = Utils.multiplicationTwoText[0];
                   Utils.topicTitleEx = Utils.multiplicationTwoEx[0];
                Utils.topicTitleIndex = 20;
                Utils.topicNum = usuallyNum[0];
                    break;
            case 3:
                chooseText.text = Utils.volumeText[3];
                topicNumText.text = qiMoNum[0].ToString();
                Utils.topicTitle =Utils.volumeText[3];
                Utils.topicTitleIndex = 100;
                Utils.topicNum = qiMoNum[0];
                break;
                   
            case 4:
                chooseText.text = Utils.unitConversionText[0];
                topicNumText.text = usuallyNum[0].ToString();
                 Utils.topicTitle = Utils.unitConversionText[0];
                   Utils.topicTitleEx = Utils.unitConversionEx[0];
                Utils.topicTitleIndex = 30;
                Utils.topicNum = usuallyNum[0];
                    break;
            case 5:
                chooseText.text = Utils.divisionOneText;
                topicNumText.text = usuallyNum[0].ToString();
                Utils.topicTitle = Utils.divisionOneText;
                Utils.topicTitleIndex = 101;
                Utils.topicNum = usuallyNum[0];
                break;
            case 6:
                chooseText.text = Utils.divisionTwoText[0];
                topicNumText.text = usuallyNum[0].ToString();
                 Utils.topicTitle = Utils.divisionTwoText[0];
                   Utils.topicTitleEx = Utils.divisionTwoEx[0];
                Utils.topicTitleIndex = 40;
                Utils.topicNum = usuallyNum[0];
                break;
            case 7:
                chooseText.text = Utils.mixedOperationText[0];
                topicNumText.text = usuallyNum[0].ToString();
                 Utils.topicTitle = Utils.mixedOperationText[0];
                   Utils.topicTitleEx = Utils.mixedOperationEx[0];
                Utils.topicTitleIndex = 50;
                Utils.topicNum = usuallyNum[0];
                break;
            case 8:
                chooseText.text = Utils.remainderText;
                topicNumText.text = usuallyNum[0].ToString();
                Utils.topicTitle = Utils.remainderText;
                Utils.topicTitleIndex = 102;
                Utils.topicNum = usuallyNum[0];
                break;
            case 9:
                chooseText.text = Utils.knowNumberText;
                topicNumText.text = usuallyNum[0].ToString();
                 Utils.topicTitle = Utils.knowNumberText;
                Utils.topicTitleIndex = 103;
                Utils.topicNum = usuallyNum[0];
                    break;
            case 10:
                chooseText.text = Utils.volumeText[10];
                topicNumText.text = qiMoNum[0].ToString();
                 Utils.topicTitle = Utils.volumeText[10];
                Utils.topicTitleIndex = 105;
                Utils.topicNum = qiMoNum[0];
                break;
            case 11:
                chooseText.text = Utils.unitConversionTwoText;
                topicNumText.text = usuallyNum[0].ToString();
                Utils.topicTitle = Utils.unitConversionTwoText;
                Utils.topicTitleIndex = 104;
                Utils.topicNum = usuallyNum[0];
                break;
            default:
                break;
        }
    }
     
    //点击更改当前知识点类型
    public void KnowledgeChooseClick()
    {
        // Spawns the sub-topic chooser under mainPanel, tells it the current slot so it can list
        // that slot's sub-topics, and closes the count popup.
        GameObject ChooseBG = Instantiate(Resources.Load<GameObject>("Prefabs/chooseBG"));
        ChooseBG.transform.SetParent(GameObject.Find("mainPanel").transform, false);
        ChooseBG.transform.localScale = new Vector3(1, 1, 1);
        ChooseBG.name = "chooseBG";
        ChooseBG.GetComponent<chooseWhichOneClick>().NewTitle(currentTitleIndex);
        topicNum.SetActive(false);
    }
    /// <summary>
    /// 更新单元数据
    /// </summary>
    public void RefreshVolumeChoose()
    {
        // Called after a sub-topic change. Codes 7, 12, 22, 41 and 54 count as unit exercises and
        // default to 20 questions; any other code resets to 10. The label then takes whatever
        // Utils.topicTitle holds at that point.
        if(Utils.topicTitleIndex == 7 || Utils.topicTitleIndex == 12 || Utils.topicTitleIndex == 22
                || Utils.topicTitleIndex == 41 || Utils.topicTitleIndex == 54)
        {
            Utils.topicNum = danYuanNum[0];
            topicNumText.text = danYuanNum[0].ToString();
        }
        else
        {
            Utils.topicNum = usuallyNum[0];
            topicNumText.text = usuallyNum[0].ToString();
        }
        chooseText.text = Utils.topicTitle;
    }
    //点击题数类型
    public void TopicNumChooseClick()
    {
        topicNum.SetActive(true);
        // Relabels every toggle from the array that matches the current code: unit codes use
        // danYuanNum, codes 100 and 105 use qiMoNum, and all others use usuallyNum. toggleNum must
        // not be longer than these four-element arrays, or the indexing throws.
        for (int i = 0; i < toggleNum.Length; i++)
        {
            if(Utils.topicTitleIndex == 7 || Utils.topicTitleIndex == 12 || Utils.topicTitleIndex == 22
                || Utils.topicTitleIndex == 41 || Utils.topicTitleIndex == 54)
            {
                toggleNum[i].GetComponentInChildren<Text>().text = danYuanNum[i] +"";
            }
            else if(Utils.topicTitleIndex == 100 || Utils.topicTitleIndex == 105)
            {
                toggleNum[i].GetComponentInChildren<Text>().text = qiMoNum[i] + "";
            }
           else
            {
                toggleNum[i].GetComponentInChildren<Text>().text = usuallyNum[i] +"";
            }
        }
    }
    /// <summary>
    /// 题数选择
    /// </summary>
    public void ToggleNumChooseClick()
    {
        string tex = string.Empty;
        // The count is read back from the toggle's label text, so the label must parse as an
        // integer or Int32.Parse throws. If several toggles are on, the last one wins; if none is
        // on, Utils.topicNum keeps its value and the popup still closes.
        for (int i = 0; i < toggleNum.Length; i++)
        {
            if (toggleNum[i].isOn)
            {
                tex = toggleNum[i].GetComponentInChildren<Text>().text;
                topicNumText.text = tex;
                Utils.topicNum = Int32.Parse(tex);
                Debug.Log("toggleNum:" + i + ";mText:" + tex);
            }
        }
        topicNum.SetActive(false);
    }

    /// <summary>
    /// 计算板
    /// </summary>
    public void SetComputeViewActive()
    {
        // Named computePanel so UnitConversion.CloseAndDestory can find and destroy it by that
        // name. The click sound plays only when Utils.isMusic is set and needs an AudioSource on
        // this object.
        GameObject computeView = Instantiate(Resources.Load<GameObject>("Prefabs/computePanel"));
        computeView.transform.SetParent(CanvasView.transform, false);
        computeView.transform.localPosition = new Vector3(0, 0, 0);
        computeView.transform.localScale = new Vector3(1, 1, 1);
        computeView.name = "computePanel";
        if (Utils.isMusic)
        {
            this.gameObject.GetComponent<AudioSource>().Play();
        }
    }

    private void OnDisable()
    {
        // Closing the popup here means the screen never comes back with the count popup already
        // open.
        topicNum.SetActive(false);
    }

    //打印题目
    public void PrintTheMathTitle()
    {
        string title = Utils.topicTitle;
        PrintTopic _printTopic = new PrintTopic();
        // The printed text is the title, a slash, then whatever PrintTopic builds for the current
        // topic code and count; the result goes to the Android bridge.
        string contenList = title + "/" + _printTopic.CreateTopicInfo(Utils.topicTitleIndex, Utils.topicNum);
        AndroidManager.GetInstance().PrintTheTitle(contenList);
    }
}
