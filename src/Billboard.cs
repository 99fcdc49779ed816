using UnityEngine;

public class Billboard : MonoBehaviour
{
    Camera _camera;
    
    // Use this for initialization
    void Start()
    {
        _camera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        if (_camera == null)
            return;

        // The camera's up axis is passed so the object rolls with the camera as well as facing it.
        Vector3 up = _camera.transform.rotation * Vector3.up;
        transform.LookAt(transform.position + (_camera.transform.rotation * Vector3.forward), up);
    }
}
