/*
 * Selects a material by this object's position among its siblings, then makes the forgingManager
 * two levels up refresh.
 */
using UnityEngine;

/// <summary>
/// 点击材料
/// </summary>
public class ClickItem : MonoBehaviour
{

    public void OnClick()
    {
        transform.parent.parent.GetComponent<forgingManager>().ItemId = transform.GetSiblingIndex();
        transform.parent.parent.GetComponent<forgingManager>().Refresh();
    }
}
