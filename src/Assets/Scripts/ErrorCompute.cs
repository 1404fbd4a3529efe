/*
 * Runs a timed practice round over previously recorded wrong answers. Each record is shown without
 * its answer, and its expected integer result is computed by evaluating the written expression;
 * the player then types digits and confirms. A listIndex/textIndex cursor walks
 * Utils.SelectedDataList, removing a record when it is answered correctly and stepping past it
 * when it is wrong or skipped. After topicNum questions, entries left with no records are dropped
 * from Utils.errorDataList, the results are copied into Utils, the list is written to Error.json
 * and an overview panel replaces this one.
 */
using GameDevWare.Dynamic.Expressions.CSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ErrorCompute : MonoBehaviour {

    private Text remain;
    /// <summary>
    /// 1-based number of the question on screen; the round ends once it passes topicNum.
    /// </summary>
    private int remainNum = 1;
    public GameObject rightOrWrongImage;
    public GameObject exitPanel;

    private bool isStartCompute;
    /// <summary>
    /// Desktop save target, used when Utils.isApp is false; otherwise Start sets appErrorPath under
    /// persistentDataPath and that is written instead.
    /// </summary>
    private string windowErrorPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "/Error.json";
    public Text[] btnArray;
    private int topicNum;
    /// <summary>
    /// Set between a confirmed answer and NextWrongQuestion, so extra confirms or skips during the
    /// 0.5 s feedback are ignored.
    /// </summary>
    private bool isNextQuestion;
    /// <summary>
    /// Cursor into Utils.SelectedDataList (listIndex) and into that entry's errorRecordList
    /// (textIndex).
    /// </summary>
    private int listIndex;
    private int textIndex;
    /// <summary>
    /// Expected answer for the record on screen, set by ErrorUnitCompute and compared in
    /// ConfirmBtn.
    /// </summary>
    private int resultData;
    private Text leftNum;
    private Text resultNum;
    private Text inputNum;
    private Text time;
    private List<string> topicList = new List<string>();
    /// <summary>
    /// One entry per confirmed answer, 1 for right and 0 for wrong, in the same order as topicList;
    /// skipped questions add nothing to either list.
    /// </summary>
    private List<int> boolList = new List<int>();
    private string topicName = string.Empty;
    private string appPath;
    private string appErrorPath;
    private float spendTime;
    private float totalTime;
    private int minute;
    private int second;
    private int numIndex;
    private Sprite rightImage;
    private Sprite wrongImage;
    private AudioSource audioSource;
    private AudioClip audioRight;
    private AudioClip audioWrong;
    private int correctNum;
    private int wrongNum;

    void Start() {
        remain = GameObject.Find("remainNum").GetComponent<Text>();
        leftNum = GameObject.Find("num_1").GetComponent<Text>();
        resultNum = GameObject.Find("num_3").GetComponent<Text>();
        inputNum = GameObject.Find("inputNum").GetComponent<Text>();
        time = GameObject.Find("time").GetComponent<Text>();
        rightImage = Resources.Load<Sprite>("Textures/right");
        wrongImage = Resources.Load<Sprite>("Textures/wrong");
        audioSource = gameObject.GetComponent<AudioSource>();
        audioRight = Resources.Load<AudioClip>("Aduio/select");
        audioWrong = Resources.Load<AudioClip>("Aduio/beep");

        topicNum = Utils.topicNum;
        remain.text = remainNum + "/" + topicNum;
        inputNum.text = string.Empty;
        isNextQuestion = false;

        if (Utils.isApp) {
            appErrorPath = Application.persistentDataPath + "/Error.json";
        }
        
        isStartCompute = true;
        ErrorComing();
    }

    void Update() {
        if (isStartCompute) {
            //计时
            spendTime += Time.deltaTime;
            minute = (int)(spendTime / 60);
            second = (int)(spendTime % 60);
            // Pads seconds under 10, so 65.3 s shows as 1:05 rather than 1:5.
            if (second > 9) {
                time.text = minute + ":" + second;
            }
            else {
                time.text = minute + ":0" + second;
            }
        }
    }

    private void ErrorComing() {
        ErrorUnitCompute();
    }

    /// <summary>
    /// 错题进一位二位乘除法
    /// </summary>
    private void ErrorUnitCompute() {
        // With an empty record list nothing changes, so the previous question text and resultData
        // stay in place.
        if (Utils.SelectedDataList[listIndex].errorRecordList.Count > 0) {
            string str = Utils.SelectedDataList[listIndex].errorRecordList[textIndex];
            string[] ss;
            // Topic 102 asks for a remainder. The record is shown up to its first '.', and the
            // part before '=' is evaluated with ÷ as %, so a record like 17÷5=3......2 shows
            // 17÷5=3...... and expects 2.
            if (Utils.SelectedDataList[listIndex].errorTopicIndex == 102) {
                ss = str.Split('.');
                leftNum.text = ss[0] + "......";
                topicName = ss[0] + "......";
                ss = str.Split('=');
                str = ss[0].Replace("÷", "%");
            }
            else {
                // Other topics show the expression up to '=' and evaluate it with × and ÷ mapped
                // to * and /, so 12×3= expects 36.
                ss = str.Split('=');
                leftNum.text = ss[0] + "=";
                topicName = ss[0] + "=";
                str = ss[0].Replace("×", "*");
                str = str.Replace("÷", "/");
            }

            resultData = CSharpExpression.Evaluate<int>(str, null);
            Debug.Log("resultData:" + resultData);
        }
    }

    public void ConfirmBtn() {
        string answerText = inputNum.text;//输入的值
        resultNum.text = answerText;

        // Empty input is ignored, and TheDataProcessing caps input at four characters, which keeps
        // int.Parse within int range for digit input.
        if (answerText != string.Empty && !isNextQuestion) {
            isNextQuestion = true;
            int inputData = int.Parse(answerText);
            rightOrWrongImage.SetActive(true);
            topicList.Add(topicName + answerText);
            if (resultData == inputData) {
                correctNum += 1;
                boolList.Add(1);
                if (Utils.isMusic) {
                    audioSource.clip = audioRight;
                    audioSource.Play();
                }
                rightOrWrongImage.GetComponent<Image>().sprite = rightImage;
                // Removing the record shifts the next one into textIndex, so the index is not
                // advanced here; List.Remove drops the first equal string.
                Utils.SelectedDataList[listIndex].errorRecordList.Remove(Utils.SelectedDataList[listIndex].errorRecordList[textIndex]);
            }
            else {
                wrongNum += 1;
                boolList.Add(0);
                if (Utils.isMusic) {
                    audioSource.clip = audioWrong;
                    audioSource.Play();
                }
                rightOrWrongImage.GetComponent<Image>().sprite = wrongImage;
                // A wrong answer keeps the record and moves the cursor past it.
                textIndex += 1;
            }

            // Past the end of an entry's records the cursor moves to the next entry, wrapping to
            // the first after the last, so records can come up again when topicNum exceeds those
            // left.
            if (textIndex >= Utils.SelectedDataList[listIndex].errorRecordList.Count) {
                listIndex += 1;
                textIndex = 0;
            }

            if (listIndex >= Utils.SelectedDataList.Count) {
                listIndex = 0;
            }

            // The 0.5 s delay keeps the right/wrong image visible before the next question loads.
            Invoke("NextWrongQuestion", 0.5f);
        }
    }

    public void NextWrongQuestion() {
        isNextQuestion = false;
        rightOrWrongImage.SetActive(false);
        DeleteTextBtn();
        resultNum.text = string.Empty;
        remainNum++;
        remain.text = remainNum + "/" + topicNum;

        if (remainNum > topicNum) {
            // Stepping j back after a removal re-checks the element that slid into slot j.
            for (int j = 0; j < Utils.errorDataList.Count; j++) {
                if (Utils.errorDataList[j].errorRecordList.Count == 0) {
                    Utils.errorDataList.Remove(Utils.errorDataList[j]);
                    j = j - 1;
                }
            }
            isStartCompute = false;
            Utils.answerTimeText = minute + ":" + second;
            // Results are stored in Utils and saved before the overview panel is created and this
            // panel destroyed.
            MemoryWrongInterface();
            GoToOverView();
            CloseAndDestory();
        } else {
            ErrorUnitCompute();
        }
    }

    #region  数果输入按钮
    public void InputText() {
        string str = btnArray[0].text;
        TheDataProcessing(str);
    }

    public void InputText_1() {
        string str = btnArray[1].text;
        TheDataProcessing(str);
    }

    public void InputText_2() {
        string str = btnArray[2].text;
        TheDataProcessing(str);
    }

    public void InputText_3() {
        string str = btnArray[3].text;
        TheDataProcessing(str);
    }

    public void InputText_4() {
        string str = btnArray[4].text;
        TheDataProcessing(str);
    }

    public void InputText_5() {
        string str = btnArray[5].text;
        TheDataProcessing(str);
    }

    public void InputText_6() {
        string str = btnArray[6].text;
        TheDataProcessing(str);
    }

    public void InputText_7() {
        string str = btnArray[7].text;
        TheDataProcessing(str);
    }

    public void InputText_8() {
        string str = btnArray[8].text;
        TheDataProcessing(str);
    }

    public void InputText_9() {
        string str = btnArray[9].text;
        TheDataProcessing(str);
    }
    #endregion

    /// <summary>
    /// Appends a pressed button's label only while the result stays under five characters, so after
    /// 1234 a fifth digit is refused.
    /// </summary>
    private void TheDataProcessing(string s) {
        String tenValue = inputNum.text + s;
        if (tenValue.Length < 5) {
            inputNum.text = tenValue;
        }
    }

    //跳过此题
    public void SkipQuestion() {
        if (isNextQuestion) {
            return;
        }
        isNextQuestion = true;
        // Skipping leaves the record in place and counts toward topicNum, but records nothing in
        // topicList, boolList or the tallies; NextWrongQuestion clears isNextQuestion again.
        textIndex += 1;
        if (textIndex >= Utils.SelectedDataList[listIndex].errorRecordList.Count) {
            listIndex += 1;
            textIndex = 0;
        }
        if (listIndex >= Utils.SelectedDataList.Count) {
            listIndex = 0;
        }
        NextWrongQuestion();
    }

    //清空输入
    public void DeleteTextBtn() {
        inputNum.text = string.Empty;
    }

    //打开结果总览面板
    public void GoToOverView() {
        GameObject obj = Instantiate(Resources.Load<GameObject>("Prefabs/overPanel"));
        obj.transform.SetParent(GameObject.Find("Canvas").transform, false);
        obj.transform.localPosition = new Vector3(0, 0, 0);
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    //关闭界面
    public void CloseAndDestory() {
        Utils.isError = false;
        Destroy(GameObject.Find("computePanel"));
    }

    //打开退出提示面板
    public void OpenTipsPanel() {
        exitPanel.SetActive(true);
        // Pauses the timer while the exit prompt is open; CloseTipsPanel resumes it.
        isStartCompute = false;
    }

    //关闭退出面板
    public void CloseTipsPanel() {
        exitPanel.SetActive(false);
        isStartCompute = true;
    }

    //退出不修改错题
    public void ExitErrorPanel() {
        // Leaves without writing Error.json, though records already removed by correct answers
        // stay removed from Utils.SelectedDataList.
        exitPanel.SetActive(false);
        isStartCompute = true;
        CloseAndDestory();
    }

    //保存错题界面
    private void MemoryWrongInterface() {
        Utils.rightNum = correctNum;
        Utils.wrongNum = wrongNum;
        Utils.topicList = topicList;
        Utils.topicTitle = "错题集修正";
        Utils.topicNum = topicNum;
        Utils.boolList = boolList;
        Utils.answerTimeText = minute + ":" + second;

        if (Utils.isApp) {
            MemoryWrongInterfaceForApp(appErrorPath);
        }
        else {
            MemoryWrongInterfaceForApp(windowErrorPath);
        }
    }

    //保存错题界面内容
    private void MemoryWrongInterfaceForApp(string path) {
        // Serializes the whole Utils.errorDataList wrapped in ErrorDataList and overwrites any
        // file at path.
        string dataAsJson = JsonUtility.ToJson(new ErrorDataList { ErrorJson = Utils.errorDataList });
        File.WriteAllText(path, dataAsJson, Encoding.UTF8);
    }
}
