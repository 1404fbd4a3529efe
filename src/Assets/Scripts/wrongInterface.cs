/*
 * Rebuilds the error-book list each time the panel is enabled. Rows spawned earlier are destroyed
 * first. If Utils.errorDataList has entries, they are grouped by errorTitleIndex in the order of
 * Utils.volumeText, with one unitPrefab row per non-empty group, each given its records through
 * UnitPre.RefTextData. With no records, the chapter panel is hidden and the tips object is shown
 * instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class wrongInterface : MonoBehaviour
{
    public GameObject _chapterPanel;
    public GameObject _tips;

    private GameObject errorContent;
    private int num = 0;
    //错题单元的列表
    private List<GameObject> errorDataChilds = new List<GameObject>();
    
    private void Awake()
    {
        // Found in Awake, which runs before the first OnEnable.
        errorContent = GameObject.Find("Content_Wrong");
    }

    private void OnEnable()
    {
        InitErrorData();
    }

    //初始化错题信息
    private void InitErrorData()
    {
        DeleteChilds();
        if(Utils.errorDataList.Count > 0)
        {
            _chapterPanel.SetActive(true);
            _tips.SetActive(false);
            SortTheData();
        }
        else
        {
            _chapterPanel.SetActive(false);
            _tips.SetActive(true);
        }
    }

    //排序数据
    private void SortTheData()
    {
        int dataLength = Utils.errorDataList.Count;
        num = 0;
        // Only indexes 0..volumeText.Length-1 are scanned, so records with an errorTitleIndex
        // outside that range are not shown. The content height is 150 per group; for example, 3
        // groups give 450.
        for (int i = 0; i < Utils.volumeText.Length; i++)
        {
            List<ErrorData> tempErrorList = new List<ErrorData>();
            for (int j = 0; j < dataLength; j++)
            {
                if(i == Utils.errorDataList[j].errorTitleIndex)
                {
                    tempErrorList.Add(Utils.errorDataList[j]);
                }
            }
            if (tempErrorList.Count > 0)
            {
                num++;
                CreateErrorUnit(tempErrorList);
            }
        }
        errorContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0,150*num);
    }

    //构建错题单元
    private void CreateErrorUnit(List<ErrorData> DataList)
    {
        GameObject prefab = Resources.Load<GameObject>("Prefabs/unitPrefab");
        GameObject unitGameObj = Instantiate(prefab);
        unitGameObj.transform.SetParent(errorContent.transform, false);
        unitGameObj.transform.localPosition = new Vector3(0, 0, 0);
        unitGameObj.transform.localScale = new Vector3(1, 1, 1);
        //调用错题单元的方法，传入按单元排序的数据
        unitGameObj.GetComponent<UnitPre>().RefTextData(DataList);
        errorDataChilds.Add(unitGameObj);
    }

    private void DeleteChilds()
    {
        for (int i = 0; i < errorDataChilds.Count; i++)
        {
            // Destroy takes effect at the end of the frame, but the list is cleared now so the
            // rebuild starts empty.
            Destroy(errorDataChilds[i]);
        }
        errorDataChilds.Clear();
    }
}
