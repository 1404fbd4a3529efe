using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// shared/jobs.md 的每个功能一个测试，经由 Player 的命令，和用户走同一条路
/// </summary>
public class JobTests
{
    private static int Count(string text, string pattern)
    {
        return Regex.Matches(text, pattern).Count;
    }

    [Fact]
    public void StartReadsRecordsErrorsAndMusic()
    {
        using PlayerSession player = new PlayerSession(folder =>
        {
            File.WriteAllText(Path.Combine(folder, "Practice.json"), "{\"PracticeRecordJson\":[{\"practiceTitleIndex\":0,\"practiceTitleName\":\"不进位加\","
                + "\"practiceTitleEX\":\"\",\"practiceUseTime\":\"1:5\",\"rightNum\":7,\"errorNum\":3,\"practiceRecordList\":[\"1+1=2\"],"
                + "\"practiceBoolList\":[1],\"practiceTime\":\"3月1日\"}]}");
            File.WriteAllText(Path.Combine(folder, "Error.json"), "{\"ErrorJson\":[{\"errorTitleName\":\"表内乘法（一）\",\"errorTitleIndex\":1,"
                + "\"errorTopicName\":\"2~6的乘法口诀\",\"errorTopicIndex\":10,\"errorRecordList\":[\"2×3=5\",\"4×5=\"]}]}");
            // These are set before the session's first start, so startup reads the files and the
            // music setting from here.
            Application.SetPersistentDataPath(folder);
            PlayerPrefs.SetInt("music", 1);
        });
        player.Run("show PracticeRecordsPanel");
        // The record has 7 right and 3 wrong, which gives 10 practised with 7 right.
        Assert.Equal("我的练习（已练10题，其中7题答对）", player.Text("myPracticeText"));
        Assert.Contains("_num \"2道错题\"", player.Run("hide PracticeRecordsPanel", "tap mainPanel ShowWrongInterface", "look Content_Wrong"));
        Assert.Contains("musicOn [on]", player.Run("show SetPanel", "tap SetPanel SetApp", "look setPanel"));
    }

    [Fact]
    public void BothVolumesListTheirUnitsAndOneTitleOpensAtATime()
    {
        using PlayerSession player = new PlayerSession();
        string volumeOne = player.Run("look Content");
        // Volume one lists 5 units and volume two lists 7.
        Assert.Equal(5, Count(volumeOne, "titlePrefabs_"));
        Assert.Contains("logo <logo_4>\n    knowledgeText \"单位换算\"", volumeOne);
        string volumeTwo = player.Run("hide Volume", "show Volume2", "look Content_2");
        Assert.Equal(7, Count(volumeTwo, "titlePrefabs_"));
        Assert.Contains("logo <logo_5>\n    knowledgeText \"期末综合练习\"", volumeTwo);
        // Opening a second title closes the first, so only titlePrefabs_6 keeps its BGImage.
        player.Run("toggle titlePrefabs_5/open on", "toggle titlePrefabs_6/open on");
        Assert.DoesNotContain("BGImage", player.Run("look titlePrefabs_5"));
        Assert.Contains("open [off]", player.Run("look titlePrefabs_5"));
        Assert.Contains("BGImage", player.Run("look titlePrefabs_6"));
    }

    [Fact]
    public void OpeningAUnitShowsItsDefaultTopicAndCount()
    {
        using PlayerSession player = new PlayerSession();
        player.Run("toggle titlePrefabs_0/open on");
        Assert.Equal("不进位加", player.Text("titlePrefabs_0/BGImage/chooseText"));
        Assert.Equal("10", player.Text("titlePrefabs_0/BGImage/topicNumText"));
        Assert.Equal(0, Utils.topicTitleIndex);
        Assert.Contains("chooseBtn", player.Run("look titlePrefabs_0/BGImage"));

        player.Run("hide Volume", "show Volume2", "toggle titlePrefabs_10/open on");
        Assert.Equal("期末综合练习", player.Text("titlePrefabs_10/BGImage/chooseText"));
        Assert.Equal("40", player.Text("titlePrefabs_10/BGImage/topicNumText"));
        // The final review unit sets its own topic index and has no knowledge point menu.
        Assert.Equal(105, Utils.topicTitleIndex);
        Assert.Equal("期末综合练习", Utils.topicTitle);
        Assert.DoesNotContain("chooseBtn", player.Run("look titlePrefabs_10/BGImage"));
    }

    [Fact]
    public void ChoosingAKnowledgePointSetsTopicAndCount()
    {
        using PlayerSession player = new PlayerSession();
        player.Run("toggle titlePrefabs_0/open on", "click titlePrefabs_0/BGImage/chooseTexture/chooseBtn");
        string menu = player.Run("look chooseBG");
        // The first unit's menu has 8 knowledge points, and index 7 is the unit practice.
        Assert.Equal(8, Count(menu, "title_1"));
        Assert.Contains("title_1 \"退位减\"", menu);
        player.Run("toggle aContent_0/3/chooseBtn on");
        Assert.Equal("退位减", player.Text("titlePrefabs_0/BGImage/chooseText"));
        Assert.Equal("10", player.Text("titlePrefabs_0/BGImage/topicNumText"));
        Assert.Equal(3, Utils.topicTitleIndex);
        Assert.DoesNotContain("chooseBG", player.Run("look mainPanel"));

        player.Run("click titlePrefabs_0/BGImage/chooseTexture/chooseBtn", "toggle aContent_0/7/chooseBtn on");
        // Unit practice defaults to 20 questions, where a single knowledge point defaults to 10.
        Assert.Equal("单元练习", player.Text("titlePrefabs_0/BGImage/chooseText"));
        Assert.Equal("20", player.Text("titlePrefabs_0/BGImage/topicNumText"));
        Assert.Equal(7, Utils.topicTitleIndex);
    }

    [Fact]
    public void ChoosingTheNumberOfQuestionsOffersTheTopicsCounts()
    {
        using PlayerSession player = new PlayerSession();
        player.Run("toggle titlePrefabs_0/open on", "tap titlePrefabs_0/BGImage TopicNumChooseClick");
        Assert.Equal("30", player.Text("titlePrefabs_0/BGImage/topicNum/toggleNum_2/Text"));
        player.Run("toggle titlePrefabs_0/BGImage/topicNum/toggleNum_2 on");
        Assert.Equal("30", player.Text("titlePrefabs_0/BGImage/topicNumText"));
        Assert.Equal(30, Utils.topicNum);
        Assert.DoesNotContain("topicNum\n", player.Run("look titlePrefabs_0/BGImage"));

        player.Run("toggle titlePrefabs_3/open on", "tap titlePrefabs_3/BGImage TopicNumChooseClick");
        Assert.Equal("120", player.Text("titlePrefabs_3/BGImage/topicNum/toggleNum_3/Text"));
        player.Run("toggle titlePrefabs_3/BGImage/topicNum/toggleNum_3 on");
        Assert.Equal(120, Utils.topicNum);
    }

    [Fact]
    public void APracticeRoundMarksAnswersAndSavesRecordAndErrors()
    {
        using PlayerSession player = new PlayerSession();
        player.StartAdditionRound();
        string first = player.Text("num_1");
        string tip = player.Text("tips");
        player.Answer("numCompute", PlayerSession.Solve(first));
        Assert.Equal(tip, player.Text("num_1"));
        Assert.Equal("2/10", player.Text("remainNum"));
        int wrong = PlayerSession.Solve(tip) + 1;
        player.Type("numCompute", wrong);
        // Two confirms and a skip in the same frame move on by only one question: 2/10 becomes
        // 3/10.
        player.TapAtOnce("numCompute", "ConfirmBtn", "ConfirmBtn", "SkipQuestion");
        Assert.Equal("3/10", player.Text("remainNum"));
        // One right, one wrong and 8 skipped make the 10. So 9 errors are saved, and the first is
        // the typed wrong answer.
        player.SkipAll("numCompute", 8);

        Assert.Contains("rightNum \"1\"", player.Run("look overPanel(Clone)"));
        PracticeRecordData record = JsonUtility.FromJson<PracticeRecordList>(player.ReadFile("Practice.json")).PracticeRecordJson.Single();
        Assert.Equal(1, record.rightNum);
        Assert.Equal(9, record.errorNum);
        Assert.Equal(first + PlayerSession.Solve(first), record.practiceRecordList[0]);
        ErrorData errors = JsonUtility.FromJson<ErrorDataList>(player.ReadFile("Error.json")).ErrorJson.Single();
        Assert.Equal(9, errors.errorRecordList.Count);
        Assert.Equal(tip + wrong, errors.errorRecordList[0]);
        Assert.Equal("不进位加", errors.errorTopicName);
    }

    [Fact]
    public void PauseStopsTheTimerAndQuitLeavesWithoutARecord()
    {
        using PlayerSession player = new PlayerSession();
        player.StartAdditionRound();
        player.Run("tap numCompute OpenTipsPanel");
        // While paused the clock does not move. After closing the panel it runs again.
        string paused = player.Text("numCompute/time");
        Assert.Contains("exitPanel", player.Run("wait 3", "look numCompute"));
        Assert.Equal(paused, player.Text("numCompute/time"));
        player.Run("tap numCompute CloseTipsPanel", "wait 2");
        Assert.NotEqual(paused, player.Text("numCompute/time"));
        player.Run("tap numCompute OpenTipsPanel", "tap numCompute ExitErrorPanel");
        Assert.DoesNotContain("computePanel", player.Run("look Canvas"));
        // Quitting mid round leaves the overview unopened and writes no record file.
        Assert.False(File.Exists(Path.Combine(player.folder, "Practice.json")));
    }

    /// <summary>
    /// 米、厘米、时、分、千克、克换成同一单位
    /// </summary>
    private static int Measure(string text)
    {
        // Each amount is turned into grams, centimetres or minutes. For example "2米5厘米" gives 205
        // and "1时20分" gives 80.
        int[] factors = { 1000, 1, 1, 100, 60, 1 };
        // 千克 and 厘米 are listed before 克 and 米, so the longer unit matches first.
        return Regex.Matches(text, "(\\d+)(千克|克|厘米|米|时|分)").Sum(m =>
            int.Parse(m.Groups[1].Value) * factors[new[] { "千克", "克", "厘米", "米", "时", "分" }.ToList().IndexOf(m.Groups[2].Value)]);
    }

    [Fact]
    public void AUnitComparisonRoundChecksTheSymbol()
    {
        using PlayerSession player = new PlayerSession();
        // A fixed seed makes the questions in this round repeat from run to run.
        UnityEngine.Random.InitState(1);
        player.Run("toggle titlePrefabs_4/open on", "tap titlePrefabs_4/BGImage SetComputeViewActive");
        int left = Measure(player.Text("num_left"));
        int right = Measure(player.Text("num_right"));
        player.Run("tap unitConversion " + (left < right ? "InputLess" : left > right ? "InputMore" : "InputEqual"));
        player.TapAtOnce("unitConversion", "ConfirmBtn", "ConfirmBtn", "SkipQuestion");
        // 米的一边并不总是大
        int meterNotLarger = 0;
        // The first question is done, so 9 are left.
        for (int i = 0; i < 9; i++)
        {
            string[] sides = { player.Text("num_left"), player.Text("num_right") };
            // The side with 厘米 is compared against the other side.
            meterNotLarger += Measure(sides.First(side => !side.Contains("厘米"))) <= Measure(sides.First(side => side.Contains("厘米"))) ? 1 : 0;
            player.SkipAll("unitConversion", 1);
        }
        Assert.NotEqual(0, meterNotLarger);
        Assert.Contains("rightNum \"1\"", player.Run("look overPanel(Clone)"));
        PracticeRecordData record = JsonUtility.FromJson<PracticeRecordList>(player.ReadFile("Practice.json")).PracticeRecordJson.Single();
        Assert.Equal("米和厘米比较大小", record.practiceTitleName);
        Assert.Equal(1, record.rightNum);
    }

    [Fact]
    public void TheOverviewShowsTheRoundAndTryAgainStartsOneThatCloses()
    {
        using PlayerSession player = new PlayerSession();
        player.StartAdditionRound();
        string first = player.Text("num_1");
        player.Answer("numCompute", PlayerSession.Solve(first));
        player.SkipAll("numCompute", 9);
        string overview = player.Run("look overPanel(Clone)");
        Assert.Contains("title_1 \"不进位加\"", overview);
        Assert.Contains("totalNumber \"10\"", overview);
        // A round skipped straight through takes under a minute, so the minutes read 0.
        Assert.Matches("timeNum \"0分\\d+秒\"", overview);
        Assert.Contains("\"" + first + PlayerSession.Solve(first) + "\"\n      mark <right>", overview);
        Assert.Equal(9, Count(overview, "mark <wrong>"));
        Assert.Contains("android: ShareApp", player.Run("tap overPanel(Clone) ShareTheApp"));

        player.Run("tap overPanel(Clone) AnswerTheQuestionAgain");
        Assert.Equal("1/10", player.Text("remainNum"));
        // The retry round is 10 questions. Skipping all of them closes the compute panel and opens
        // a new overview.
        player.SkipAll("numCompute", 10);
        string canvas = player.Run("look Canvas");
        Assert.DoesNotContain("computePanel", canvas);
        Assert.Contains("overPanel(Clone)", canvas);
    }

    [Fact]
    public void RecordsAreGroupedByDayOpenAndDelete()
    {
        using PlayerSession player = new PlayerSession();
        player.Run("toggle titlePrefabs_0/open on");
        player.SkippedRound("titlePrefabs_0");
        player.SkippedRound("titlePrefabs_0");
        string records = player.Run("show PracticeRecordsPanel", "look Content_Practice");
        // Two rounds on the same day share one date header and give two entries.
        Assert.Equal(1, Count(records, "timeText\\(Clone\\) \"\\d+月\\d+日\""));
        Assert.Equal(2, Count(records, "PracticePre_"));
        // Two skipped rounds of 10 give 20 practised with none right.
        Assert.Equal("我的练习（已练20题，其中0题答对）", player.Text("myPracticeText"));
        Assert.Contains("totalNumber \"10\"", player.Run("tap PracticePre_1 OnPracticeClick", "look overPanel(Clone)"));

        player.Run("tap overPanel(Clone) CloseAndDestory", "tap PracticeRecordsPanel SetClearPanel", "toggle PracticePre_0/toggle on");
        Assert.Equal("清除记录(1)", player.Text("clearText"));
        player.Run("tap PracticeRecordsPanel DeleteTheToggleChoose");
        Assert.Equal(1, Count(player.Run("look Content_Practice"), "PracticePre_"));
        Assert.Single(JsonUtility.FromJson<PracticeRecordList>(player.ReadFile("Practice.json")).PracticeRecordJson);

        player.Run("tap PracticeRecordsPanel SetDeletePanel", "tap PracticeRecordsPanel ClearAllPracticeRecords");
        Assert.Contains("tipsText", player.Run("look PracticeRecordsPanel"));
        Assert.Empty(JsonUtility.FromJson<PracticeRecordList>(player.ReadFile("Practice.json")).PracticeRecordJson);
    }

    [Fact]
    public void TheErrorBookCountsUnitsTopicsAndChoices()
    {
        using PlayerSession player = new PlayerSession();
        player.Run("toggle titlePrefabs_0/open on");
        player.SkippedRound("titlePrefabs_0");
        player.Run("click titlePrefabs_0/BGImage/chooseTexture/chooseBtn", "toggle aContent_0/1/chooseBtn on");
        player.SkippedRound("titlePrefabs_0");
        string units = player.Run("tap mainPanel ShowWrongInterface", "look Content_Wrong");
        // Both rounds are in the same unit with different topics, so their errors add up to 20
        // under one unit.
        Assert.Contains("_unit \"100以内的加法和减法（二）\"\n    _num \"20道错题\"", units);

        string unit = player.Run("tap unitPrefab(Clone) UnitOnClick", "look unitPanel");
        Assert.Contains("_num \"共20道题\"", unit);
        Assert.Contains("Label \"不进位加\"", unit);
        Assert.Contains("Label \"进位加\"", unit);
        Assert.Equal(20, Count(unit, "formulaUnit"));
        // Choosing one topic selects its 10 questions. Select all then takes all 20.
        player.Run("toggle Content_Unit/#0/_unitToggle on");
        Assert.Equal("全选（已选择10道题）", player.Text("_chooseNum"));
        player.Run("toggle _selectAll on");
        Assert.Equal("全选（已选择20道题）", player.Text("_chooseNum"));
        player.Run("hide wrongInterfacePanel", "tap mainPanel ShowWrongInterface");
        Assert.Equal(150, GameObject.Find("Content_Wrong").GetComponent<RectTransform>().sizeDelta.y);
    }

    [Fact]
    public void RedoingWrongQuestionsRemovesTheRightOnes()
    {
        using PlayerSession player = new PlayerSession();
        player.Run("toggle titlePrefabs_0/open on");
        player.SkippedRound("titlePrefabs_0");
        player.Run("tap mainPanel ShowWrongInterface", "tap unitPrefab(Clone) UnitOnClick", "toggle _selectAll on", "tap unitPanel IntensiveExercises");
        player.Type("errorCompute", PlayerSession.Solve(player.Text("errorCompute/num_1")));
        // The extra confirm and skip in the same frame do not skip a second question, and the
        // counter shows 2/10.
        player.TapAtOnce("errorCompute", "ConfirmBtn", "ConfirmBtn", "SkipQuestion");
        Assert.Equal("2/10", player.Text("errorCompute/remainNum"));
        string kept = player.Text("errorCompute/num_1");
        player.Answer("errorCompute", PlayerSession.Solve(kept) + 1);
        player.SkipAll("errorCompute", 8);
        string overview = player.Run("look overPanel(Clone)");
        Assert.Contains("title_1 \"错题集修正\"", overview);
        Assert.Contains("rightNum \"1\"", overview);

        player.Start();
        // Of 10 errors one was answered right, so 9 remain after a new start.
        Assert.Contains("_num \"9道错题\"", player.Run("tap mainPanel ShowWrongInterface", "look Content_Wrong"));
        Assert.Contains(kept, JsonUtility.FromJson<ErrorDataList>(player.ReadFile("Error.json")).ErrorJson.Single().errorRecordList);
    }

    [Fact]
    public void PrintingHandsTheQuestionsToAndroid()
    {
        using PlayerSession player = new PlayerSession();
        string printed = player.Run("toggle titlePrefabs_0/open on", "tap titlePrefabs_0/BGImage PrintTheMathTitle");
        // Practice questions are printed with spaces, as "a + b =". Error questions are printed
        // without spaces.
        Assert.Matches("android: PrintTheTitle 不进位加/(\\d+ \\+ \\d+ =;){10}\n", printed);
        player.SkippedRound("titlePrefabs_0");
        printed = player.Run("tap mainPanel ShowWrongInterface", "tap unitPrefab(Clone) UnitOnClick", "toggle _selectAll on", "tap unitPanel PrintWrongQuestion");
        Assert.Matches("android: PrintTheTitle 100以内的加法和减法（二）/(\\d+\\+\\d+=;){10}\n", printed);
    }

    [Fact]
    public void SettingsOpenTheirPanelsShareAndExit()
    {
        using PlayerSession player = new PlayerSession();
        player.Run("show SetPanel", "tap SetPanel SetApp", "toggle musicOn on");
        Assert.Contains("musicOn [on]\n  musicOff [off]", player.Run("look setPanel"));
        Assert.Contains("musicOn [off]\n  musicOff [on]", player.Run("toggle musicOff on", "look setPanel"));
        Assert.Contains("versionPanel", player.Run("tap SetPanel VersionApp", "look SetPanel"));
        Assert.Contains("android: ShareApp", player.Run("tap SetPanel ShareApp"));
        // Exiting ends the Player, so the command gives false.
        Assert.False(player.Try("tap SetPanel ExitApp"));
    }

    [Fact]
    public void TheDraftPadDrawsClearsAndCloses()
    {
        using PlayerSession player = new PlayerSession();
        player.StartAdditionRound();
        player.Run("tap computePanel DraftBtn", "draw 10,10 20,20 30,30", "draw 5,5 6,6");
        string drawn = player.Run("look");
        // Each draw command makes one brush with as many points as it was given.
        Assert.Contains("PaintBrush(Clone) (3 points)", drawn);
        Assert.Contains("PaintBrush(Clone) (2 points)", drawn);
        Assert.DoesNotContain("PaintBrush", player.Run("tap draftPanel ClearLine", "look"));
        player.Run("draw 1,1 2,2", "tap draftPanel Close");
        string closed = player.Run("look");
        Assert.DoesNotContain("PaintBrush", closed);
        Assert.DoesNotContain("draftPanel", closed);
    }

    [Fact]
    public void TheReadmeExampleAnswersOneRightAndOneWrong()
    {
        using PlayerSession player = new PlayerSession();
        // Main starts the Player anew, so the session's scene is unloaded first.
        StandIn.UnloadScene();
        Console.SetIn(new StringReader(File.ReadAllText("example.txt")));
        Player.Main(new[] { player.folder, "7" });
        string overview = player.Run("look overPanel(Clone)");
        Assert.Contains("\"47+31=78\"\n      mark <right>", overview);
        Assert.Contains("\"36+2=39\"\n      mark <wrong>", overview);
        // The 8 questions left unanswered show an empty answer after "=".
        Assert.Equal(8, Count(overview, "=\"\n      mark <wrong>"));
    }
}
