/*
 * Runs one timed comparison drill: each question shows two quantities in different units
 * (kilograms vs grams, metres vs centimetres, or hours-and-minutes vs minutes), and the learner
 * picks <, > or =. Questions are generated one ahead. The start* fields hold the next question,
 * which is previewed in the tips text and moved onto the board by NextQuestion; ShowQuestion then
 * generates the one after it. ConfirmBtn and SkipQuestion append the question text and a 1/0
 * result to parallel lists, and isNextQuestion ensures each question is recorded only once. After
 * the last question the results go into Utils and a JSON practice-history file, the overview panel
 * opens, and the computePanel object is destroyed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UnitConversion : MonoBehaviour
{
    //更新数据
    private Text remain;//剩余题数
    private Text leftNum;//左侧数据
    private Text rightNum;//右侧数据
    private Text resultNum;//结果
    private Text inputNum;//接收输入
    private Text time;//记录时间
    /// <summary>
    /// Starts at 1 and counts the question on the board; the drill ends once it exceeds topicNum.
    /// </summary>
    private int remainNum = 1;//当前题数编号
    private Text tipsQuestion;//提示下一题
    private Text tipsText;//提示文本
    private GameObject tipsQuestionObj;//控制是否显示下一题
    public GameObject rightWrongImage;//对错图片
    public GameObject exitPanel;//退出编辑界面
    public Text[] btnSymbolArray;//符号按钮

    /// <summary>
    /// Lookahead buffer filled by the generators: the text of both sides of the next question to
    /// display, with its correct symbol in startSymbol.
    /// </summary>
    private string startLeftQues;
    private string startRightQues;
    private string tipsLeftQues;
    private string tipsRightQues;

    private Symbol startSymbol;
    private Symbol tipsSymbol;

    /// <summary>
    /// Set once an answer or skip is recorded and cleared when NextQuestion advances, so a second
    /// press during the half-second feedback delay is ignored.
    /// </summary>
    private bool isNextQuestion;//控制流程功能
    /// <summary>
    /// topicList and boolList stay index-aligned: entry i is question i's text and its 1 (right) or
    /// 0 (wrong or skipped).
    /// </summary>
    private List<string> topicList = new List<string>();//存储题目
    private List<int> boolList = new List<int>();//存储对错结果
    private List<string> _errorList = new List<string>();//存储错题信息
    private int topicNum;

    //结果数据
    private Symbol resultData;
    private Symbol mySymbol;
    //是否开始计时
    private bool isStartCompute;
    //记录时间
    private float spendTime;
    //题目总时间
    private float totalTime;
    private int minute;
    private int second;
    private string appPath;
    /// <summary>
    /// Desktop locations used when Utils.isApp is false; on the app build Start switches to
    /// persistentDataPath.
    /// </summary>
    private string windowPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "/Practice.json";
    private string appErrorPath;
    private string windowErrorPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "/Error.json";
    private Sprite rightImage;
    private Sprite wrongImage;

    private AudioSource audioSource;
    private AudioClip audioRight;
    private AudioClip audioWrong;
    private int correctNum ;
    private int wrongNum ;

    private void Start()
    {
        remain = GameObject.Find("remainNum").GetComponent<Text>();
        leftNum = GameObject.Find("num_left").GetComponent<Text>();
        rightNum = GameObject.Find("num_right").GetComponent<Text>();
        resultNum = GameObject.Find("num_unit").GetComponent<Text>();
        inputNum = GameObject.Find("inputSymbol").GetComponent<Text>();
        time = GameObject.Find("unitTime").GetComponent<Text>();
        tipsQuestionObj = GameObject.Find("unitNext");
        tipsQuestion = tipsQuestionObj.GetComponent<Text>();
        tipsText = GameObject.Find("uText").GetComponent<Text>();

        inputNum.text = string.Empty;
        topicNum = Utils.topicNum;
        remain.text = remainNum + "/" + topicNum;
        isNextQuestion = false;
        rightImage = Resources.Load<Sprite>("Textures/right");
        wrongImage = Resources.Load<Sprite>("Textures/wrong");

        audioSource = this.gameObject.GetComponent<AudioSource>();
        audioRight = Resources.Load<AudioClip>("Aduio/select");
        audioWrong = Resources.Load<AudioClip>("Aduio/beep");

        // Generates the first question and copies it straight to the board, then ShowQuestion(0)
        // generates the second one into the buffer and the preview.
        CallTheCorrespondingMethod();
        leftNum.text = startLeftQues;
        rightNum.text = startRightQues;
        resultData = startSymbol;

        ShowQuestion(0);
        ClearSomeTemporaryData();

        if (Utils.isApp)
        {
            appPath = Application.persistentDataPath + "/Practice.json";
            appErrorPath = Application.persistentDataPath + "/Error.json";
        }

        // The timer only starts counting once setup is complete.
        isStartCompute = true;
    }
    //清除上次记录的算题信息（正确与不正确）
    private void ClearSomeTemporaryData()
    {
        // Both lists are cleared together so they stay aligned; empty lists are left alone.
        if(topicList.Count > 0)
        {
            topicList.Clear();
            boolList.Clear();
        }
    }
    //在提示按钮中显示下一题
    private void ShowQuestion(int index)
    {
        // Overwrites the start* buffer with a new question, so callers must first copy the
        // previous buffer to the board, as NextQuestion does. If topicTitleIndex matches no
        // generator, the buffer keeps its old contents.
        CallTheCorrespondingMethod();
        tipsLeftQues = startLeftQues;
        tipsRightQues = startRightQues;
        // Hides the preview when no question follows the one now on the board. With topicNum 10,
        // moving to question 9 calls ShowQuestion(8); 8 > 8 is false, so question 10 is previewed.
        // Moving to question 10 calls ShowQuestion(9); 9 > 8, so the preview is hidden.
        if (index > topicNum - 2)
        {
            tipsQuestionObj.SetActive(false);
            Debug.Log(111);
        }
        else
        {
            tipsQuestion.text = tipsLeftQues;
            tipsText.text = tipsRightQues;
            tipsSymbol = startSymbol;
        }
    }
    //跳过题目继续下一题
    public void SkipQuestion()
    {
        if (isNextQuestion)
        {
            return;
        }
        isNextQuestion = true;
        // A skip is recorded with a circle in place of the symbol and a 0, so it counts as wrong.
        // NextQuestion is then called at once, with no feedback delay.
        topicList.Add(leftNum.text + " ◯ " + rightNum.text);
        Debug.Log(leftNum.text + " " + rightNum.text);
        boolList.Add(0);
        NextQuestion();
    }
    //删除输入信息
    public void DeleteTextBtn()
    {
        inputNum.text = string.Empty;
    }
    //提交数据判断对错
    public void ConfirmBtn()
    {
        string input = inputNum.text;
        resultNum.text = input;

        // Empty input is ignored. Grading compares the mySymbol enum, not the displayed text.
        if (input != string.Empty && !isNextQuestion)
        {
            isNextQuestion = true;
            rightWrongImage.SetActive(true);
            topicList.Add(leftNum.text + " " + input + " " + rightNum.text);
            Debug.Log(leftNum.text + input + rightNum.text);
            if (mySymbol == resultData)
            {
                if (Utils.isMusic)
                {
                    audioSource.clip = audioRight;
                    audioSource.Play();
                }
                rightWrongImage.GetComponent<Image>().sprite = rightImage;
                boolList.Add(1);
            }
            else
            {
                if (Utils.isMusic)
                {
                    audioSource.clip = audioWrong;
                    audioSource.Play();
                }
                rightWrongImage.GetComponent<Image>().sprite = wrongImage;
                boolList.Add(0);
            }
            // The half-second delay leaves the right/wrong image visible. Invoke finds the method
            // by its string name, so renaming NextQuestion breaks this call.
            Invoke("NextQuestion", 0.5f);
        }
    }
    //下一题
    public void NextQuestion()
    {
        // Acts only after an answer or skip has set the flag, so a stray call cannot advance the
        // drill.
        if (isNextQuestion)
        {
            isNextQuestion = false;
            rightWrongImage.SetActive(false);
            // The buffered question must be copied to the board before ShowQuestion overwrites the
            // buffer; reversing these steps would lose a question.
            leftNum.text = startLeftQues;
            rightNum.text = startRightQues;
            resultData = startSymbol;
            ShowQuestion(remainNum);
            DeleteTextBtn();
            resultNum.text = string.Empty;
            // The counter moves after the new question is placed, so the display reads 2/10 while
            // the second question is up. Going past topicNum stops the timer, opens the overview,
            // saves the results and destroys the panel.
            remainNum++;
            remain.text = remainNum + "/" + topicNum;
            if (remainNum > topicNum)
            {
                isStartCompute = false;
                GoToOverView();
                MemoryPracticeTopic();
                CloseAndDestory();

            }
        }
    }
    //跳转结果界面
    public void GoToOverView()
    {
        GameObject overViewGameobject = Instantiate(Resources.Load<GameObject>("Prefabs/overPanel"));
        overViewGameobject.transform.SetParent(GameObject.Find("Canvas").transform, false);
        overViewGameobject.transform.localPosition = new Vector3(0, 0, 0);
        overViewGameobject.transform.localScale = new Vector3(1, 1, 1);
    }
    //关闭并销毁
    public void CloseAndDestory()
    {
        // Looks the panel up by the name TitleChoose.SetComputeViewActive gives the practice panel
        // it spawns.
        Destroy(GameObject.Find("computePanel"));
    }
    //打开顶部提示
    public void OpenTipsPanel()
    {
        exitPanel.SetActive(true);
        // The timer pauses while the exit prompt is open and resumes when it is closed.
        isStartCompute = false;
    }
    //关闭顶部提示
    public void CloseTipsPanel()
    {
        exitPanel.SetActive(false);
        isStartCompute = true;
    }
    //关闭编辑界面
    public void ExitErrorPanel()
    {
        exitPanel.SetActive(false);
        isStartCompute = true;
        CloseAndDestory();
    }
    /// <summary>
    /// 输入符号时区分符号
    /// </summary>
    public void InputLess()
    {
        // Each handler sets the enum used for grading and shows the button's label. Entries 0, 1
        // and 2 of btnSymbolArray must hold the labels for Less, more and equal.
        string tag = btnSymbolArray[0].text;
        mySymbol = Symbol.Less;
        TheSymbolProcessing(tag);
    }
    public void InputMore()
    {
        string tag = btnSymbolArray[1].text;
        mySymbol = Symbol.more;
        TheSymbolProcessing(tag);
    }
    public void InputEqual()
    {
        string tag = btnSymbolArray[2].text;
        mySymbol = Symbol.equal;
        TheSymbolProcessing(tag);
    }
    //处理输入框
    private void TheSymbolProcessing(string s)
    {
        // Only labels shorter than two characters are shown; a longer label leaves the input text
        // unchanged, even though mySymbol has already been set.
        if(s.Length < 2)
        {
            inputNum.text = s;
        }
    }
    //计时器
    private void Update()
    {
        if (isStartCompute)
        {
            spendTime += Time.deltaTime;
            // The cast applies to spendTime before the division, so this is integer math: 125.7 s
            // becomes 125, giving 2 minutes and 5 seconds, shown as 2:05.
            minute = (int)spendTime / 60;
            second = (int)spendTime % 60;
            if (second > 9)
            {
                time.text = minute + ":" + second;
            }
            else
            {
                time.text = minute + ":0" + second;
            }
        }
    }

    //计算结果记录在json文件 供结果界面显示
    private void MemoryPracticeTopic()
    {
        // Any value other than 1 counts as wrong, skips included. The counters are fields starting
        // at 0 and are not reset here, so a second call would double the totals.
        for (int i = 0; i < boolList.Count; i++)
        {
            Debug.Log(boolList[i]);
            if (boolList[i] == 1)
            {
                correctNum++;
            }
            else
            {
                wrongNum++;
            }
        }
        Utils.rightNum = correctNum;
        Utils.wrongNum = wrongNum;
        Utils.topicList = topicList;
        Utils.boolList = boolList;
        // Saved without zero padding, so 125 s is stored as 2:5, unlike the 2:05 shown on screen.
        Utils.answerTimeText = minute + ":" + second;
        
        PracticeRecordData _practiceRecordData = new PracticeRecordData();
        _practiceRecordData.practiceTitleIndex = Utils.topicTitleIndex;
        _practiceRecordData.practiceTitleName = Utils.topicTitle;
        _practiceRecordData.practiceTitleEX = Utils.topicTitleEx;
        _practiceRecordData.rightNum = correctNum;
        _practiceRecordData.errorNum = wrongNum;
        _practiceRecordData.practiceUseTime = minute + ":" + second;
        _practiceRecordData.practiceTime = DateTime.Now.Month + "月" + DateTime.Now.Day + "日";
        _practiceRecordData.practiceRecordList = topicList;
        _practiceRecordData.practiceBoolList = boolList;
        // Either branch leaves the new record at index 0, keeping the history newest-first.
        if (Utils.practiceDataList.Count > 0)
        {
            Utils.practiceDataList.Insert(0, _practiceRecordData);
        }
        else
        {
            Utils.practiceDataList.Add(_practiceRecordData);
        }

        if (Utils.isApp)
        {
            MemoryPracticeTopicForApp(appPath);
        }
        else
        {
            MemoryPracticeTopicForApp(windowPath);
        }
    }
    //将数据保存在对应路径
    private void MemoryPracticeTopicForApp(string path)
    {
        // Serializes the whole in-memory history, not just this record, and overwrites the file.
        // Earlier records persist only if Utils.practiceDataList already holds them.
        PracticeRecordList _practiceRecordList = new PracticeRecordList();
        _practiceRecordList.PracticeRecordJson = Utils.practiceDataList;
        string dataAsJson = JsonUtility.ToJson(_practiceRecordList);
        File.WriteAllText(path, dataAsJson, Encoding.UTF8);
    }
    //计算结果记录在json文件 给错题模块使用
    private void MemoryWrongInterface()
    {
        // Builds one error record, keyed by Utils.titleIndex, which wrongInterface groups on. The
        // name lookup throws if titleIndex is outside Utils.volumeText.
        ErrorData _errorData = new ErrorData();
        _errorData.errorTitleIndex = Utils.titleIndex;
        _errorData.errorTitleName = Utils.volumeText[Utils.titleIndex];
        _errorData.errorTopicName = Utils.topicTitle;
        _errorData.errorTopicIndex = Utils.topicTitleIndex;
        _errorData.errorRecordList = _errorList;
        Utils.errorDataList.Add(_errorData);

        if (Utils.isApp)
        {
            MemoryWrongInterfaceForApp(appErrorPath);
        }
        else
        {
            MemoryWrongInterfaceForApp(windowErrorPath);
        }
    }
    private void MemoryWrongInterfaceForApp(string path)
    {
        // Same pattern as the practice file: the full error list is rewritten each time.
        ErrorDataList _errorDataList = new ErrorDataList();
        _errorDataList.ErrorJson = Utils.errorDataList;
        string dataAsJson = JsonUtility.ToJson(_errorDataList);
        File.WriteAllText(path, dataAsJson, Encoding.UTF8);
    }
    //初始化题目
    private void KilogramsAndGrams()
    {
        // Integer Random.Range excludes its max, so kilograms run 2..9 and the gram value differs
        // from the exact one by -500..500 in steps of 100. Example: 3 kg with an offset of +2
        // gives 3000 vs 3200 g; with kilograms on the left, 3000 > 3200 fails and the values are
        // unequal, so the answer is Less.
        int leftNumer = UnityEngine.Random.Range(2, 10);
        int rightNumer = leftNumer * 1000 + UnityEngine.Random.Range(-5, 6) * 100;

        // A coin flip of 1 or 2; the second branch swaps the sides, so each comparison result maps
        // to the opposite symbol.
        int randomNumer = UnityEngine.Random.Range(1, 3);
        if (randomNumer == 1)
        {
            startLeftQues = leftNumer + "千克";
            startRightQues = rightNumer + "克";
            if (leftNumer * 1000 > rightNumer)
            {
                startSymbol = Symbol.more;
            }
            else if (leftNumer * 1000 == rightNumer)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.Less;
            }
        }
        else
        {
            startLeftQues = rightNumer + "克";
            startRightQues = leftNumer + "千克";
            if (leftNumer * 1000 > rightNumer)
            {
                startSymbol = Symbol.Less;
            }
            else if (leftNumer * 1000 == rightNumer)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.more;
            }
        }
    }
    //米和厘米
    private void MetersAndCentimeters()
    {
        // Metres run 1..9 and the centimetre side is offset by -50..50 in steps of 10; an offset
        // of 0 gives an equal pair.
        int leftNumer = UnityEngine.Random.Range(1, 10);
        int rightNumer = leftNumer * 100 + UnityEngine.Random.Range(-5, 6) * 10;
        
        int randomNumer = UnityEngine.Random.Range(1, 3);
        if (randomNumer == 1)
        {
            startLeftQues = leftNumer + "米";
            startRightQues = rightNumer + "厘米";
            if (leftNumer * 100 > rightNumer)
            {
                startSymbol = Symbol.more;
            }
            else if (leftNumer * 100 == rightNumer)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.Less;
            }
        }
        else
        {
            startLeftQues = rightNumer + "厘米";
            startRightQues = leftNumer + "米";
            if (leftNumer * 100 > rightNumer)
            {
                startSymbol = Symbol.Less;
            }
            else if (leftNumer * 100 == rightNumer)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.more;
            }
        }
    }
    //时和分
    private void HoursAndMinutes()
    {
        // Hours run 1..3, extra minutes 5..25 in steps of 5, and plain minutes 1..99. Example:
        // 1时20分 is 80 minutes; against 75分 with the mixed value on the left, the answer is more.
        int leftNumer1 = UnityEngine.Random.Range(1, 4);
        int leftNumer2 = 5 * UnityEngine.Random.Range(1, 6);
        int rightNumer = UnityEngine.Random.Range(1, 100);
        

        int randomNumer = UnityEngine.Random.Range(1, 3);
        if (randomNumer == 1)
        {
            startLeftQues = leftNumer1 + "时" + leftNumer2 + "分";
            startRightQues = rightNumer + "分";
            if (leftNumer1 * 60 + leftNumer2 > rightNumer)
            {
                startSymbol = Symbol.more;
            }
            else if (leftNumer1 * 60 + leftNumer2 == rightNumer)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.Less;
            }
        }
        else
        {
            startLeftQues = rightNumer + "分";
            startRightQues = leftNumer1 + "时" + leftNumer2 + "分";
            if (leftNumer1 * 60 + leftNumer2 > rightNumer)
            {
                startSymbol = Symbol.Less;
            }
            else if (leftNumer1 * 60 + leftNumer2 == rightNumer)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.more;
            }
        }
    }
    //在初始化题目时调用对应的出题方法
    private void CallTheCorrespondingMethod()
    {
        // Codes 30 and 104 come from TitleChoose slots 4 and 11. A code with no case leaves the
        // buffer as it was.
        switch (Utils.topicTitleIndex)
        {
            case 30:
                MetersAndCentimeters();
                break;
            case 31:
                HoursAndMinutes();
                break;
            case 104:
                KilogramsAndGrams();
                break;
            default:
                break;
        }
    }
}
