/*
 * Runs a drag-to-turn light bulb puzzle. Holding the mouse on the bulb and dragging right unscrews
 * it, lowering it and stepping through screwSprites. Past a depth of 2 it hides for one second and
 * comes back showing the screw prompt. Dragging left then screws it in; at depth 0 it shows
 * onSprite, and one second later Kill hands control back through objectHelper and destroys the
 * bulb. Depth is screwedness, committed on mouse exit, plus thisScrewedness, the drag in progress.
 */
using UnityEngine;

public class Bulb : MonoBehaviour
{
    bool mouseOver;
    bool screwing;
    Vector3 startPos;
    float screwedness;
    float thisScrewedness;
    float startY;
    bool swapped;
    bool swapping;
    float swapTime = 1f;
    float swapTimer;

    public Sprite screwText;
    public Sprite unscrewText;
    public Sprite[] screwSprites;
    public Sprite onSprite;

    SpriteRenderer spriteRenderer;
    SpriteRenderer textSpriteRenderer;

    bool on;
    float onTimer;
    float onTime = 1f;

    // Start is called before the first frame update
    void Start()
    {
        startY = transform.position.y;
        spriteRenderer = GetComponent<SpriteRenderer>();
        textSpriteRenderer = transform.GetChild(3).GetComponent<SpriteRenderer>();

        textSpriteRenderer.sprite = unscrewText;
    }

    // Update is called once per frame
    void Update()
    {
        if (!on)
        {
            if (mouseOver && Input.GetMouseButtonDown(0) && !swapping)
            {
                screwing = true;
                startPos = Input.mousePosition;
            }
            if (screwing && Input.GetMouseButton(0))
            {
                // Adds the whole offset from the press point every frame, not that frame's
                // movement. Holding 200 px right of startPos adds 0.1 per frame, so the 2.1 cap is
                // reached in about 21 frames.
                thisScrewedness += (Input.mousePosition.x - startPos.x) / 2000f;
            }

            float totalScrewedness = screwedness + thisScrewedness;
            
            if(totalScrewedness > 2.1f)
            {
                totalScrewedness = 2.1f;
            }
            else if(totalScrewedness < 0)
            {
                totalScrewedness = 0;
            }
            transform.position = new Vector3(transform.position.x, startY - totalScrewedness, 0);

            // Picks a frame every 0.3 of depth and wraps every four: depth 1.0 gives 3, 1.25 gives
            // 0, and the 2.1 cap gives 3, so screwSprites needs at least four entries.
            int spriteN = (int)(totalScrewedness / 0.3f) % 4;
            spriteRenderer.sprite = screwSprites[spriteN];
        }

        // Uses the unclamped sum, so a long drag can pass these thresholds before the clamped
        // position shows it.
        if(!swapped && screwedness + thisScrewedness > 2f)
        {
            Swap();
        }
        else if(swapped && screwedness + thisScrewedness <= 0f)
        {
            on = true;
            spriteRenderer.sprite = onSprite;
        }

        if (swapping)
        {
            swapTimer += Time.deltaTime;
            if(swapTimer >= swapTime)
            {
                swapping = false;
                swapped = true;
                swapTimer = 0;
                spriteRenderer.enabled = true;
                textSpriteRenderer.sprite = screwText;
                textSpriteRenderer.enabled = true;
            }
        }

        if (on)
        {
            onTimer += Time.deltaTime;
            if (onTimer >= onTime)
            {
                Kill();
            }
        }
    }

    void Swap()
    {
        swapping = true;
        spriteRenderer.enabled = false;
        textSpriteRenderer.enabled = false;
    }

    void Kill()
    {
        objectHelper.busy = false;
        objectHelper.lightbulb.Fix_Bulb();
        objectHelper.guy.Set_Forward_Sprites();

        Destroy(transform.GetChild(0).gameObject);
        Destroy(transform.GetChild(1).gameObject);
        Destroy(transform.GetChild(2).gameObject);
        objectHelper.Enable_Scene();
        Destroy(gameObject);
    }

    void OnMouseEnter()
    {
        mouseOver = true;
    }

    void OnMouseExit()
    {
        mouseOver = false;
        screwing = false;
        // A new press while still hovering keeps thisScrewedness, so drag progress is only folded
        // in and reset here.
        screwedness += thisScrewedness;
        if (screwedness > 2.1f)
        {
            screwedness = 2.1f;
        }
        else if (screwedness < 0)
        {
            screwedness = 0;
        }
        thisScrewedness = 0;
    }
}
