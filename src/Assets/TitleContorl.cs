using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One expandable unit entry in a volume list. Start reads the unit index from the name suffix,
/// picks a logo sprite and a heading from Utils.volumeText, joins the ToggleGroup of the parent
/// object named through GetValueFromVolume, and connects the toggle to OpenTitle. VolumeOne and
/// VolumeTwo call GetValueFromVolume right after instantiating, before Start runs. Opening shows
/// showBg, grows the entry to 550 high and passes the index to TitleChoose; closing shrinks it back
/// to 130.
/// </summary>
public class TitleContorl : MonoBehaviour
{
    public Image logo;
    public GameObject showBg;
    private GameObject volume;
    public Toggle open;
    public Text knowledgeText;
    private int currentTitleIndex;//当前题目的类型编号
    private string parentName;//保存父物体的名称
    private int spriteIndex;//直接设置图片
    // Use this for initialization
    void Start()
    {
        string[] nameText = gameObject.transform.name.Split('_');
        currentTitleIndex = int.Parse(nameText[nameText.Length - 1]);
        // Indexes 5 and up reuse the first logos: index 7 loads logo_2, while 0–4 load their own.
        if (currentTitleIndex > 4)//第一个关卡为0.
        {
            spriteIndex = currentTitleIndex - 5;
            logo.sprite = Resources.Load<Sprite>("Textures/logo_" + spriteIndex);
        }
        else
        {
            logo.sprite = Resources.Load<Sprite>("Textures/logo_" + currentTitleIndex);
        }

        knowledgeText.text = Utils.volumeText[currentTitleIndex];
        open.group = GameObject.Find(parentName).GetComponent<ToggleGroup>();//父物体的组别
        open.onValueChanged.AddListener((isOn) => { OpenTitle(isOn); });

    }
    /// <summary>
    /// 此时获取数据为 Volume/Volume2把父物体的名字传过来
    /// </summary>
    /// <param name="name">Name.</param>
    public void GetValueFromVolume(string name)
    {
        parentName = name;
    }
    public void OpenTitle(bool isOn)
    {
        if (isOn == true)
        {
            showBg.SetActive(true);
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(750, 550);
            showBg.GetComponent<TitleChoose>().TitleContorlValue(currentTitleIndex);
        }
        else
        {
            showBg.SetActive(false);
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(750, 130);
        }

    }


}
