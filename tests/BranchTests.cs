using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// 功能所依靠的分支和出错路径，经由 Player 的命令
/// </summary>
public class BranchTests
{
    /// <summary>
    /// 打开单元，一轮 10 道全部跳过，再打开错题本里的这个单元
    /// </summary>
    private static void OpenErrorUnitAfterSkippedRound(PlayerSession player, string unit)
    {
        // Opening the unit first is needed, because the round is started from the unit's BGImage.
        player.Run("toggle " + unit + "/open on");
        player.SkippedRound(unit);
        // The error book has only this one unit, so the single unitPrefab(Clone) is the one just
        // filled.
        player.Run("tap mainPanel ShowWrongInterface", "tap unitPrefab(Clone) UnitOnClick");
    }

    [Fact]
    public void AnEmptyAnswerIsNotConfirmedAndAFifthDigitIsNotTaken()
    {
        using PlayerSession player = new PlayerSession();
        player.StartAdditionRound();
        string question = player.Text("num_1");
        // Confirming with nothing typed neither counts nor advances: the counter stays at 1/10 and
        // the question is unchanged.
        player.Run("tap numCompute ConfirmBtn");
        Assert.Equal("1/10", player.Text("remainNum"));
        Assert.Equal(question, player.Text("num_1"));
        // Five keys are pressed, the last being the 0 key. Only four digits are kept, so the input
        // reads 1234.
        player.Run("tap numCompute InputText", "tap numCompute InputText_1", "tap numCompute InputText_2", "tap numCompute InputText_3", "tap numCompute InputText_9");
        Assert.Equal("1234", player.Text("inputNum"));
        player.Run("tap numCompute DeleteTextBtn");
        Assert.Equal("", player.Text("inputNum"));
    }

    [Fact]
    public void NoRecordsAndNoWrongQuestionsShowTheirTips()
    {
        using PlayerSession player = new PlayerSession();
        string records = player.Run("show PracticeRecordsPanel", "look PracticeRecordsPanel");
        Assert.Contains("tipsText", records);
        Assert.DoesNotContain("deleteText", records);
        string errors = player.Run("hide PracticeRecordsPanel", "tap mainPanel ShowWrongInterface", "look wrongInterfacePanel");
        Assert.Contains("_tips", errors);
        Assert.DoesNotContain("_chapterPanel", errors);
    }

    [Fact]
    public void RedoOrPrintWithNothingChosenShowsATipForTwoSeconds()
    {
        using PlayerSession player = new PlayerSession();
        OpenErrorUnitAfterSkippedRound(player, "titlePrefabs_0");
        player.Run("tap unitPanel IntensiveExercises");
        Assert.Equal("未选择练习的题目哦！", player.Text("btnTips/Text"));
        Assert.DoesNotContain("btnTips", player.Run("wait 1", "look unitPanel"));
        string printed = player.Run("tap unitPanel PrintWrongQuestion");
        // With nothing chosen, printing makes no android call and only shows the tip.
        Assert.DoesNotContain("android:", printed);
        Assert.Equal("未选择打印的题目哦！", player.Text("btnTips/Text"));
        Assert.DoesNotContain("btnTips", player.Run("wait 1", "look unitPanel"));
    }

    [Fact]
    public void ASkippedRedoQuestionMovesOnAndStaysInTheErrorBook()
    {
        using PlayerSession player = new PlayerSession(folder => File.WriteAllText(Path.Combine(folder, "Error.json"),
            "{\"ErrorJson\":[{\"errorTitleName\":\"表内乘法（一）\",\"errorTitleIndex\":1,\"errorTopicName\":\"2~6的乘法口诀\",\"errorTopicIndex\":10,"
            + "\"errorRecordList\":[\"6×2=11\",\"3×4=\",\"5×5=24\"]}]}"));
        // The prepared book has three records in one unit. "3×4=" has no recorded answer, and the
        // redo shows each question without its answer.
        player.Run("tap mainPanel ShowWrongInterface", "tap unitPrefab(Clone) UnitOnClick", "toggle _selectAll on", "tap unitPanel IntensiveExercises");
        Assert.Equal("6×2=", player.Text("errorCompute/num_1"));
        player.SkipAll("errorCompute", 1);
        Assert.Equal("3×4=", player.Text("errorCompute/num_1"));
        player.Answer("errorCompute", 12);
        Assert.Equal("5×5=", player.Text("errorCompute/num_1"));
        player.SkipAll("errorCompute", 1);
        Assert.Contains("rightNum \"1\"", player.Run("look overPanel(Clone)"));
        // Only the question answered right is removed. The two skipped ones keep their originally
        // recorded wrong answers.
        Assert.Equal(new[] { "6×2=11", "5×5=24" }, JsonUtility.FromJson<ErrorDataList>(player.ReadFile("Error.json")).ErrorJson.Single().errorRecordList);
    }

    [Fact]
    public void ARemainderQuestionIsRedoneAsARemainder()
    {
        using PlayerSession player = new PlayerSession();
        player.Run("hide Volume", "show Volume2");
        OpenErrorUnitAfterSkippedRound(player, "titlePrefabs_8");
        player.Run("toggle _selectAll on", "tap unitPanel IntensiveExercises");
        string question = player.Text("errorCompute/num_1");
        // A remainder question ends in "......", so Solve answers it with the remainder.
        Assert.EndsWith("......", question);
        player.Answer("errorCompute", PlayerSession.Solve(question));
        player.SkipAll("errorCompute", 9);
        Assert.Contains("rightNum \"1\"", player.Run("look overPanel(Clone)"));
    }

    [Fact]
    public void MusicDecidesWhetherMarkingSoundsAndHoldsAfterANewStart()
    {
        using PlayerSession player = new PlayerSession();
        player.Run("show SetPanel", "tap SetPanel SetApp", "toggle musicOn on", "hide SetPanel");
        // Restarting makes the saved music setting be read at startup rather than carried in
        // memory.
        player.Start();
        player.StartAdditionRound();
        Assert.Contains("audio: select", player.Answer("numCompute", PlayerSession.Solve(player.Text("num_1"))));
        Assert.Contains("audio: beep", player.Answer("numCompute", PlayerSession.Solve(player.Text("num_1")) + 1));

        player.Run("tap numCompute ExitErrorPanel", "show SetPanel", "tap SetPanel SetApp", "toggle musicOff on", "hide SetPanel");
        player.Start();
        player.StartAdditionRound();
        Assert.DoesNotContain("audio:", player.Answer("numCompute", PlayerSession.Solve(player.Text("num_1"))));
    }

    [Fact]
    public void PayingStaysUnpaidUntilTheSuccessCallback()
    {
        using PlayerSession player = new PlayerSession();
        Assert.Contains("android: MyGetJavaFunc 0", player.Run("show SetPanel", "tap SetPanel VipAppPay"));
        // Without the success callback the button stays enabled, even five seconds after asking to
        // pay.
        Assert.DoesNotContain("(disabled)", player.Run("wait 5", "look vipBtn"));
        Assert.Equal("付费去广告", player.Text("vipBtn/Text"));

        // Through the tap command the payment is not marked.
        player.Try("tap SetPanel VipPaySuccess yes");
        Assert.DoesNotContain("(disabled)", player.Run("look vipBtn"));
        // Sending the message straight to the object with "yes" marks it, and the new start below
        // shows it was saved.
        GameObject.Find("SetPanel").SendMessage("VipPaySuccess", "yes");
        Assert.Contains("vipBtn (disabled)", player.Run("look vipBtn"));
        player.Start();
        Assert.Contains("vipBtn (disabled)", player.Run("show SetPanel", "look vipBtn"));
        Assert.Equal("付费去广告(已支付)", player.Text("vipBtn/Text"));
    }
}
