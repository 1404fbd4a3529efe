// 替身：代替 Unity 播放器（宿主程序，不重建）。这是程序的启动：
//   dotnet run --project stubs/Player -- FOLDER [SEED]
// 持久化目录是第一个参数（默认 PlayerData），可选的第二个参数是随机数种子（出题可重复），载入替身场景，运行一秒的帧，再按行读入 shared/scene.md 的命令。
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start(args.Length > 0 ? args[0] : "PlayerData");
        if (args.Length > 1)
        {
            UnityEngine.Random.InitState(int.Parse(args[1]));
        }
        CommandReader reader = new CommandReader();
        string line;
        while ((line = Console.ReadLine()) != null && reader.Run(line))
        {
        }
    }

    /// <summary>
    /// 启动：设定持久化目录，载入场景（InitAllData 和第一个页签开始运行），运行一秒的帧
    /// </summary>
    public static void Start(string folder)
    {
        Directory.CreateDirectory(folder);
        Application.SetPersistentDataPath(Path.GetFullPath(folder));
        Application.quitRequested = false;
        StandInScene.Load();
        StandIn.RunFrames(1f);
    }
}

/// <summary>
/// 一行一个命令；每个命令之后运行一秒游戏时间的帧
/// </summary>
public class CommandReader
{
    /// <summary>
    /// 执行一行命令；程序该结束时返回 false
    /// </summary>
    public bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        if (words[0] == "quit")
        {
            return false;
        }
        try
        {
            Execute(words);
        }
        catch (Exception e)
        {
            Console.Out.WriteLine("error: " + e.Message);
        }
        StandIn.RunFrames(1f);
        return !Application.quitRequested;
    }

    private void Execute(string[] words)
    {
        switch (words[0])
        {
            case "look":
                foreach (GameObject go in words.Length > 1 ? new[] { Resolve(words[1]) } : StandIn.roots)
                {
                    Look(go, 0);
                }
                break;
            case "tap":
                if (words[2] == "VipPaySuccess")
                {
                    throw new ArgumentException("VipPaySuccess is the Android billing's callback, not a tap");
                }
                if (words.Length > 3)
                {
                    Resolve(words[1]).SendMessage(words[2], int.TryParse(words[3], out int number) ? number : (object)words[3]);
                }
                else
                {
                    Resolve(words[1]).SendMessage(words[2]);
                }
                break;
            case "click":
                Resolve(words[1]).GetComponent<Button>().onClick.Invoke();
                break;
            case "toggle":
                Resolve(words[1]).GetComponent<Toggle>().isOn = words[2] == "on";
                break;
            case "show":
            case "hide":
                Resolve(words[1]).SetActive(words[0] == "show");
                break;
            case "draw":
                Vector3[] points = words.Skip(1).Select(Point).ToArray();
                foreach (Vector3 point in points)
                {
                    Input.SetMouse(true, point);
                    StandIn.RunFrame();
                }
                Input.SetMouse(false, points[points.Length - 1]);
                break;
            case "wait":
                StandIn.RunFrames(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    private static Vector3 Point(string text)
    {
        string[] xy = text.Split(',');
        return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
    }

    /// <summary>
    /// 第一个名字在场景所有物体中找（先找激活的），之后每段是子物体名或 #k
    /// </summary>
    private static GameObject Resolve(string path)
    {
        string[] parts = path.Split('/');
        GameObject current = StandIn.allObjects.Where(go => go.name == parts[0]).OrderBy(go => go.activeInHierarchy ? 0 : 1).FirstOrDefault();
        foreach (string part in parts.Skip(1))
        {
            if (current == null)
            {
                break;
            }
            Transform child = part.StartsWith("#") ? current.transform.GetChild(int.Parse(part.Substring(1))) : current.transform.Find(part);
            current = child == null ? null : child.gameObject;
        }
        if (current == null)
        {
            throw new ArgumentException("no object " + path);
        }
        return current;
    }

    /// <summary>
    /// 激活的物体缩进成树：名字、文字、开关、图片、按钮不可用、画线的点数
    /// </summary>
    private static void Look(GameObject go, int depth)
    {
        if (!go.activeInHierarchy)
        {
            return;
        }
        StringBuilder line = new StringBuilder(new string(' ', depth * 2) + go.name);
        Text text = go.GetComponent<Text>();
        Toggle toggle = go.GetComponent<Toggle>();
        Image image = go.GetComponent<Image>();
        Button button = go.GetComponent<Button>();
        LineRenderer lineRenderer = go.GetComponent<LineRenderer>();
        if (text != null)
        {
            line.Append(" \"" + text.text + "\"");
        }
        if (toggle != null)
        {
            line.Append(toggle.isOn ? " [on]" : " [off]");
        }
        if (image != null && image.sprite != null)
        {
            line.Append(" <" + image.sprite.name + ">");
        }
        if (button != null && !button.interactable)
        {
            line.Append(" (disabled)");
        }
        if (lineRenderer != null)
        {
            line.Append(" (" + lineRenderer.positionCount + " points)");
        }
        Console.Out.WriteLine(line);
        foreach (Transform child in go.transform)
        {
            Look(child.gameObject, depth + 1);
        }
    }
}
