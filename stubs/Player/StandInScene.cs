// 替身：代替 Unity 的主场景和 Resources/Prefabs 下的预制体（引擎资源，不写出来）。
// 照 shared/scene.md 用代码搭出光秃秃的物体：脚本按名字找的物体、字段绑定、开关的监听、按钮的文字；没有美术，没有布局。
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class StandInScene
{
    /// <summary>
    /// 登记预制体，载入主场景
    /// </summary>
    public static void Load()
    {
        RegisterPrefabs();
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        StandIn.LoadScene(camera, Canvas());
    }

    private static GameObject Canvas()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<InitAllData>();
        GameObject main = Node("mainPanel", canvas);
        GameObject volume = Node("Volume", main);
        volume.AddComponent<VolumeOne>();
        volume.AddComponent<ToggleGroup>();
        Node("Content", volume);
        GameObject volume2 = Node("Volume2", main, false);
        volume2.AddComponent<VolumeTwo>();
        volume2.AddComponent<ToggleGroup>();
        Node("Content_2", volume2);

        GameObject records = Node("PracticeRecordsPanel", main, false);
        Label("myPracticeText", records);
        Node("deleteText", records);
        Label("clearText", Node("clearPanel", records, false), "清除记录(0)");
        Node("deletePanel", records, false);
        Node("Content_Practice", records);
        Node("tipsText", records);
        BindNamed(records.AddComponent<PracticeRecords>(), "myPracticeText", "deleteText", "clearPanel", "deletePanel");

        GameObject wrong = Node("wrongInterfacePanel", main, false);
        Node("Content_Wrong", Node("_chapterPanel", wrong));
        Node("_tips", wrong);
        BindNamed(wrong.AddComponent<wrongInterface>(), "_chapterPanel", "_tips");
        Bind(main.AddComponent<ErrorInterface>(), "wrongInterface", wrong);

        GameObject set = Node("SetPanel", main, false);
        MySetPanel mySetPanel = set.AddComponent<MySetPanel>();
        GameObject setPanel = Node("setPanel", set, false);
        ToggleGroup group = setPanel.AddComponent<ToggleGroup>();
        Switch("musicOn", setPanel, group, mySetPanel, "MusicON");
        Switch("musicOff", setPanel, group, mySetPanel, "MusicOFF");
        Node("versionPanel", set, false);
        GameObject vipBtn = Node("vipBtn", set);
        vipBtn.AddComponent<Button>();
        Label("Text", vipBtn, "付费去广告");
        Node("allVersionBtn", set).AddComponent<Button>();
        BindNamed(mySetPanel, "setPanel", "versionPanel", "vipBtn", "allVersionBtn", "musicOn", "musicOff");
        return canvas;
    }

    private static void RegisterPrefabs()
    {
        GameObject title = new GameObject("titlePrefabs");
        Node("logo", title).AddComponent<Image>();
        Label("knowledgeText", title);
        Node("open", title).AddComponent<Toggle>();
        GameObject bg = Node("BGImage", title, false);
        TitleChoose titleChoose = bg.AddComponent<TitleChoose>();
        bg.AddComponent<AudioSource>();
        Node("chooseBtn", Node("chooseTexture", bg)).AddComponent<Button>();
        Label("chooseText", bg);
        Label("topicNumText", bg);
        GameObject topicNum = Node("topicNum", bg, false);
        ToggleGroup numGroup = topicNum.AddComponent<ToggleGroup>();
        for (int i = 0; i < 4; i++)
        {
            Label("Text", Switch("toggleNum_" + i, topicNum, numGroup, titleChoose, "ToggleNumChooseClick").gameObject);
        }
        BindNamed(titleChoose, "chooseBtn", "chooseText", "chooseTexture", "topicNumText", "toggleNum", "topicNum");
        BindNamed(title.AddComponent<TitleContorl>(), "logo", "open", "knowledgeText");
        Bind(title.GetComponent<TitleContorl>(), "showBg", bg);
        Register(title);

        GameObject chooseBG = new GameObject("chooseBG");
        Label("title", chooseBG);
        for (int i = 0; i < 6; i++)
        {
            GameObject child = Node("chooseChild_" + i, chooseBG);
            child.AddComponent<ChooseKnowledgeMenu>();
            child.AddComponent<ToggleGroup>();
            Node("aContent_" + i, child);
        }
        BindNamed(chooseBG.AddComponent<chooseWhichOneClick>(), "chooseChild", "title");
        Register(chooseBG);

        GameObject choosePanel = new GameObject("choosePanel");
        Label("title_1", choosePanel);
        Label("title_2", choosePanel);
        Node("chooseBtn", choosePanel).AddComponent<Toggle>();
        Register(choosePanel);

        GameObject compute = new GameObject("computePanel");
        ComputeView<NumCompute>("numCompute", compute, "rightOrWrongImage", "btnArray",
            "1 2 3 4 5 6 7 8 9 0", "remainNum num_1 num_3 inputNum time tips");
        ComputeView<UnitConversion>("unitConversion", compute, "rightWrongImage", "btnSymbolArray",
            "< > =", "remainNum num_left num_right num_unit inputSymbol unitTime unitNext uText");
        ComputeView<ErrorCompute>("errorCompute", compute, "rightOrWrongImage", "btnArray",
            "1 2 3 4 5 6 7 8 9 0", "remainNum num_1 num_3 inputNum time");
        Node("tipsPanel", compute, false);
        Node("draftPanel", compute, false).AddComponent<PaintView>();
        BindNamed(compute.AddComponent<computeManager>(), "numCompute", "unitConversion", "errorCompute", "tipsPanel", "draftPanel");
        Register(compute);

        GameObject over = new GameObject("overPanel");
        over.AddComponent<OverView>();
        foreach (string name in new[] { "title_1", "totalNumber", "rightNum", "timeNum" })
        {
            Label(name, over);
        }
        Node("showContent", over);
        Register(over);

        GameObject formula = new GameObject("formula");
        formula.AddComponent<Text>();
        Node("mark", formula).AddComponent<Image>();
        Register(formula);

        GameObject timeText = new GameObject("timeText");
        timeText.AddComponent<Text>();
        Register(timeText);

        GameObject practice = new GameObject("PracticePre");
        PracticePrefabs practicePrefabs = practice.AddComponent<PracticePrefabs>();
        foreach (string name in new[] { "_elText", "_exText", "_rightText", "_timeText" })
        {
            Label(name, practice);
        }
        Switch("toggle", practice, null, practicePrefabs, "DeleteChoose").gameObject.SetActive(false);
        BindNamed(practicePrefabs, "_elText", "_exText", "_rightText", "_timeText", "toggle");
        Register(practice);

        GameObject unitPrefab = new GameObject("unitPrefab");
        Label("_unit", unitPrefab);
        Label("_num", unitPrefab);
        BindNamed(unitPrefab.AddComponent<UnitPre>(), "_unit", "_num");
        Register(unitPrefab);

        GameObject unitPanel = new GameObject("unitPanel");
        UnitError unitError = unitPanel.AddComponent<UnitError>();
        foreach (string name in new[] { "_unit", "_num", "_chooseNum" })
        {
            Label(name, unitPanel);
        }
        Switch("_selectAll", unitPanel, null, unitError, "SelectedAllUnitToggle");
        Label("Text", Node("btnTips", unitPanel, false));
        Node("Content_Unit", unitPanel);
        BindNamed(unitError, "_unit", "_num", "_chooseNum", "_selectAll", "btnTips");
        Register(unitPanel);

        GameObject titleChooseUnit = new GameObject("titleChoose");
        UnitTitlehoose unitTitle = titleChooseUnit.AddComponent<UnitTitlehoose>();
        Label("Label", Switch("_unitToggle", titleChooseUnit, null, unitTitle, "ToggleIsOn").gameObject);
        BindNamed(unitTitle, "_unitToggle");
        Register(titleChooseUnit);

        GameObject formulaUnit = new GameObject("formulaUnit");
        Label("Text", formulaUnit);
        Register(formulaUnit);

        GameObject brush = new GameObject("PaintBrush");
        brush.AddComponent<LineRenderer>();
        Register(brush);
    }

    /// <summary>
    /// 做题界面：文字、对错图、暂停面板、按键（按键文字以空格分开）
    /// </summary>
    private static void ComputeView<T>(string name, GameObject parent, string markImage, string keys, string keyTexts, string texts) where T : Component
    {
        GameObject view = Node(name, parent, false);
        T component = view.AddComponent<T>();
        view.AddComponent<AudioSource>();
        foreach (string text in texts.Split(' '))
        {
            Label(text, view);
        }
        Node(markImage, view, false).AddComponent<Image>();
        Node("exitPanel", view, false);
        string[] labels = keyTexts.Split(' ');
        for (int i = 0; i < labels.Length; i++)
        {
            Label(keys + "_" + i, view, labels[i]);
        }
        BindNamed(component, markImage, "exitPanel", keys);
    }

    private static GameObject Node(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    private static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// 开关：同组，值改变时调用 target 的 method（预制体里保存的监听）
    /// </summary>
    private static Toggle Switch(string name, GameObject parent, ToggleGroup group, Component target, string method)
    {
        Toggle toggle = Node(name, parent).AddComponent<Toggle>();
        toggle.group = group;
        toggle.onValueChanged.AddPersistentListener(target, method);
        return toggle;
    }

    private static void Register(GameObject prefab)
    {
        Resources.Register("Prefabs/" + prefab.name, prefab);
    }

    /// <summary>
    /// 字段绑定到同名的子物体；数组字段绑定到 字段名_0、字段名_1 ...
    /// </summary>
    private static void BindNamed(Component component, params string[] fields)
    {
        foreach (string field in fields)
        {
            GameObject single = Descendant(component.gameObject, field);
            if (single != null)
            {
                Bind(component, field, single);
                continue;
            }
            GameObject[] items = Enumerable.Range(0, 100).Select(i => Descendant(component.gameObject, field + "_" + i))
                .TakeWhile(go => go != null).ToArray();
            Bind(component, field, items);
        }
    }

    private static GameObject Descendant(GameObject root, string name)
    {
        foreach (Transform child in root.transform)
        {
            GameObject found = child.name == name ? child.gameObject : Descendant(child.gameObject, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static void Bind(Component component, string field, params GameObject[] objects)
    {
        FieldInfo info = component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        Type type = info.FieldType.IsArray ? info.FieldType.GetElementType() : info.FieldType;
        Array values = Array.CreateInstance(type, objects.Length);
        for (int i = 0; i < objects.Length; i++)
        {
            values.SetValue(type == typeof(GameObject) ? objects[i] : (object)objects[i].GetComponent(type), i);
        }
        info.SetValue(component, info.FieldType.IsArray ? values : values.GetValue(0));
    }
}
