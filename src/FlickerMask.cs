using UnityEngine;

public class FlickerMask : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // This copies the shared flicker colour every frame. Depending on Update order it may be a
        // frame behind.
        spriteRenderer.color = objectHelper.flickerManager.Get_Color();
    }
}
