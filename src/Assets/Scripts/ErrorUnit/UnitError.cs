/*
 * Builds a scrollable panel of one unit's wrong answers and tracks which topic groups are selected
 * for practice or printing. RefTextData must run first: it stores the ErrorData list, spawns a
 * topic row per non-empty entry followed by one formula row per record, and sizes the scroll
 * content. The toggle handlers, called with a list index, keep chooseNum and SelectedDataList in
 * step. IntensiveExercises hands the selection to static Utils fields and opens the compute panel,
 * while PrintWrongQuestion sends it as one string to the Android bridge.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class UnitError : MonoBehaviour
{
	public Text _unit;
	public Text _num;
	public Text _chooseNum;
	public Toggle _selectAll;
	List<ErrorData> _theDataList = new List<ErrorData>();
	List<GameObject> UnitErrorChilds = new List<GameObject>();
	List<ErrorData> SelectedDataList= new List<ErrorData>();
	/// <summary>
	/// Total records across all entries; used only to show the count when select-all is turned on.
	/// </summary>
	private int totalnum;
	private int chooseNum;
	private int mHeight;
	public GameObject btnTips;
	public void RefTextData(List<ErrorData> _errorData)
	{
		int num = 0;
		_theDataList = _errorData;
		_chooseNum.text = "全选（已选择0道题）";
		// Reads the title from the first entry, so an empty list throws here.
		_unit.text = _theDataList[0].errorTitleName;
		for (int i = 0; i < _theDataList.Count; i++)
		{
			if (_theDataList[i].errorRecordList.Count>0)
			{
				num += _theDataList[i].errorRecordList.Count;
				CreateTopicUnit(_theDataList[i].errorTopicName,i);
				for (int j = 0; j < _theDataList[i].errorRecordList.Count; j++)
				{
					// Keeps only the text before the first '=', so the answer is hidden: "3+4=7"
					// is shown as "3+4=".
					string[] str = _theDataList[i].errorRecordList[j].Split('=');
					string str1 = str[0] + "=";
					mHeight++;
					CreateFormulaUnit(str1);
				}
			}	
		}
		_num.text = "共" + num + "道题";
		totalnum = num;
		Debug.Log("UnitError:" + _errorData.Count);
		// Each formula row is given 105 units of height, e.g. 6 records give 630; topic rows add
		// none.
		GameObject.Find("Content_Unit").GetComponent<RectTransform>().sizeDelta =new Vector2(0, 105 * mHeight);
	}
	 
	private void CreateTopicUnit(string topic,int index)
	{
		GameObject _topicUnit = Instantiate(Resources.Load<GameObject>("Prefabs/titleChoose"));
		_topicUnit.transform.SetParent(GameObject.Find("Content_Unit").transform, false);
		_topicUnit.transform.localScale = new Vector3(1, 1, 1);
		_topicUnit.GetComponentInChildren<Text>().text=topic;
		// Passes the entry's list index i, the value the toggle handlers below expect.
		_topicUnit.GetComponent<UnitTitlehoose>().RefTextData(index);
		UnitErrorChilds.Add(_topicUnit);
	}
	private void CreateFormulaUnit( string  formula)
	{
		GameObject _formulaUnit = Instantiate(Resources.Load<GameObject>("Prefabs/formulaUnit"));
		_formulaUnit.transform.SetParent(GameObject.Find("Content_Unit").transform, false);
		_formulaUnit.transform.localScale = new Vector3(1, 1, 1);
		_formulaUnit.GetComponentInChildren<Text>().text = formula;
		UnitErrorChilds.Add(_formulaUnit);
	}
	/// <summary>
	/// 关闭按钮
	/// </summary>
	public void CloseAndDestory()
	{
		Destroy(gameObject);
	}
	/// <summary>
	/// 选中单元  用来计算选中数量
	/// </summary>
	/// <param name="index"></param>
	public void SelectedUnitToggle(int index)
	{
		Debug.Log("SelectedUnitToggle:" + index);
		chooseNum+= _theDataList[index].errorRecordList.Count;
		SelectedDataList.Add(_theDataList[index]);
		_chooseNum.text = "全选（已选择" + chooseNum + "道题）";
	}
	/// <summary>
	/// 撤销单元 用来计算选中数量
	/// </summary>
	/// <param name="index"></param>
	public void UnselectedCellToggle(int index)
	{
		Debug.Log("UnselectedCellToggle:" + index);
		chooseNum -= _theDataList[index].errorRecordList.Count;
		SelectedDataList.Remove(_theDataList[index]);
		_chooseNum.text = "全选（已选择" + chooseNum + "道题）";
	}
	/// <summary>
	/// 选中所有单元 用于计算选中数量
	/// </summary>
	public  void SelectedAllUnitToggle()
	{
		if (_selectAll.isOn)
		{
			_chooseNum.text = "全选（已选择" + totalnum + "道题）";
			for (int i = 0; i < UnitErrorChilds.Count; i++)
			{
				// Topic rows are recognised by name, since Instantiate names each clone after its
				// prefab, like "titleChoose(Clone)".
				if (UnitErrorChilds[i].name.Contains("titleChoose"))
				{
					UnitErrorChilds[i].GetComponentInChildren<Toggle>().isOn = true;
				}
				
			}
			// Rebuilt from scratch so no entry appears twice; empty entries are skipped, matching
			// the rows RefTextData created.
			SelectedDataList.Clear();
			for (int i = 0; i < _theDataList.Count; i++)
			{
				if (_theDataList[i].errorRecordList.Count>0)
				{
					SelectedDataList.Add(_theDataList[i]);
				}
			}
		}
		else
		{
			_chooseNum.text = "全选（已选择0道题）";
			for (int i = 0; i < UnitErrorChilds.Count; i++)
			{
				if (UnitErrorChilds[i].name.Contains("titleChoose"))
				{
					UnitErrorChilds[i].GetComponentInChildren<Toggle>().isOn = false;
				}
			}
			SelectedDataList.Clear();
		}
	}
	/// <summary>
	/// 集中练习
	/// </summary>
	public void IntensiveExercises()
	{
		if (chooseNum > 0)
		{
			// The selection travels to the compute panel through static Utils fields, set before
			// the panel is created.
			Utils.isError = true;
			Utils.topicNum = chooseNum;
			Utils.SelectedDataList = SelectedDataList;
			SetComputeViewActive();
			// The return skips the delayed tip hide below, since this object is destroyed.
			CloseAndDestory();
			return;
		}
		else
		{
			btnTips.SetActive(true);
			btnTips.GetComponentInChildren<Text>().text = "未选择练习的题目哦！";
		}
		// Invoke looks up TipsVisible by name, so renaming that method stops the tip from hiding
		// after 2 seconds.
		Invoke("TipsVisible",2.0f);
	}
	/// <summary>
	/// 设置计算面板
	/// </summary>
	private void SetComputeViewActive()
	{
		GameObject Comp = Instantiate(Resources.Load<GameObject>("Prefabs/computePanel"));
		Comp.transform.SetParent(GameObject.Find("Canvas").transform, false);
		Comp.transform.localPosition = new Vector3(0, 0, 0);
		Comp.transform.localScale = new Vector3(1, 1, 1);
		Comp.name = "computePanel";
	}
	//打印错题
	public void PrintWrongQuestion()
	{
		if (SelectedDataList.Count>0)
		{
			string _title = SelectedDataList[0].errorTitleName;
			string _print = _title + "/";
			for (int i = 0; i < SelectedDataList.Count; i++)
			{
				for (int j = 0; j < SelectedDataList[i].errorRecordList.Count; j++)
				{
					string[] str = SelectedDataList[i].errorRecordList[j].Split('=');
					// Each record becomes its question followed by ";": title "U1" with "3+4=7"
					// and "5-2=3" gives "U1/3+4=;5-2=;".
					string str1 = str[0] + "=" + ";";
					_print += str1;
				}
			}
			Debug.Log(_print);
			AndroidManager.GetInstance().PrintTheTitle(_print);
		}
		else
		{
			btnTips.SetActive(true);
			btnTips.GetComponentInChildren<Text>().text = "未选择打印的题目哦！";
			Invoke("TipsVisible", 2.0f);
		}
	}
	private void TipsVisible()
	{
		btnTips.SetActive(false);
	}
}
