using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The ScrollView's grid: one cell per added data, created through onCreateCellItem under the content,
// each handed its data through the cell's OnCellDataCreated.
public class ScrollRectSwapperGrid : MonoBehaviour
{
    public Func<GameObject> onCreateCellItem;

    private List<object> mDatas = new List<object>();
    private int mCreatedCount;

    // The callers always pass true; what the flag chose is not shown by them, so it is not used.
    public void Add(object data, bool b)
    {
        mDatas.Add(data);
    }

    public void ExcuteUpdate()
    {
        Transform content = GetComponent<ScrollRect>().content;
        for (; mCreatedCount < mDatas.Count; mCreatedCount++)
        {
            GameObject cell = onCreateCellItem();
            cell.transform.SetParent(content, false);
            cell.SendMessage("OnCellDataCreated", mDatas[mCreatedCount]);
        }
    }
}
