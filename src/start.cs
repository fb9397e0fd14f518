using UnityEngine;

/// <summary>
/// This has no behaviour. Removing it would break any scene that still refers to this component.
/// </summary>
public class start : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
