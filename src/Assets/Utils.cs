using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Static values shared across scenes: fixed unit and topic label tables, plus the values screens
/// hand to each other. Each Text array pairs by position with its Ex array. volumeText is indexed
/// by the unit number found in entry names. Nothing is saved from here directly; InitAllData and
/// PracticeRecords move the lists to and from JSON files.
/// </summary>
public class Utils
{
    /// <summary>
    /// Twelve entries. VolumeOne shows indexes 0–4 and VolumeTwo shows 5 to the end, and
    /// TitleContorl and chooseWhichOneClick read headings by the same index.
    /// </summary>
    public static string[] volumeText = { "100以内的加法和减法（二）", "表内乘法（一）", "表内乘法（二）", "期末综合练习", "单位换算",
        "表内除法（一）", "表内除法（二）", "混合运算", "有余数的除法", "万以内数的认识", "期末综合练习", "单位换算" };
    public static string[] addAndSubtractText = { "不进位加", "进位加", "不退位减", "退位减",
        "连加、连减", "加减混合", "加减混合（带括号）", "单元练习" };
    /// <summary>
    /// Matches addAndSubtractText entry for entry (8 each). ChooseKnowledgeMenu uses the text
    /// array's length as its count, so this array must be at least as long. The empty last entry is
    /// the unit practice row.
    /// </summary>
    public static string[] addAndSubtractEx = { "例如：23+15=", "例如：27+35=", "例如：79-15=", "例如：63-17=",
        "例如：22+23+15=;88-14-23=", "例如：83-14+23=", "例如：98-(23+15)=", string.Empty };
    //==以下为2~6的乘法口诀====
    public static string[] multiplicationOneText = { "2~6的乘法口诀", "2~6的乘加、乘减", "单元练习" };
    public static string[] multiplicationOneEx = { "例如：2X5=", "例如：3X4+14=;5X6-22=", string.Empty };
    //====以下为7~9的乘法口诀
    public static string[] multiplicationTwoText = { "7~9的乘法口诀", "7~9的乘加、乘减", "单元练习" };
    public static string[] multiplicationTwoEx = { "例如：7X7=", "例如：8X7+11=;8X9-28=", string.Empty };
    //=以下为单位换算=
    public static string[] unitConversionText = { "米和厘米比较大小", "时分比较大小" };
    public static string[] unitConversionEx = { "例如：2米 >80厘米", "例如：1时<70分 " };
    //===以下为表内除法( 一 )== 
    public static string divisionOneText = "用2~6的乘法口诀求商";
    //===以下为表内除法（二）===
    public static string[] divisionTwoText = { "用7~9的乘法口诀求商", "单元练习" };
    public static string[] divisionTwoEx = { "例题：12 ÷ 3 =  ；3 × 4 =", string.Empty };
    //===以下为混合运算===
    public static string[] mixedOperationText = { "加减混合运算", "乘除混合运算", "乘加乘减、除加除减",
        "带括号的混合运算", "单元练习" };
    public static string[] mixedOperationEx = { "例题：12 + 3 - 4 =  ", "例题：3 × 4 ÷ 2 =", "例题：3 × 4 + 2 = ; 32 ÷ 4 + 2 = ;",
        "例题：3 × (4 + 2) = ; 32 ÷ (4 + 2 )= ", string.Empty };
    //===以下为余数的除法==
    public static string remainderText = "有余数的除法";
    //===以下万以内的数的认识
    public static string knowNumberText = "整百整千数加减法";
    //===千克与克大小比较====
    public static string unitConversionTwoText = "千克与克大小比较";
    //========文字消息传递========
    public static int titleIndex = 0;//哪一个单元
    //========参考数据========
    public static string topicTitle = string.Empty;//题目标题名字 事件传递
    public static string topicTitleEx = string.Empty;//每道题的提示语句
    /// <summary>
    /// Set either from a panel name, menuIndex*10+i, or from a saved record's practiceTitleIndex.
    /// </summary>
    public static int topicTitleIndex;//题目类型编号
    public static int topicNum = 0;//题目数量
    public static int rightNum = 0;//对题数量
    public static int wrongNum = 0;//每次类型的错题

    public static string answerTimeText = string.Empty;//做题所需要的时间
    public static List<string> topicList = new List<string>();//题目列表

    public static List<int> boolList = new List<int>();//试题是否正确



    /// <summary>
    /// PracticeRecords names each row after its index in this list, so it must be in the same order
    /// the rows were built from.
    /// </summary>
    public static List<PracticeRecordData> practiceDataList = new List<PracticeRecordData>();//总体练习的数据
    public static List<string> errorList = new List<string>();
    public static List<ErrorData> errorDataList = new List<ErrorData>();
    public static bool isError = false;//判断是否为错题
    public static List<ErrorData> errorTitleDataList = new List<ErrorData>();//错题中单元的列表
    public static List<ErrorData> SelectedDataList = new List<ErrorData>();//错题中选择传给后面的列表        
    /// <summary>
    /// Mirrors PlayerPrefs "music": 1 means true and 0 means false.
    /// </summary>
    public static bool isMusic = true;//是否静音

    /// <summary>
    /// True reads and writes under Application.persistentDataPath; false uses the desktop files.
    /// </summary>
    public static bool isApp = true;
}
