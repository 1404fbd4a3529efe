using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Creates one entry under "Content_2" for each volumeText index from 5 to the end (5–11 with
/// twelve labels) when enabled, and destroys them when disabled. The entry names keep the real
/// index so TitleContorl shows the matching heading and logo.
/// </summary>
public class VolumeTwo : MonoBehaviour
{
    private List<GameObject> titleChilds = new List<GameObject>();

    void OnEnable()
    {
        InitChilds();
    }
    private void DeleteChilds()
    {
        for (int i = 0; i < titleChilds.Count; i++)
        {
            Destroy(titleChilds[i]);
        }
        titleChilds.Clear();
    }
    private void InitChilds()
    {
        // Starts at 5 so these entries continue the numbering from VolumeOne's 0–4.
        for (int j = 5; j < Utils.volumeText.Length; j++)
        {
            GameObject titleObj = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/titlePrefabs"));
            titleObj.transform.SetParent(GameObject.Find("Content_2").transform, false);
            titleObj.transform.localScale = new Vector3(1f, 1f, 1f);
            titleObj.name = "titlePrefabs_" + j;
            titleObj.GetComponent<TitleContorl>().GetValueFromVolume(gameObject.name);//父物体的Volume的名称
            titleChilds.Add(titleObj);
        }
    }
    void OnDisable()
    {
        DeleteChilds();
    }
}
