using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// 脚本共用 Utils 的静态数据：测试一个一个地跑
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 像用户一样驱动 Player：新的持久化目录、新的静态数据，一行一个命令
/// </summary>
public sealed class PlayerSession : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();
    private readonly CommandReader reader = new CommandReader();
    /// <summary>
    /// 脚本静态字段的初值，在任何一次启动之前记下
    /// </summary>
    private static readonly Dictionary<FieldInfo, object> initial = typeof(Utils).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly).ToDictionary(field => field, field => field.GetValue(null));

    /// <summary>
    /// Each session gets its own temporary folder, so saved files never pass between tests.
    /// </summary>
    public readonly string folder = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));

    public PlayerSession(Action<string> prepare = null)
    {
        Directory.CreateDirectory(folder);
        prepare?.Invoke(folder);
        // Output is captured only after prepare runs and before the first start, so startup output
        // reaches Run.
        Console.SetOut(output);
        Start();
    }

    /// <summary>
    /// 新的一次启动：卸载场景，静态数据回到初值（如同新进程），再启动 Player
    /// </summary>
    public void Start()
    {
        StandIn.UnloadScene();
        foreach (KeyValuePair<FieldInfo, object> field in initial)
        {
            // An initial List is copied into a new instance, so a run that adds to it leaves the
            // recorded initial value unchanged. Any other value is set back as recorded.
            field.Key.SetValue(null, field.Value is IList list && !(list is Array) ? Activator.CreateInstance(field.Value.GetType(), list) : field.Value);
        }
        Player.Start(folder);
    }

    /// <summary>
    /// 运行一行或多行命令，返回它们的输出
    /// </summary>
    public string Run(params string[] lines)
    {
        // Only output written by these lines is returned. Earlier text stays in the buffer but is
        // skipped.
        int from = output.GetStringBuilder().Length;
        foreach (string line in lines)
        {
            Assert.True(reader.Run(line), "the Player ended at: " + line);
        }
        string said = output.ToString().Substring(from);
        Assert.DoesNotContain("error:", said);
        return said;
    }

    /// <summary>
    /// 运行一行命令；Player 该结束时得 false
    /// </summary>
    public bool Try(string line)
    {
        return reader.Run(line);
    }

    /// <summary>
    /// PATH 处的文字，从 look 的输出里读
    /// </summary>
    public string Text(string path)
    {
        string first = Run("look " + path).Split('\n')[0];
        // This takes the text between the first and last quote on the first line. For example
        // `num_1 "3+4="` gives 3+4=.
        return first.Substring(first.IndexOf('"') + 1, first.LastIndexOf('"') - first.IndexOf('"') - 1);
    }

    /// <summary>
    /// 在 view（numCompute 或 errorCompute）上按数字键
    /// </summary>
    public string Type(string view, int number)
    {
        // Key 1 is InputText, key 0 is InputText_9, and any other digit d is InputText_(d-1). For
        // example 12 taps InputText and then InputText_1.
        return Run(number.ToString().Select(d => "tap " + view + " " + (d == '0' ? "InputText_9" : d == '1' ? "InputText" : "InputText_" + (d - '1'))).ToArray());
    }

    /// <summary>
    /// 按数字键，再按确认
    /// </summary>
    public string Answer(string view, int number)
    {
        return Type(view, number) + Run("tap " + view + " ConfirmBtn");
    }

    /// <summary>
    /// 半秒之内（同一帧）在 view 上连按几下，再等一秒
    /// </summary>
    public void TapAtOnce(string view, params string[] methods)
    {
        foreach (string method in methods)
        {
            // Messages are sent straight to the object, so all the taps land before any frame
            // passes.
            GameObject.Find(view).SendMessage(method);
        }
        Run("wait 1");
    }

    /// <summary>
    /// 打开第一册第一单元，开始一轮 10 道不进位加
    /// </summary>
    public void StartAdditionRound()
    {
        Run("toggle titlePrefabs_0/open on", "tap titlePrefabs_0/BGImage SetComputeViewActive");
    }

    public void SkipAll(string view, int count)
    {
        Run(Enumerable.Repeat("tap " + view + " SkipQuestion", count).ToArray());
    }

    /// <summary>
    /// 已打开的单元一轮 10 道题全部跳过，关掉总览
    /// </summary>
    public void SkippedRound(string unit)
    {
        Run("tap " + unit + "/BGImage SetComputeViewActive");
        SkipAll("numCompute", 10);
        Run("tap overPanel(Clone) CloseAndDestory");
    }

    /// <summary>
    /// 屏幕上的题目算出的答案：a+b=，或带余除法 a÷b=c...... 的余数
    /// </summary>
    public static int Solve(string question)
    {
        Match match = Regex.Match(question, @"^(\d+)([+÷])(\d+)=");
        int a = int.Parse(match.Groups[1].Value);
        int b = int.Parse(match.Groups[3].Value);
        // For "17÷5=3......" this gives 17 % 5 = 2.
        return match.Groups[2].Value == "+" ? a + b : a % b;
    }

    public string ReadFile(string name)
    {
        return File.ReadAllText(Path.Combine(folder, name));
    }

    public void Dispose()
    {
        // Errors are copied before the scene is unloaded. The assertion comes last, so the console
        // and the folder are restored even when it fails.
        string[] errors = StandIn.errors.ToArray();
        StandIn.UnloadScene();
        Console.SetOut(console);
        Directory.Delete(folder, true);
        Assert.Empty(errors);
    }
}
