/*
 * Declares the serializable shapes of practice records and wrong-answer records, and loads both
 * lists from JSON files into Utils when the scene starts. Awake picks paths under
 * persistentDataPath when Utils.isApp is set and restores the mute flag from PlayerPrefs. Start
 * then reads Practice.json and Error.json, either from those paths or from the desktop. Awake runs
 * before Start, so the app paths are already set when they are read.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.IO;//读写文件

/// <summary>
/// JsonUtility maps public fields to JSON keys by name, so renaming a field stops existing files
/// from filling it.
/// </summary>
[Serializable]
public class PracticeRecordData
{
    public int practiceTitleIndex;
    public string practiceTitleName;
    public string practiceTitleEX;
    /// <summary>
    /// Stored as minutes and seconds separated by a colon, for example "3:25". PracticePrefabs
    /// splits it on ':' and needs both parts.
    /// </summary>
    public string practiceUseTime;
    public int rightNum;
    public int errorNum;
    public List<string> practiceRecordList;
    public List<int> practiceBoolList;
    /// <summary>
    /// PracticeRecords compares this string exactly, to decide where a new date header starts in
    /// the history list.
    /// </summary>
    public string practiceTime;

}
[Serializable]
public class PracticeRecordList
{
    /// <summary>
    /// JsonUtility cannot read or write a bare top-level list, so the list is wrapped in an object
    /// under the key PracticeRecordJson.
    /// </summary>
    public List<PracticeRecordData> PracticeRecordJson;
}

[Serializable]
public class ErrorData
{
    public string errorTitleName;
    public int errorTitleIndex;
    public string errorTopicName;
    public int errorTopicIndex;
    public List<string> errorRecordList;
}
[Serializable]
public class ErrorDataList
{
    /// <summary>
    /// Same wrapper pattern: the saved file is an object whose ErrorJson key holds the array.
    /// </summary>
    public List<ErrorData> ErrorJson;
}


public class InitAllData : MonoBehaviour
{
    private string appPath;
    private string appErrorPath;
    /// <summary>
    /// Used when Utils.isApp is false. PracticeRecords writes its changes back to this same desktop
    /// path.
    /// </summary>
    private string windowPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "/Practice.json";
    private string windowErrorPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "/Error.json";
    void Awake()
    {
        if (Utils.isApp)//使用手机app
        {
            appPath = Application.persistentDataPath + "/Practice.json";
            appErrorPath = Application.persistentDataPath + "/Error.json";
        }
        //是否静音
        if (PlayerPrefs.GetInt("music") == 1)
        {
            // GetInt returns 0 for a missing key, so before any choice is saved the flag starts
            // false.
            Utils.isMusic = true;
        }
        else
        {
            Utils.isMusic = false;
        }
    }
    // Use this for initialization
    void Start()
    {
        //初始化数据
        if (Utils.isApp)//使用手机app
        {
            ReadPracticeTopicForApp(appPath);
            ReadErrorDataForApp(appErrorPath);
        }
        else //使用的windows
        {
            ReadPracticeTopicForApp(windowPath);
            ReadErrorDataForApp(windowErrorPath);
        }
    }
    /// <summary>
    /// 读取练习列表的数据
    /// </summary>
    /// <param name="path">Path.</param>
    private void ReadPracticeTopicForApp(string path)
    {
        // When the file does not exist, Utils keeps the list it started with.
        if (File.Exists(path) == true)
        {
            using StreamReader streamReader = new StreamReader(path);
            if (streamReader == null)
            {
                Utils.practiceDataList = null;
            }
            else
            {
                string str = streamReader.ReadToEnd();
                // An empty file leaves the current Utils list unchanged.
                if (str.Length > 0)
                {
                    //解析json数据
                    PracticeRecordList prdList = JsonUtility.FromJson<PracticeRecordList>(str);
                    // Replaces the whole list reference, so earlier references to the old list no
                    // longer see updates.
                    Utils.practiceDataList = prdList.PracticeRecordJson;
                }
            }

            streamReader.Close();

        }
    }
    private void ReadErrorDataForApp(string path)
    {
        if (File.Exists(path) == true)
        {
            using StreamReader streamReader = new StreamReader(path);
            if (streamReader == null)
            {
                Utils.errorDataList = null;
            }
            else
            {
                string str = streamReader.ReadToEnd();
                if (str.Length > 0)
                {
                    //解析json数据
                    ErrorDataList errorList = JsonUtility.FromJson<ErrorDataList>(str);
                    Utils.errorDataList = errorList.ErrorJson;
                }
            }

            streamReader.Close();
        }
    }

    public void GetAppWay(string way)
    {
    }

}
