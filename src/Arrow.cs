using UnityEngine;

/// <summary>
/// Keeps the arrow at the rotation it had at Start.
/// </summary>
public class Arrow : MonoBehaviour
{
    Quaternion iniRot;
    Vector3 iniPos;

    // Start is called before the first frame update
    void Start()
    {
        iniRot = transform.rotation;
        iniPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs after every Update, so any rotation applied this frame is undone before rendering.
    /// </summary>
    void LateUpdate()
    {
        transform.rotation = iniRot;
    }
}
