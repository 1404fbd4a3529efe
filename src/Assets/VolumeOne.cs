using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Creates five unit entries under "Content" each time it is enabled, named titlePrefabs_0 to
/// titlePrefabs_4 so TitleContorl can parse the index. It destroys them when disabled, so enabling
/// it again does not pile up duplicates.
/// </summary>
public class VolumeOne : MonoBehaviour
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
        for (int i = 0; i < 5; i++)
        {
            GameObject titleObj = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/titlePrefabs"));
            titleObj.transform.SetParent(GameObject.Find("Content").transform, false);
            titleObj.transform.localScale = new Vector3(1f, 1f, 1f);
            titleObj.name = "titlePrefabs_" + i;
            // Passes this object's name before the entry's Start runs, which uses it to find the
            // ToggleGroup.
            titleObj.GetComponent<TitleContorl>().GetValueFromVolume(gameObject.name);//父物体的Volume的名称
            titleChilds.Add(titleObj);
        }
    }
    void OnDisable()
    {
        DeleteChilds();
    }
}
