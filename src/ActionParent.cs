using UnityEngine;

/// <summary>
/// Base for spawn groups; its Start and Update are empty.
/// </summary>
public class ActionParent : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
