/*
 * Runs one timed arithmetic drill. A generator chosen by Utils.topicTitleIndex writes the printed
 * question into startQues and its integer answer into startData, and each new question is taken
 * from a preview slot (tipsQues/tipsData) that is filled one step ahead. Keypad buttons build up
 * to four typed characters. ConfirmBtn grades the current question and SkipQuestion skips it, and
 * the isNextQuestion flag blocks further input until NextQuestion advances. Every graded or
 * skipped question goes into topicList and boolList, and wrong or skipped ones also into
 * _errorList. After the last question the results are copied into Utils statics, the practice
 * history (and the error history, if there were errors) is rewritten as JSON to the app data
 * folder or the desktop, and the panel is destroyed.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 功能描述: 习题界面
/// </summary>
public class NumCompute : MonoBehaviour {

    /// <summary>
    /// Shows progress as the current question number over the total, e.g. "3/10".
    /// </summary>
    Text remain;
    /// <summary>
    /// 1-based number of the current question; it grows by one after each question, so it passes
    /// topicNum only once the last question is done.
    /// </summary>
    int remainNum = 1;
    /// <summary>
    /// The clock in Update only advances while this is true; it is set at the end of Start and
    /// cleared when paused or finished.
    /// </summary>
    bool isStartCompute;
    /// <summary>
    /// Current question text; it is also used to build the records and to keep the preview
    /// different from it.
    /// </summary>
    Text leftNum;
    /// <summary>
    /// Echoes the submitted input and is cleared when the next question appears.
    /// </summary>
    Text resultNum;
    /// <summary>
    /// Digits typed so far, capped at four characters by TheDataProcessing.
    /// </summary>
    Text inputNum;
    Text time;
    Text tipsQuestion;
    /// <summary>
    /// Preview of the upcoming question; ShowQuestion hides it once no further question will
    /// follow.
    /// </summary>
    GameObject tipsQuestionObj;
    /// <summary>
    /// One entry per finished question: the question text plus the typed answer, or only the
    /// question text when skipped.
    /// </summary>
    List<string> topicList = new List<string>();
    /// <summary>
    /// Parallel to topicList: 1 for a correct answer, 0 for a wrong or skipped one.
    /// </summary>
    List<int> boolList = new List<int>();
    /// <summary>
    /// Feedback mark shown between grading and NextQuestion; its sprite is switched to rightImage
    /// or wrongImage.
    /// </summary>
    public GameObject rightOrWrongImage;
    public GameObject exitPanel;
    /// <summary>
    /// Keypad labels; each InputText handler appends its own button's label text, so the labels
    /// decide what gets typed.
    /// </summary>
    public Text[] btnArray;
    /// <summary>
    /// startQues/startData are the output slots every generator writes; callers copy them before
    /// the next generator call overwrites them.
    /// </summary>
    string startQues;
    /// <summary>
    /// tipsQues/tipsData hold the prepared next question and its answer until NextQuestion promotes
    /// them.
    /// </summary>
    string tipsQues;
    int startData;
    int tipsData;
    /// <summary>
    /// Number source; each generator calls one of its methods and then reads its public number
    /// fields.
    /// </summary>
    VolumeUtils add;
    /// <summary>
    /// Answer of the question now on screen, compared with the parsed input.
    /// </summary>
    int resultData;
    /// <summary>
    /// True from grading or skipping a question until the NextQuestion that follows; while set,
    /// Confirm and Skip do nothing, and NextQuestion only acts when it is set.
    /// </summary>
    bool isNextQuestion = false;
    /// <summary>
    /// Total number of questions in this session, copied from Utils.topicNum in Start.
    /// </summary>
    int topicNum;
    /// <summary>
    /// Seconds counted only while the timer runs, so paused time is excluded.
    /// </summary>
    float spendTime;
    float totalTime;
    /// <summary>
    /// minute and second are recomputed from spendTime every frame and reused for the stored answer
    /// time.
    /// </summary>
    int minute;
    int second;
    //客户端
    string appPath;
    //报错练习册客户端
    string appErrorPath;
    //练习册作答记录列表
    List<string> _errorList = new List<string>();
    //电脑桌面
    string windowPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Practice.json";
    //报错练习册电脑桌面
    string windowErrorPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Error.json";
    //练习册标题正确的图片
    Sprite rightImage;
    //练习册标题错误的图片
    Sprite wrongImage;
    //音效文件
    AudioSource audioSource;
    /// <summary>
    /// Clips for right and wrong answers, played only when Utils.isMusic is set.
    /// </summary>
    AudioClip audioRight;
    AudioClip audioWrong;
    //练习册正确个数
    int correctNum;
    //练习册错误个数
    int wrongNum;

    #region 初始化相关的组件
    /// <summary>
    /// Order matters here: the first question must be generated and placed in leftNum before
    /// ShowQuestion(0), because ShowQuestion regenerates until the preview differs from leftNum's
    /// text.
    /// </summary>
    void Start () {
        add = new VolumeUtils();
        //剩余任务量
        remain = GameObject.Find("remainNum").GetComponent<Text>();
        //左侧数据显示
        leftNum = GameObject.Find("num_1").GetComponent<Text>();
        //计算结果
        resultNum = GameObject.Find("num_3").GetComponent<Text>();
        //输入的数字
        inputNum = GameObject.Find("inputNum").GetComponent<Text>();
        //系统时间
        time = GameObject.Find("time").GetComponent<Text>();
        //得到提示算是
        tipsQuestionObj = GameObject.Find("tips");
        //提示题目
        tipsQuestion = tipsQuestionObj.GetComponent<Text>();
        //对和错的图片
        rightImage = Resources.Load<Sprite>("Textures/right");
        wrongImage = Resources.Load<Sprite>("Textures/wrong");
        audioSource = gameObject.GetComponent<AudioSource>();
        audioRight = Resources.Load<AudioClip>("Aduio/select");
        audioWrong = Resources.Load<AudioClip>("Aduio/beep");
        // topicNum must be known before ShowQuestion(0), which compares its index against it.
        topicNum = Utils.topicNum;
        remain.text = remainNum + "/" + topicNum;
        inputNum.text = string.Empty;
        isNextQuestion = false;
        //调用随机出题的方法
        CallTheCorrespondingMethod();
        //显示实际想要显示的题目
        leftNum.text = startQues;
        //并保存数据
        resultData = startData;
        //做出干扰
        ShowQuestion(0);
        //清理一些暂时不用的数据
        ClearSomeTemporaryData();
        //判断数据存储路径 -- 测试根据实际情况进行设置
        if (Utils.isApp) {
            // These paths are set only here, when Utils.isApp is true; otherwise appPath stays
            // null and saving uses the desktop paths.
            appPath = Application.persistentDataPath + "/Practice.json";
            appErrorPath = Application.persistentDataPath + "/Error.json";
        }
        Debug.Log(appPath);
        //启动计时
        isStartCompute = true;
    }

    /// <summary>
    /// 清理一些暂时不用的数据
    /// </summary>
    void ClearSomeTemporaryData() {
        // Clears only when topicList has entries; boolList goes with it because the two lists are
        // parallel.
        if (topicList.Count > 0) {
            //清除记录的题目列表
            topicList.Clear();
            //清除布尔列表
            boolList.Clear();
        }
    }

    /// <summary>
    /// 显示提示的题目
    /// </summary>
    /// <param name="index"></param>
    void ShowQuestion(int index) {
        // Uses the same generator selection as the current question and retries until the text
        // differs from leftNum, so the preview never repeats the question on screen; it keeps
        // looping for as long as the generator returns that same text.
        CallTheCorrespondingMethod();
        tipsQues = startQues;
        while (leftNum.text == tipsQues) {
            CallTheCorrespondingMethod();
            tipsQues = startQues;
        }
        // index is the number of the question just finished. With 10 questions, finishing question
        // 9 shows question 10 and, since 9 > 8, hides the preview because nothing follows; in that
        // branch tipsData keeps its old value.
        if (index > topicNum - 2) {
            tipsQuestionObj.SetActive(false);
            Debug.Log(111);
        }else {
            tipsQuestion.text = tipsQues;
            tipsData = startData;
        }
    }
    #endregion

    #region 做题的计时相关
    void Update() {
        if (isStartCompute) {
            spendTime += Time.deltaTime;
            // For example, 75.4 s gives minute 1 and second 15, shown as "1:15", and 65 s gives
            // "1:05" through the zero-padding branch; minutes are never padded.
            minute = (int)(spendTime / 60);
            second = (int)(spendTime % 60);
            //上述为计时相关计算
            //设置时间显示格式
            if (second > 9) {
                time.text = minute + ":" + second;
            } else {
                time.text = minute + ":0" + second;
            }
        }
    }
    #endregion

    #region 输入相关的方法
    /// <summary>
    /// 数字一
    /// </summary>
    public void InputText() {
        // Every keypad handler passes its button's label to TheDataProcessing; the handlers differ
        // only in the btnArray index.
        string num = btnArray[0].text;
        TheDataProcessing(num);
    }
    /// <summary>
    /// 数字二
    /// </summary>
    public void InputText_1() {
        string num = btnArray[1].text;
        TheDataProcessing(num);
    }
    /// <summary>
    /// 数字三
    /// </summary>
    public void InputText_2() {
        string num = btnArray[2].text;
        TheDataProcessing(num);
    }
    /// <summary>
    /// 数字四
    /// </summary>
    public void InputText_3() {
        string num = btnArray[3].text;
        TheDataProcessing(num);
    }
    /// <summary>
    /// 数字五
    /// </summary>
    public void InputText_4() {
        string num = btnArray[4].text;
        TheDataProcessing(num);
    }
    /// <summary>
    /// 数字六
    /// </summary>
    public void InputText_5() {
        string num = btnArray[5].text;
        TheDataProcessing(num);
    }
    /// <summary>
    /// 数字七
    /// </summary>
    public void InputText_6() {
        string num = btnArray[6].text;
        TheDataProcessing(num);
    }
    /// <summary>
    /// 数字八
    /// </summary>
    public void InputText_7() {
        string num = btnArray[7].text;
        TheDataProcessing(num);
    }
    /// <summary>
    /// 数字九
    /// </summary>
    public void InputText_8() {
        string num = btnArray[8].text;
        TheDataProcessing(num);
    }
    /// <summary>
    /// 数字零
    /// </summary>
    public void InputText_9() {
        string num = btnArray[9].text;
        TheDataProcessing(num);
    }
    /// <summary>
    /// 对输入的数据进行拼接
    /// </summary>
    /// <param name="s"></param>
    void TheDataProcessing(string s) {
        // Appends only while the result stays under five characters: "123" plus "4" becomes
        // "1234", and any further digit is dropped. This also bounds the text int.Parse gets in
        // ComputeNum.
        string tmp = inputNum.text + s;
        if (tmp.Length < 5) {
            inputNum.text = tmp;
        }
    }
	#endregion

	#region 对题目的相关处理--跳题，删除，下一题相关操作

	/// <summary>
	/// 跳题
	/// </summary>
	public void SkipQuestion() {
        // Ignored while a graded or skipped question is still waiting for NextQuestion.
        if (isNextQuestion) {
            return;
        }
        isNextQuestion = true;
        // A skip is recorded as the bare question text with result 0 and also goes to the error
        // list, so it counts as wrong.
        topicList.Add(leftNum.text);
        Debug.Log(leftNum.text);
        boolList.Add(0);
        _errorList.Add(leftNum.text);
        // Called at once rather than delayed; isNextQuestion was just set, so NextQuestion goes
        // ahead.
        NextQuestion();
    }
    /// <summary>
    /// 删除按钮
    /// </summary>
    public void DeleteTextBtn() {
        // Only the typed input is cleared; answers already recorded are untouched.
        inputNum.text = string.Empty;
    }
    /// <summary>
    /// 确认按钮
    /// </summary>
    public void ConfirmBtn() {
        string result = inputNum.text;
        // The display is updated even when the submission is then ignored.
        resultNum.text = result;
        // Empty input and repeat presses during the 0.5 s wait are rejected; ComputeNum sets
        // isNextQuestion, so only the first confirm is graded.
        if (result != string.Empty && !isNextQuestion) {
            ComputeNum(result);
            // The delay keeps the right/wrong mark visible before the next question replaces it.
            Invoke("NextQuestion", 0.5f);
        }
    }

    /// <summary>
    /// 计算输入的数是否正确然后做处理
    /// </summary>
    /// <param name="s"></param>
    void ComputeNum(string s) {
        // Set first so the question is locked before the delayed NextQuestion runs.
        isNextQuestion = true;
        int num = int.Parse(s);
        rightOrWrongImage.SetActive(true);
        // The record joins question and answer, e.g. "12+7=" and "19" give "12+7=19".
        topicList.Add(leftNum.text + s);
        Debug.Log(leftNum.text + s);
        // Compares with resultData, the answer stored when this question was shown, not with any
        // text.
        if (resultData == num) {
            if (Utils.isMusic) {
                audioSource.clip = audioRight;
                audioSource.Play();
            }
            rightOrWrongImage.GetComponent<Image>().sprite = rightImage;
            boolList.Add(1);
        } else {
            if (Utils.isMusic) {
                audioSource.clip = audioWrong;
                audioSource.Play();
            }
            rightOrWrongImage.GetComponent<Image>().sprite = wrongImage;
            boolList.Add(0);
            // Wrong answers keep the typed value, so the error record shows what was entered.
            _errorList.Add(leftNum.text + s);

        }
    }
	/// <summary>
	/// 所有判断执行完再执行下一题
	/// </summary>
	public void NextQuestion() {
        // Does nothing unless a question was just graded or skipped, so a call with nothing
        // pending changes nothing.
        if (isNextQuestion) {
            isNextQuestion = false;
            rightOrWrongImage.SetActive(false);
            // Promotes the preview to the current question before ShowQuestion overwrites tipsQues
            // and tipsData with the next preview.
            leftNum.text = tipsQues;
            resultData = tipsData;
            // Passes the number of the question just finished, which decides whether a preview is
            // still shown.
            ShowQuestion(remainNum);
            DeleteTextBtn();
            resultNum.text = string.Empty;
            // The counter moves after the preview is prepared; with 10 questions, finishing
            // question 10 makes it 11 and ends the session.
            remainNum++;
            remain.text = remainNum + "/" + topicNum;
            // End of session: the timer stops, the overview opens, results are saved and the panel
            // is destroyed, in that order.
            if (remainNum > topicNum) {
                isStartCompute = false;
                GoToOverView();
                //记录作答练习册选项
                MemoryPracticeTopic();
                //记录错题
                if (_errorList.Count > 0) {
                    MemoryWrongInterface();
                }
                CloseAndDestory();
            }
        }
    }
	#endregion

	#region 完成后需要调用到的方法
	/// <summary>
	/// 跳转到总览界面
	/// </summary>
	public void GoToOverView() {
        // Loads the overview prefab and parents it under Canvas with worldPositionStays false,
        // then resets it to the parent's origin at unit scale.
        GameObject overview = Instantiate(Resources.Load<GameObject>("Prefabs/overPanel"));
        overview.transform.SetParent(GameObject.Find("Canvas").transform, false);
        overview.transform.localPosition = new Vector3(0, 0, 0);
        overview.transform.localScale = new Vector3(1, 1, 1);
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void CloseAndDestory() {
        // Finds the GameObject named computePanel at call time and destroys it.
        Destroy(GameObject.Find("computePanel"));
    }
    /// <summary>
    /// 暂停做题
    /// </summary>
    public void OpenTipsPanel() {
        // Pausing only stops the clock; CloseTipsPanel starts it again.
        exitPanel.SetActive(true);
        isStartCompute = false;
    }
    /// <summary>
    /// 继续做题
    /// </summary>
    public void CloseTipsPanel() {
        exitPanel.SetActive(false);
        isStartCompute = true;
    }
    /// <summary>
    /// 退出
    /// </summary>
    public void ExitErrorPanel() {
        // Leaves mid-session: the panel is destroyed without writing any practice or error record.
        exitPanel.SetActive(false);
        isStartCompute = true;
        CloseAndDestory();
    }
    #endregion

    #region 记录练习册的做题记录 -- 共两种记录
    /// <summary>
    /// 练习册做题记录
    /// </summary>
    void MemoryPracticeTopic() {
        // Counts 1 as correct and anything else, skips included, as wrong; it is called once, at
        // the end of the session, so the counters start from zero.
        for (int i = 0; i < boolList.Count; i++) {
            Debug.Log(boolList[i]);
            if (boolList[i] == 1) {
                correctNum++;
            }
            else {
                wrongNum++;
            }
        }
        //存储这次答题的正确个数和错误个数
        Utils.rightNum = correctNum;
        // Utils receives references to the same topicList and boolList objects, not copies.
        Utils.wrongNum = wrongNum;
        //存储用时数据
        Utils.answerTimeText = minute + ":" + second;
        //存储题目集合
        Utils.topicList = topicList;
        //存储正确与错误的集合
        Utils.boolList = boolList;

        // The stored time is unpadded, unlike the on-screen clock: 65 s is saved as "1:5".
        PracticeRecordData b = new PracticeRecordData();
        //记录练习册标题
        b.practiceTitleIndex = Utils.topicTitleIndex;
        b.practiceTitleName = Utils.topicTitle;
        b.practiceTitleEX = Utils.topicTitleEx;
        //记录正确与错误
        b.rightNum = correctNum;
        b.errorNum = wrongNum;
        //记录练习册的用时
        b.practiceUseTime = minute + ":" + second;
        //记录完成的日期
        b.practiceTime = System.DateTime.Now.Month + "月" + System.DateTime.Now.Day + "日";
        //记录所有题目
        b.practiceRecordList = topicList;
        //记录所有的是否正确
        b.practiceBoolList = boolList;
        // Puts the newest record at index 0, so the list runs newest first.
        if (Utils.practiceDataList.Count > 0) {
            Utils.practiceDataList.Insert(0, b);
        } else {
            Utils.practiceDataList.Add(b);
        }
        // Writes to appPath on the app build and to Practice.json on the desktop otherwise.
        if (Utils.isApp) {
            MemoryPracticeTopicForApp(appPath);
        } else {
            MemoryPracticeTopicForApp(windowPath);
        }
    }
    /// <summary>
    /// 练习册统计记录
    /// </summary>
    private void MemoryPracticeTopicForApp(string path) {
        // JsonUtility does not take a bare list, so the list is wrapped in PracticeRecordList; the
        // whole practiceDataList is serialized and the file is overwritten, so it holds the full
        // in-memory history.
        string practiceJson = JsonUtility.ToJson(new PracticeRecordList { PracticeRecordJson = Utils.practiceDataList });
        File.WriteAllText(path, practiceJson, Encoding.UTF8);
    }
    /// <summary>
    /// 错误练习册数据
    /// </summary>
    void MemoryWrongInterface() {
        // Builds one error entry per session from the Utils unit and topic selection and this
        // session's _errorList.
        ErrorData error = new ErrorData();
        //记录报错练习册单元标题下标
        error.errorTitleIndex = Utils.titleIndex;
        //记录报错练习册单元标题名称
        error.errorTitleName = Utils.volumeText[Utils.titleIndex];
        //记录报错练习册题目名称
        error.errorTopicName = Utils.topicTitle;
        //记录报错练习册单元题目下标
        error.errorTopicIndex = Utils.topicTitleIndex;
        //记录报错练习册数据
        error.errorRecordList = _errorList;
        // Appended at the end, unlike practice records, so error entries run oldest first.
        Utils.errorDataList.Add(error);
        if(Utils.isApp){
            MemoryWrongInterfaceForApp(appErrorPath);
        }else {
            MemoryWrongInterfaceForApp(windowErrorPath);
        }
    }
    /// <summary>
    /// 报错练习册记录
    /// </summary>
    private void MemoryWrongInterfaceForApp(string path) {
        //记录json数据
        string errorJson = JsonUtility.ToJson(new ErrorDataList { ErrorJson = Utils.errorDataList });
        // As with the practice file, the whole errorDataList is rewritten each time.
        File.WriteAllText(path, errorJson, Encoding.UTF8);
    }

	#endregion

	#region 匹配规则练习

	/// <summary>
	/// 匹配相应的下标生成练习册的题目
	/// </summary>
	private void CallTheCorrespondingMethod() {
        // The codes are not contiguous, and a code without a case leaves startQues and startData
        // as they were. Code 101 uses the one-digit division set, 40 the two-digit set, and 41
        // mixes the two.
        switch (Utils.topicTitleIndex) {
            case 0:
                DontCarryAdd();
                break;
            case 1:
                CarryAdd();
                break;
			case 2:
                DontBorrowSub();
                break;
            case 3:
                BorrowSub();
                break;
            case 4:
                ContinuousAddAndSub();
                break;
            case 5:
                IntroduceAHybrid();
                break;
            case 6:
                MyAddAndSubParenthesis();
                break;
            case 7:
                DanYuanLianxi();
                break;
            case 10:
                Multiplication_I();
                break;
            case 11:
                Multiplication_AddAndSub();
                break;
            case 12:
                ChengFaDanYuanLianXi_1();
                break;
            case 20:
                Multiplication_II();
                break;
            case 21:
                Multiplication_II_AddAndSub();
                break;
            case 22:
                ChengFaDanYuanLianXi_2();
                break;
            case 100:
                FinalExamOne();
                break;
            case 101:
                Division_I();
                break;
            case 40:
                Division_II();
                break;
            case 41:
                // Random.Range with int arguments excludes the upper bound, so this yields 0 or 1
                // and each division set has even odds.
                if (Random.Range(0, 2) > 0) {
                    Division_I();
                }else {
                    Division_II();
                }
                break;
            case 50:
                JiaJianHunHe();
                break;
            case 51:
                ChengChuHunHe();
                break;
            case 52:
                ChengChuJiaJian();
                break;
            case 53:
                KuoHaoHunHe();
                break;
            case 54:
                HunHeYunSuan();
                break;
            case 102:
                Remainder();
                break;
            case 103:
                TenThousand();
                break;
            case 105:
                FinalExamTwo();
                break;
            default:
                break;
        }
    }
	/// <summary>
	/// 无进位加题目
	/// </summary>
	private void DontCarryAdd() {
        // With numA 12 and numB 7 this gives "12+7=" and answer 19; the answer is computed here
        // from the generator's numbers.
        add.DontCarryAdd();
        startQues = add.numA + "+" + add.numB + "=";
        startData = add.numA + add.numB;
    }
	/// <summary>
	/// 进位加题目
	/// </summary>
	private void CarryAdd() {
        add.CarryAdd();
        startQues = add.numA + "+" + add.numB + "=";
        startData = add.numA + add.numB;
    }

	/// <summary>
	/// 不退位减计算题目
	/// </summary>
	private void DontBorrowSub() {
        add.DontBorrowSubtract();
        startQues = add.numA + "-" + add.numB + "=";
        startData = add.numA - add.numB;
    }
	/// <summary>
	/// 退位减计算题目
	/// </summary>
	private void BorrowSub() {
        add.BorrowSubtract();
        startQues = add.numA + "-" + add.numB + "=";
        startData = add.numA - add.numB;
    }

	/// <summary>
	/// 随机在加减之中选择一个来计算
	/// </summary>
	private void ContinuousAddAndSub() {
        // 0 or 1 with even odds, since the int overload excludes the maximum.
        int num = Random.Range(0, 2);
        if (num > 0) {
            ContinuousAdd();
        }else {
            ContinuousSub();
        }
    }
	/// <summary>
	/// 连加
	/// </summary>
	private void ContinuousAdd() {
        add.ContinuousAdd();
        startQues = add.numA + "+" + add.numB + "+" + add.numC + "=";
        startData = add.numA + add.numB + add.numC;
    }
	/// <summary>
	/// 连减
	/// </summary>
	private void ContinuousSub() {
        add.ContinuousSub();
        startQues = add.numA + "-" + add.numB + "-" + add.numC + "=";
        startData = add.numA - add.numB - add.numC;
    }

	/// <summary>
	/// 加减和混合的随机某一个来计算
	/// </summary>
	private void IntroduceAHybrid() {
        int num = Random.Range(0, 2);
        if (num > 0) {
            Introduce_1();
        }else {
            Introduce_2();
        }
    }
	/// <summary>
	/// 加减和混合
	/// </summary>
	private void Introduce_1() {
        add.IntroduceAHybrid_I();
        startQues = add.numA + "+" + add.numB + "-" + add.numC + "=";
        startData = add.numA + add.numB - add.numC;
    }
	/// <summary>
	/// 加减和混合
	/// </summary>
	private void Introduce_2() {
        add.IntroduceAHybrid_II();
        startQues = add.numA + "-" + add.numB + "+" + add.numC + "=";
        startData = add.numA - add.numB + add.numC;
    }

	/// <summary>
	/// 随机选择加减带括号的的某一个计算
	/// </summary>
	private void MyAddAndSubParenthesis() {
        // Yields 0, 1 or 2, each a third of the time.
        switch (Random.Range(0, 3)) {
            case 0:
                Parenthesis_1();
                break;
            case 1:
                Parenthesis_2();
                break;
            case 2:
                Parenthesis_3();
                break;
            default:
                break;
        }
    }

	/// <summary>
	/// 加减带括号的的某一个
	/// </summary>
	private void Parenthesis_1() {
        // Reuses the ContinuousSub numbers: a-(b+c) has the same value as a-b-c, e.g. 20-(5+3) is
        // 12.
        add.ContinuousSub();
        startQues = add.numA + "-(" + add.numB + "+" + add.numC + ")=";
        startData = add.numA - (add.numB + add.numC);
    }
	/// <summary>
	/// 加减带括号的的某一个
	/// </summary>
	private void Parenthesis_2() {
        add.AddAndSubParenthesis_I();
        startQues = add.numA + "-(" + add.numB + "-" + add.numC + ")=";
        // The answer expression mirrors the printed brackets: 20-(9-4) gives 15.
        startData = add.numA - (add.numB - add.numC);
    }
	/// <summary>
	/// 加减带括号的的某一个
	/// </summary>
	private void Parenthesis_3() {
        // Reuses the IntroduceAHybrid_II numbers but prints numC first: numA 15, numB 6, numC 4
        // give "4+(15-6)=" with answer 13.
        add.IntroduceAHybrid_II();
        startQues = add.numC + "+(" + add.numA + "-" + add.numB + ")=";
        startData = add.numC + (add.numA - add.numB);
    }
	/// <summary>
	/// 随机组成单元题(将单元中的题组合进行随机出题)
	/// </summary>
	private void DanYuanLianxi() {
        // Yields 1 to 11, one value per question form, so each of the eleven forms has a 1 in 11
        // chance.
        switch (Random.Range(1, 12)) {
			case 1:
				DontCarryAdd();
				break;
			case 2:
                CarryAdd();
                break;
            case 3:
                DontBorrowSub();
                break;
            case 4:
                BorrowSub();
                break;
            case 5:
                ContinuousAdd();
                break;
            case 6:
                ContinuousSub();
                break;
            case 7:
                Introduce_1();
                break;
            case 8:
                Introduce_2();
                break;
            case 9:
                Parenthesis_1();
                break;
            case 10:
                Parenthesis_2();
                break;
            case 11:
                Parenthesis_3();
                break;
        }
    }


	/// <summary>
	/// 两位数乘一位数不进位
	/// </summary>
	private void Multiplication_I() {
        add.MultiplicationOne();
        // × and ÷ appear only in the printed text; startData uses * and /.
        startQues = add.multiplicationA + "×" + add.multiplicationB + "=";
        startData = add.multiplicationA * add.multiplicationB;
    }
	/// <summary>
	/// 两位数乘一位数计算
	/// </summary>
	private void Multiplication_AddAndSub() {
        int num = Random.Range(0, 2);
        if (num > 0) {
            MultiplicationAddAndSub_1();
        }else {
            MultiplicationAddAndSub_2();
        }
    }
	/// <summary>
	/// 两位数乘一位数计算
	/// </summary>
	private void MultiplicationAddAndSub_1() {
        add.MultiplicationAndAddOne();
        startQues = add.multiplicationA + "×" + add.multiplicationB + "+" + add.multiplicationC + "=";
        startData = add.multiplicationA * add.multiplicationB + add.multiplicationC;

    }
	/// <summary>
	/// 两位数乘一位数计算
	/// </summary>
	private void MultiplicationAddAndSub_2() {
        add.MultiplicationAndSubOne();
        // Chooses the order that keeps the answer non-negative: with 12×3 = 36, numC 50 prints
        // "50-12×3=" (14) and numC 20 prints "12×3-20=" (16).
        if (add.multiplicationC >= add.multiplicationB * add.multiplicationA) {
            startQues = add.multiplicationC + "-" + add.multiplicationA + "×" + add.multiplicationB + "=";
            startData = add.multiplicationC - add.multiplicationA * add.multiplicationB;
        }else {
            startQues = add.multiplicationA + "×" + add.multiplicationB + "-" + add.multiplicationC + "=";
            startData = add.multiplicationA * add.multiplicationB - add.multiplicationC;
        }
    }
	/// <summary>
	/// 两位数乘一位数组成的单元练习册(将单元中的题组合进行随机出题)
	/// </summary>
	private void ChengFaDanYuanLianXi_1() {
        // Yields 1 to 3, one third for each form.
        switch (Random.Range(1, 4)) {
            case 1:
                Multiplication_I();
                break;
            case 2:
                MultiplicationAddAndSub_1();
                break;
            case 3:
                MultiplicationAddAndSub_2();
                break;
        }
    }


    /// <summary>
    /// 两位数乘两位数不进位和进位
    /// </summary>
    private void Multiplication_II() {
        add.MultiplicationTwo();
        startQues = add.multiplicationA + "×" + add.multiplicationB + "=";
        startData = add.multiplicationA * add.multiplicationB;
    }
	/// <summary>
	/// 两位数乘两位数计算
	/// </summary>
	private void Multiplication_II_AddAndSub() {
        int num = Random.Range(0, 2);
        if (num > 0) {
            MultiplicationII_AddAndSub_1();
        } else {
            MultiplicationII_AddAndSub_2();
        }
    }
	/// <summary>
	/// 两位数乘两位数计算
	/// </summary>
	private void MultiplicationII_AddAndSub_1() {
        add.MultiplicationAndAddTwo();
        startQues = add.multiplicationA + "×" + add.multiplicationB + "+" + add.multiplicationC + "=";
        startData = add.multiplicationA * add.multiplicationB + add.multiplicationC;

    }
	/// <summary>
	/// 两位数乘两位数计算
	/// </summary>
	private void MultiplicationII_AddAndSub_2() {
        add.MultiplicationAndSubTwo();
        // Same ordering rule as MultiplicationAddAndSub_2, applied to the two-digit numbers.
        if (add.multiplicationC >= add.multiplicationB * add.multiplicationA) {
            startQues = add.multiplicationC + "-" + add.multiplicationA + "×" + add.multiplicationB + "=";
            startData = add.multiplicationC - add.multiplicationA * add.multiplicationB;
        }else {
            startQues = add.multiplicationA + "×" + add.multiplicationB + "-" + add.multiplicationC + "=";
            startData = add.multiplicationA * add.multiplicationB - add.multiplicationC;
        }
    }
	/// <summary>
	/// 两位数乘两位数组成的单元练习册(将单元中的题组合进行随机出题)
	/// </summary>
	private void ChengFaDanYuanLianXi_2() {
        switch (Random.Range(1, 4)) {
            case 1:
                Multiplication_II();
                break;
            case 2:
                MultiplicationII_AddAndSub_1();
                break;
            case 3:
                MultiplicationII_AddAndSub_2();
                break;
        }
    }
	/// <summary>
	/// 乘除法总复习练习册
	/// </summary>
	private void FinalExamOne() {
        // Yields 1 to 17, covering every addition, subtraction and multiplication form above with
        // equal odds.
        switch (Random.Range(1, 18)) {
            case 1:
                DontCarryAdd();
                break;
            case 2:
                CarryAdd();
                break;
            case 3:
                DontBorrowSub();
                break;
            case 4:
                BorrowSub();
                break;
            case 5:
                ContinuousAdd();
                break;
            case 6:
                ContinuousSub();
                break;
            case 7:
                Introduce_1();
                break;
            case 8:
                Introduce_2();
                break;
            case 9:
                Parenthesis_1();
                break;
            case 10:
                Parenthesis_2();
                break;
            case 11:
                Parenthesis_3();
                break;
            case 12:
                Multiplication_I();
                break;
            case 13:
                MultiplicationAddAndSub_1();
                break;
            case 14:
                MultiplicationAddAndSub_2();
                break;
            case 15:
                Multiplication_II();
                break;
            case 16:
                MultiplicationII_AddAndSub_1();
                break;
            case 17:
                MultiplicationII_AddAndSub_2();
                break;
        }
    }


	/// <summary>
	/// 两位数除以一位数
	/// </summary>
	private void Division_I() {
        // Yields 1 to 3, so one time in three a multiplication question is asked instead of a
        // division.
        int num = Random.Range(1, 4);
        if (num == 1) {
            Multiplication_I();
        } else {
            add.UseMultiplicationGetValueOne();
            startQues = add.divisionA + "÷" + add.divisionB + "=";
            // Integer division: the answer equals the exact quotient only when divisionA is a
            // multiple of divisionB, e.g. 84÷4 gives 21.
            startData = add.divisionA / add.divisionB;
        }
    }
	/// <summary>
	/// 两位数除以两位数
	/// </summary>
	private void Division_II() {
        int num = Random.Range(1, 4);
        if (num == 1) {
            Multiplication_II();
        } else {
            add.UseMultiplicationGetValueTwo();
            startQues = add.divisionA + "÷" + add.divisionB + "=";
            startData = add.divisionA / add.divisionB;
        }
    }


	/// <summary>
	/// 加减混合随机选择一个计算
	/// </summary>
	private void JiaJianHunHe() {
        // Each group has a one-third chance and then picks its own form, so each two-form group
        // gives its forms 1/6 each and the bracket forms get 1/9 each.
        switch (Random.Range(1, 4)) {
            case 1:
                ContinuousAddAndSub();
                break;
            case 2:
                IntroduceAHybrid();
                break;
            case 3:
                MyAddAndSubParenthesis();
                break;
        }
    }
	/// <summary>
	/// 乘除混合随机选择一个计算
	/// </summary>
	private void ChengChuHunHe() {
        // C# evaluates * and / left to right, as printed, with integer division: 6×4÷8 gives 24/8
        // = 3, and 8÷2×3 gives 4*3 = 12.
        switch (Random.Range(1, 5)) {
            case 1:
                add.MulAndDiv_1();
                startQues = add.divisionA + "×" + add.divisionB + "×" + add.divisionC + "=";
                startData = add.divisionA * add.divisionB * add.divisionC;
                break;
            case 2:
                add.MulAndDiv_2();
                startQues = add.divisionA + "÷" + add.divisionB + "÷" + add.divisionC + "=";
                startData = add.divisionA / add.divisionB / add.divisionC;
                break;
            case 3:
                add.MulAndDiv_3();
                startQues = add.divisionA + "×" + add.divisionB + "÷" + add.divisionC + "=";
                startData = add.divisionA * add.divisionB / add.divisionC;
                break;
            case 4:
                add.MulAndDiv_4();
                startQues = add.divisionA + "÷" + add.divisionB + "×" + add.divisionC + "=";
                startData = add.divisionA / add.divisionB * add.divisionC;
                break;
        }
    }
	/// <summary>
	/// 乘除和加减混合运算
	/// </summary>
	private void ChengChuJiaJian() {
        // C# precedence matches the printed order: 20-3×4 computes 20-(3*4) = 8. The ÷ forms
        // truncate as in Division_I.
        switch (Random.Range(1, 7)) {
            case 1:
                add.MulAndAdd();
                startQues = add.divisionA + "×" + add.divisionB + "+" + add.divisionC + "=";
                startData = add.divisionA * add.divisionB + add.divisionC;
                break;
            case 2:
                add.MulAndSub_1();
                startQues = add.divisionA + "×" + add.divisionB + "-" + add.divisionC + "=";
                startData = add.divisionA * add.divisionB - add.divisionC;
                break;
            case 3:
                add.MulAndSub_2();
                startQues = add.divisionA + "-" + add.divisionB + "×" + add.divisionC + "=";
                startData = add.divisionA - add.divisionB * add.divisionC;
                break;
            case 4:
                add.DivAndAdd();
                startQues = add.divisionA + "÷" + add.divisionB + "+" + add.divisionC + "=";
                startData = add.divisionA / add.divisionB + add.divisionC;
                break;
            case 5:
                add.DivAndSub_1();
                startQues = add.divisionA + "÷" + add.divisionB + "-" + add.divisionC + "=";
                startData = add.divisionA / add.divisionB - add.divisionC;
                break;
            case 6:
                add.DivAndSub_2();
                startQues = add.divisionA + "-" + add.divisionB + "÷" + add.divisionC + "=";
                startData = add.divisionA - add.divisionB / add.divisionC;
                break;
        }
    }
	/// <summary>
	/// 带括号的四则运算混合运算
	/// </summary>
	private void KuoHaoHunHe() {
        // The brackets in each answer match the printed ones, e.g. 36÷(7-3) gives 9.
        switch (Random.Range(1, 5)) {
            case 1:
                add.MulAndParentheses_1();
                startQues = add.divisionA + "×(" + add.divisionB + "-" + add.divisionC + ")=";
                startData = add.divisionA * (add.divisionB - add.divisionC);
                break;
            case 2:
                add.DivAndParentheses_2();
                startQues = "(" + add.divisionA + "-" + add.divisionB + ")÷" + add.divisionC + "=";
                startData = (add.divisionA - add.divisionB) / add.divisionC;
                break;
            case 3:
                add.DivMulAndParentheses_3();
                startQues = add.divisionA + "÷(" + add.divisionB + "-" + add.divisionC + ")=";
                startData = add.divisionA / (add.divisionB - add.divisionC);
                break;
            case 4:
                add.DivMulAndParentheses_4();
                startQues = add.divisionA + "÷(" + add.divisionB + "+" + add.divisionC + ")=";
                startData = add.divisionA / (add.divisionB + add.divisionC);
                break;
        }

    }
	/// <summary>
	/// 加减乘除四则运算混合
	/// </summary>
	private void HunHeYunSuan() {
        // Picks one of the four mixed groups with even odds, and that group then picks its own
        // form.
        switch (Random.Range(1, 5)) {
            case 1:
                JiaJianHunHe();
                break;
            case 2:
                ChengChuHunHe();
                break;
            case 3:
                ChengChuJiaJian();
                break;
            case 4:
                KuoHaoHunHe();
                break;
        }
    }
	/// <summary>
	/// 带余除法
	/// </summary>
	private void Remainder() {
        add.DivAddRemainder();
        // The question ends with divisionC and dots, and the expected answer is only the
        // remainder: 17 and 5 give 17 % 5 = 2.
        startQues = add.divisionA + "÷" + add.divisionB + "=" + add.divisionC + "......";
        startData = add.divisionA % add.divisionB;
    }

	/// <summary>
	/// 计算万以内加减法
	/// </summary>
	private void TenThousand() {
        // Yields 1 or 2, so addition and subtraction are equally likely.
        int num = Random.Range(1, 3);
        if (num == 1) {
            add.TenThousandAdd();
            startQues = add.divisionA + "+" + add.divisionB + "=";
            startData = add.divisionA + add.divisionB;
        } else {
            add.TenThousandSub();
            startQues = add.divisionA + "-" + add.divisionB + "=";
            startData = add.divisionA - add.divisionB;
            Debug.Log("add.divisionB =" + add.divisionB);
        }
    }
	/// <summary>
	/// 乘除法总结练习册
	/// </summary>
	private void FinalExamTwo() {
        // Yields 1 to 8, giving each of the eight groups equal odds.
        switch (Random.Range(1, 9)) {
            case 1:
                Division_I();
                break;
            case 2:
                Division_II();
                break;
            case 3:
                JiaJianHunHe();
                break;
            case 4:
                ChengChuHunHe();
                break;
            case 5:
                ChengChuJiaJian();
                break;
            case 6:
                KuoHaoHunHe();
                break;
            case 7:
                Remainder();
                break;
            case 8:
                TenThousand();
                break;
        }
    }
	#endregion
}
