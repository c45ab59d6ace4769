/*
 * On click, when this object's BagId holds something, hands it to the Operation on Use and shows
 * Use. Refresh is sent to Use either way.
 */
using UnityEngine;

public class isClickWQ : MonoBehaviour
{
    public WQSZ wQSZ;
    public BagId WQ;
    public 属性 man;
    private int id;
    public GameObject Use;
    private void Start()
    {
        gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(SetWQ);
    }
    public void SetWQ()
    {
        if (!GetComponent<BagId>().isNone)
        {
            Use.GetComponent<Operation>().bagId = GetComponent<BagId>();
            Use.SetActive(true);
        }
        Use.SendMessage("Refresh");
    }
}
