/*
 * Turns a radiator knob with horizontal mouse drags. A press over the knob starts a drag, and
 * Update grows the pending turn from the drag offset and maps the clamped total turn onto a
 * sprite. Reaching sprite 2 starts a half-second wait that ends in Kill. The pending turn is
 * folded into the stored total only when the cursor leaves the knob.
 */
using UnityEngine;

public class RadiatorKnob : MonoBehaviour
{
    public Sprite[] sprites;

    bool mouseOver;
    bool screwing;
    /// <summary>
    /// Committed turn from finished drags, updated only by OnMouseExit.
    /// </summary>
    float screwedness = 0; //0 - 2.1f
    /// <summary>
    /// Turn from the current drag, still pending until the cursor leaves the knob.
    /// </summary>
    float thisScrewedness = 0;
    Vector3 startPos;
    SpriteRenderer spriteRenderer;

    bool waiting;
    float waitTimer;
    float waitTime = .5f;

    /// <summary>
    /// Picks the drag direction and the sprite mapping, and is changed by Set_Cold and Set_Hot.
    /// </summary>
    bool cold = true;


    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }


    private void Update()
    {
        if (!waiting)
        {
            if (mouseOver)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    screwing = true;
                    startPos = Input.mousePosition;
                }
            }
            if (screwing)
            {
                if (Input.GetMouseButton(0))
                {
                    if (cold)
                    {
                        // Each frame this adds the whole offset from the press point, not the
                        // movement since the last frame, so holding 300 pixels left of it adds 0.1
                        // per frame.
                        thisScrewedness += (startPos.x - Input.mousePosition.x)/3000;
                    }
                    else
                    {
                        thisScrewedness += (Input.mousePosition.x - startPos.x) / 3000;
                    }
                }
            }
            float totalScrewedness = screwedness + thisScrewedness;
            if (totalScrewedness > 2.1f)
            {
                totalScrewedness = 2.1f;
            }
            else if (totalScrewedness < 0)
            {
                totalScrewedness = 0;
            }
            int currentSprite;
            if (cold)
            {
                // Each 0.3 of turn steps one sprite, wrapping every three: a total of 0.65 gives
                // (int)2.16 = 2, which starts the wait.
                currentSprite = (int)(totalScrewedness / 0.3f) % 3;
            }
            else
            {
                // Counts down from 3, so a total below 0.3 uses sprites[3], and a total from 0.3
                // to 0.6 gives 2.
                currentSprite = 3 - (int)(totalScrewedness / 0.3f) % 3;
            }
            spriteRenderer.sprite = sprites[currentSprite];
            // Once waiting is set, input is ignored until Kill runs after waitTime.
            if (currentSprite == 2)
            {
                waiting = true;
            }
        }
        else
        {
            waitTimer += Time.deltaTime;
            if (waitTimer >= waitTime)
            {
                Kill();
            }
        }
    }


    public void Set_Cold()
    {
        spriteRenderer.sprite = sprites[0];
        cold = true;
    }


    public void Set_Hot()
    {
        spriteRenderer.sprite = sprites[2];
        cold = false;
    }


    /// <summary>
    /// Releases the shared busy and event flags, ends the radiator adjustment, then destroys the
    /// first two children and this object, so the knob needs at least two children.
    /// </summary>
    void Kill()
    {
        objectHelper.busy = false;
        objectHelper.eventWaiting = false;
        objectHelper.radiator.Finish_Adjusting();
        objectHelper.guy.Set_Forward_Sprites();
        Destroy(transform.GetChild(0).gameObject);
        Destroy(transform.GetChild(1).gameObject);
        objectHelper.Enable_Scene();
        Destroy(this.gameObject);
    }


    private void OnMouseEnter()
    {
        mouseOver = true;
    }


    /// <summary>
    /// Leaving the knob ends the drag and commits the pending turn, clamped to the same 0 to 2.1
    /// range. Releasing the button without leaving keeps the turn pending.
    /// </summary>
    private void OnMouseExit()
    {
        mouseOver = false;
        screwing = false;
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
