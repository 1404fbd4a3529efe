/*
 * Each unit cell keeps the index given to RefTextData and, when its toggle changes, sends that
 * index by SendMessage to the object named unitPanel as a selection or deselection.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 功能描述: 练习册主界面中单元Cell的选择
/// </summary>
public class UnitTitlehoose : MonoBehaviour {
    int _index = 0;
    public Toggle _unitToggle;

    public void RefTextData(int _Data) {
        _index = _Data;
    }
    /// <summary>
    /// 判断选中还是不选中
    /// </summary>
    public void ToggleIsOn() {
        if(_unitToggle.isOn) {
            GameObject.Find("unitPanel").SendMessage("SelectedUnitToggle", _index);
        } else {
            GameObject.Find("unitPanel").SendMessage("UnselectedCellToggle", _index);
        }
    }
}
