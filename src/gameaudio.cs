using UnityEngine;

/// <summary>
/// This is empty and has no behaviour yet. It may still be attached in scenes, so keep the class.
/// </summary>
public class gameaudio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
