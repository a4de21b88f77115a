using UnityEngine;

/// <summary>
/// Has no behaviour; the component does nothing at runtime.
/// </summary>
public class CameraSystem : MonoBehaviour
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
