using UnityEngine;

/// <summary>
/// Holds an audio reference only.
/// </summary>
public class AiSignal : MonoBehaviour
{

    public AudioSource Signal;


    // Use this for initialization
    void Start()
    {
        

    }

    
}
