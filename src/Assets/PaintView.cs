using UnityEngine;

/// <summary>
/// Draws freehand strokes with the left mouse button; each press spawns its own brush object,
/// tracked in lineInfo.
/// </summary>
public class PaintView : MonoBehaviour {
    // 绘制的笔刷
    private GameObject clone;
    // 线性绘制组件
    private LineRenderer line;
    // 点下标记
    private int index;
    // 资源预设
    private GameObject tf;
    // 集合 -- 用来保存每一笔的容器
    System.Collections.Generic.List<GameObject> lineInfo;
	// Start is called before the first frame update
	void Start () {
        lineInfo = new System.Collections.Generic.List<GameObject>();
        tf = Resources.Load<GameObject>("Prefabs/PaintBrush");
    }

    /// <summary>
    /// 判断鼠标操作
    /// </summary>
    void Update () {
        // 鼠标按下
        if (Input.GetMouseButtonDown(0)) {
            // 生成笔刷
            clone = Instantiate(tf, tf.transform.position, transform.rotation);
            // 获得笔刷中的线性绘制组件
            line = clone.GetComponent<LineRenderer>();
            // 设置线性绘制组件的宽度
            line.startWidth = 0.05f;
            // The point count restarts with every stroke.
            index = 0;
            lineInfo.Add(clone);
        }
        // 鼠标移动
        if (Input.GetMouseButton(0)) {
            // Adds one point per frame while the button is held, placed 15 units in front of
            // Camera.main.
            index++;
            line.positionCount = index;
            // 绘制线段
            line.SetPosition(index - 1, Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 15)));

        }
    }

    /// <summary>
    /// 清理
    /// </summary>
    public void ClearLine() {
        for (int i = 0; i < lineInfo.Count; i++) {
            Destroy(lineInfo[i]);
        }
        // Empties the list once the objects are destroyed, so they are not destroyed twice.
        lineInfo.Clear();
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Close() {
        ClearLine();
        gameObject.SetActive(false);
    }
}
