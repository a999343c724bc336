using UnityEngine;

public class iPath : iTweenPath
{
    public GameObject refObject;

    public bool isLooped;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
