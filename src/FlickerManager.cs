/*
 * Every interval (0.1 s), this shows two different sprites from the first three of sprites, one on
 * this renderer and one on the first child's. It also rolls a new translucent white whose alpha
 * lies between 0.25 and 0.35. Other objects read that colour through Get_Color.
 */
using UnityEngine;

public class FlickerManager : MonoBehaviour
{
    private float interval = 0.1f;
    private float timer;
    public Sprite[] sprites;
    private SpriteRenderer spriteRenderer;
    private SpriteRenderer childSpriteRenderer;
    /// <summary>
    /// Keeps alpha 0.3 until the first tick replaces it.
    /// </summary>
    private Color color = new Color(1f, 1f, 1f, 0.3f);
    
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Requires a first child that carries a SpriteRenderer.
        childSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= interval) {
            color = new Color(1f, 1f, 1f, Random.Range(0.25f, 0.35f));
            int i1 = Random.Range(0, 3);
            // i1 is 0 to 2, and the integer Random.Range excludes its maximum, so i2 adds 1 or 2
            // and the wrap below keeps it different from i1. For example, i1 2 plus 2 gives 4,
            // which wraps to 1.
            int i2 = i1 + Random.Range(1, 3);
            if (i2 == 3) i2 = 0;
            else if (i2 == 4) i2 = 1;
            
            spriteRenderer.sprite = sprites[i1];
            childSpriteRenderer.sprite = sprites[i2];
            timer = 0f;
        }
    }

    public Color Get_Color() {
        return color;
    }
}
