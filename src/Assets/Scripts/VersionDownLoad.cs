using UnityEngine;
using UnityEngine.UI;


public enum Symbol
{
	Less,
	equal,
	more,
	defult
}


/// <summary>
/// 下载对应 挂载在每个下载按钮上
/// </summary>
public class VersionDownLoad : MonoBehaviour
{

	/// <summary>
	/// 所有按钮
	/// </summary>
	public GameObject[] downBtn;

	string downWay = "http://downloads.example:8090/download/";
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	

}
