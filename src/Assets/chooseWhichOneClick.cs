using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// NewTitle maps a unit index to one chooseChild panel, shows only that panel and sets the heading.
/// Units 0, 1 and 2 map to panels 0, 1 and 2, unit 4 to 3, unit 6 to 4 and unit 7 to 5. Any other
/// index only updates currentTitleIndex.
/// </summary>
public class chooseWhichOneClick : MonoBehaviour
{

    public GameObject[] chooseChild;
    public Text title;
    private int currentTitleIndex;

    public void NewTitle(int index)
    {
        Debug.Log(index);
        currentTitleIndex = index;
        switch (index)
        {
            case 0:
                ChooseChildSetActive(0);
                break;
            case 1:
                ChooseChildSetActive(1);
                break;
            case 2:
                ChooseChildSetActive(2);
                break;
            case 4:
                ChooseChildSetActive(3);
                break;
            case 6:
                ChooseChildSetActive(4);
                break;
            case 7:
                ChooseChildSetActive(5);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Any index at or past chooseChild.Length leaves every panel hidden.
    /// </summary>
    private void ChooseChildSetActive(int index)
    {
        // Uses the unit index stored by NewTitle, not the panel index, so unit 6 shows
        // volumeText[6] with panel 4.
        title.text = Utils.volumeText[currentTitleIndex];
        for (int i = 0; i < chooseChild.Length; i++)
        {
            if (i == index)
            {
                chooseChild[i].SetActive(true);
            }
            else
            {
                chooseChild[i].SetActive(false);
            }
        }
    }

    public void CloseAndDestory()
    {
        Destroy(gameObject);
    }

}
