/*
 * Fills a results panel from the static Utils data. Start looks up named scene objects and writes
 * the quiz title, the question count, the correct count and the time taken, then builds one row
 * per question with a right or wrong mark. The button handlers close the panel, replace it with a
 * new computePanel for another attempt, or pass sharing to AndroidManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverView : MonoBehaviour {

	private Text elementText;
	private Text totalNum;
	private Text rightText;
	private Text timeText;
	private GameObject overContent;
	private Sprite rightImage;
	private Sprite wrongImage;
	// Use this for initialization
	void Start () {
		elementText = GameObject.Find("title_1").GetComponent<Text>();
        totalNum = GameObject.Find("totalNumber").GetComponent<Text>();
        rightText = GameObject.Find("rightNum").GetComponent<Text>();
        timeText = GameObject.Find("timeNum").GetComponent<Text>();
		
		overContent = GameObject.Find("showContent");
		
		rightImage = Resources.Load<Sprite>("Textures/right");
		wrongImage = Resources.Load<Sprite>("Textures/wrong");
		
		//得到全局变量中的数据
		elementText.text = Utils.topicTitle;//游戏类型
	    totalNum.text = Utils.topicNum + string.Empty;//总共的题目数量
	    rightText.text = string.Empty + Utils.rightNum;//总共的正确数量
		
		// answerTimeText must contain a ':' because timeList[1] is read; "03:25" becomes 03分25秒,
		// while text with no colon leaves a one-element array and throws.
		string[] timeList = Utils.answerTimeText.Split(':');
        timeText.text = timeList[0] + "分" + timeList[1] + "秒";//答题用时多久
		
		ShowTheFormula();
	}
	
	/// <summary>
    /// 点击关闭按钮关闭本界面
    /// </summary>
    public void CloseAndDestory()
    {
        Object.Destroy(this.gameObject);
    }
	
	/**
	 * 根据共有的题目数量动态产生相对应的背景
	 * */
	 void ShowTheFormula()
	{
		for(int i = 0;i < Utils.topicList.Count;i ++)
		{
			GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/formula"));
			go.transform.SetParent(overContent.transform,false);
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(1,1,1);
			go.GetComponent<Text>().text = Utils.topicList[i];
			//布尔表不为空时，值为1显示正确图片，否则显示错误图片；布尔表为空时不显示图片
			if(Utils.boolList.Count > 0)
			{
			    if(Utils.boolList[i] == 1)
				{
					go.GetComponentInChildren<Image>().sprite = rightImage;
				}
			    else
				{
					go.GetComponentInChildren<Image>().sprite = wrongImage;
				}
			}
		    else
			{
				go.GetComponentInChildren<Image>().sprite = null;
			}
			
		}
		
		// The height is computed in integer arithmetic: 5 questions give 100 * 5 / 2 = 250, and 3
		// give 150. The width delta stays 0.
		overContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 100 * (Utils.topicList.Count) / 2);
	}
	
	/**
	 * 再挑战一次
	 * */
	public void AnswerTheQuestionAgain()
	{
		GameObject ComputePanel = Resources.Load<GameObject>("Prefabs/computePanel");
        GameObject go = Instantiate(ComputePanel);
        go.transform.SetParent(GameObject.Find("Canvas").transform, false);
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        // Instantiate names the clone with a "(Clone)" suffix; this resets the name to exactly
        // "computePanel".
        go.name = "computePanel";
		Destroy(this.gameObject);
	}
	
	/**
	 * 分享App
	 * */
	public void ShareTheApp()
	{
		AndroidManager.GetInstance().ShareApp();
	}

}
