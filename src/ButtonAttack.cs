/*
 * Raises isAttack when the button is clicked; nothing in this class clears it.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonAttack : MonoBehaviour
{
    public Button button;
    public bool isAttack;

    private void Start()
    {
        button.onClick.AddListener(Click);    
    }

    private void Click()
    {
        isAttack = true;
    }
}
