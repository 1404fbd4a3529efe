using System.Collections.Generic;
using UnityEngine;

public class wrongInterface : MonoBehaviour
{
    public GameObject _chapterPanel;
    public GameObject _tips;

    private GameObject errorContent;
    private int num = 0;
    //é¢é砦¸æ°é
    private List<GameObject> errorDataChilds = new List<GameObject>();
    
    private void Awake()
    {
        errorContent = GameObject.Find("Content_Wrong");
    }

    private void OnEnable()
    {
        InitErrorData();
    }

    //åå§åé¢çä¿¡æ¯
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

    //æåºæ°æ®
    private void SortTheData()
    {
        int dataLength = Utils.errorDataList.Count;
        num = 0;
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

    //æå»ºé¢éé¡¹
    private void CreateErrorUnit(List<ErrorData> DataList)
    {
        GameObject prefab = Resources.Load<GameObject>("Prefabs/unitPrefab");
        GameObject unitGameObj = Instantiate(prefab);
        unitGameObj.transform.SetParent(errorContent.transform, false);
        unitGameObj.transform.localPosition = new Vector3(0, 0, 0);
        unitGameObj.transform.localScale = new Vector3(1, 1, 1);
        //è°ç¨éé¢é¡¹æ¹æ³ï¼ä¼ å¥å¹´çº§å­¦ææåºçæ°æ®
        unitGameObj.GetComponent<UnitPre>().RefTextData(DataList);
        errorDataChilds.Add(unitGameObj);
    }

    private void DeleteChilds()
    {
        for (int i = 0; i < errorDataChilds.Count; i++)
        {
            Destroy(errorDataChilds[i]);
        }
        errorDataChilds.Clear();
    }
}
