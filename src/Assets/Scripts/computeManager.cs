/*
 * Chooses which exercise panel to show at scene start, activating exactly one of the error,
 * unit-conversion or number panels, and shows the draft panel on request.
 */
using UnityEngine;

public class computeManager : MonoBehaviour {
    public GameObject numCompute;
    public GameObject unitConversion;
    public GameObject errorCompute;
    public GameObject tipsPanel;
    public GameObject draftPanel;

    void Start() {
        if (Utils.isError) {
            errorCompute.SetActive(true);
        }
        else {
            //单位换算
            if (Utils.topicTitleIndex == 30 || Utils.topicTitleIndex == 31|| Utils.topicTitleIndex == 104) {
                unitConversion.SetActive(true);
            }
            else {
                numCompute.SetActive(true);
            }
        }
    }

    public void DraftBtn() {
        draftPanel.SetActive(true);
    }
}
