using UnityEngine;
/// <summary>
/// Empty placeholder page with no behaviour yet.
/// </summary>
public class MapPage10 : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
