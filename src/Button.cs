using UnityEngine;

public class Button : MonoBehaviour
{
    bool mouseOver;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// True only on the frame the left button goes down while the cursor is over this collider.
    /// </summary>
    public bool Clicked()
    {
        if (mouseOver && Input.GetMouseButtonDown(0))
        {
            return true;
        }
        return false;
    }

    public bool MouseOver()
    {
        return mouseOver;
    }

    void OnMouseEnter()
    {
        mouseOver = true;
    }

    void OnMouseExit()
    {
        mouseOver = false;
    }
}
