/*
 * Shows one unit's title and total wrong-answer count, and on click opens a UnitError panel under
 * wrongInterfacePanel, passing it the same ErrorData list to build its rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnitPre : MonoBehaviour
{
	public Text _unit;
	public Text _num;
	List<ErrorData> _theDataList = new List<ErrorData>();
	public void RefTextData(List<ErrorData> _errorData)
	{
		int num = 0;
		_theDataList = _errorData;
		_unit.text = _theDataList[0].errorTitleName;
		for (int i = 0; i < _theDataList.Count; i++)
		{
			// Sums every entry's records; empty entries add zero, so the total matches the one
			// UnitError shows.
			num += _theDataList[i].errorRecordList.Count;
		}
		_num.text = num + "道错题";
		Debug.Log("UnitPre:"+ _errorData.Count);
	}
	/// <summary>
	/// 单元点击按钮用来创建按钮
	/// </summary>
	public void UnitOnClick()
	{
		GameObject _orUnit = Instantiate(Resources.Load<GameObject>("Prefabs/unitPanel"));
		_orUnit.name = "unitPanel";
		 _orUnit.transform.SetParent(GameObject.Find("wrongInterfacePanel").transform, false);
		_orUnit.transform.localScale = new Vector3(1, 1, 1);
		_orUnit.GetComponent<UnitError>().RefTextData(_theDataList);
	}
}
