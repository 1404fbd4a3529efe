/*
 * Builds the list of selectable topic panels for one unit and records the chosen topic in Utils.
 * Start takes the number after the last underscore in this object's name, picks the matching title
 * and example arrays from Utils, and CreateChoosePanels makes one prefab per title under the
 * object named "aContent_" plus that number. Every panel's toggle joins this object's ToggleGroup.
 * Turning a toggle on stores the topic's index, title and example in Utils, sends
 * "RefreshVolumeChoose" to BGImage and destroys chooseBG after 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseKnowledgeMenu : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        string[] nameText = gameObject.transform.name.Split('_');
        // A name such as "menu_3" gives nameIndex 3. int.Parse throws if the last segment is not a
        // number. Any value outside 0–5 creates no panels.
        int nameIndex = int.Parse(nameText[nameText.Length - 1]);
        if (nameIndex == 0)
        {
            CreateChoosePanels(Utils.addAndSubtractText.Length, Utils.addAndSubtractText, Utils.addAndSubtractEx, 0);
        }
        else if (nameIndex == 1)
        {
            CreateChoosePanels(Utils.multiplicationOneText.Length, Utils.multiplicationOneText, Utils.multiplicationOneEx, 1);
        }
        else if (nameIndex == 2)
        {
            CreateChoosePanels(Utils.multiplicationTwoText.Length, Utils.multiplicationTwoText, Utils.multiplicationTwoEx, 2);
        }
        else if (nameIndex == 3)
        {
            CreateChoosePanels(Utils.unitConversionText.Length, Utils.unitConversionText, Utils.unitConversionEx, 3);
        }
        else if (nameIndex == 4)
        {
            CreateChoosePanels(Utils.divisionTwoText.Length, Utils.divisionTwoText, Utils.divisionTwoEx, 4);
        }
        else if (nameIndex == 5)
        {
            CreateChoosePanels(Utils.mixedOperationText.Length, Utils.mixedOperationText, Utils.mixedOperationEx, 5);
        }
    }
    /// <summary>
    /// count is the length of s, so ex must have at least as many entries. Otherwise ex[i] throws
    /// IndexOutOfRangeException.
    /// </summary>
    private void CreateChoosePanels(int count, string[] s, string[] ex, int menuIndex)
    {
        for (int i = 0; i < count; i++)
        {
            // 加载预制
            GameObject choosePanelObject = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/choosePanel"));
            //父物体
            choosePanelObject.transform.parent = GameObject.Find("aContent_" + menuIndex).transform;
            //设置位置
            choosePanelObject.transform.localPosition = new Vector3(0, 0, 0);
            //设置缩放
            choosePanelObject.transform.localScale = new Vector3(1f, 1f, 1f);
            // big Title
            choosePanelObject.transform.Find("title_1").GetComponent<Text>().text = s[i];
            // small title
            choosePanelObject.transform.Find("title_2").GetComponent<Text>().text = ex[i];
            // The name packs the menu and the position into one number: menuIndex 2 with i 1 gives
            // "21". OnToggleClick later parses it back into Utils.topicTitleIndex.
            choosePanelObject.name = (menuIndex * 10 + i).ToString();

            choosePanelObject.transform.Find("chooseBtn").GetComponent<Toggle>().group = gameObject.GetComponent<ToggleGroup>();
            //添加监听
            choosePanelObject.transform.Find("chooseBtn").GetComponent<Toggle>().onValueChanged.AddListener((isOn) =>
            {
                // The texts and the name are read from this iteration's own panel when the event
                // fires, so each listener reports only the panel it was added to.
                OnToggleClick(choosePanelObject.transform.Find("title_1").GetComponent<Text>().text,
                  choosePanelObject.transform.Find("title_2").GetComponent<Text>().text,
                  choosePanelObject.name, isOn);
            });
        }
    }

    /// <summary>
    /// The group also fires this with b false on the toggle that turns off. Only the toggle that
    /// turns on changes state.
    /// </summary>
    public void OnToggleClick(string topicTitle, string topicTitleEx, string index, bool b)
    {
        if (b == true)
        {
            Utils.topicTitleIndex = int.Parse(index);
            Utils.topicTitle = topicTitle;
            Utils.topicTitleEx = topicTitleEx;
            // GameObject.Find returns null when BGImage is not active in the scene, so this line
            // then throws NullReferenceException.
            GameObject.Find("BGImage").SendMessage("RefreshVolumeChoose");
            //销毁选择界面
            Destroy(GameObject.Find("chooseBG"), 0.3f);
        }
    }

}
