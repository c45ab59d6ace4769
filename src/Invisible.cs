using UnityEngine;


/// <summary>
/// Has no behaviour; attaching it only adds the component.
/// </summary>
public class Invisible : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
