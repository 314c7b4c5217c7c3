/*
 * Lets the player go to work at the desk. Hovering shows the high sprite and a click sends
 * objectHelper.guy to the desk, both only while objectHelper.afk is set and objectHelper.busy is
 * clear. It also runs the same glitch flicker as the other props, starting once
 * gameManager.Glitching(glitchStart) first returns true and repeating every 4.3 s.
 */
using UnityEngine;

public class Computer : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    Sprite normal;
    public Sprite high;
    bool mouseOver;

    public Sprite glitchSprite;
    float glitchTimer = 0;
    public float glitchStart = 1;
    public float glitchPeriod = 4.3f;
    bool glitching = false;

    bool flicking = false;
    float flickTime = .1f;

    // Start is called before the first frame update
    void Start()
    {
        
        spriteRenderer = GetComponent<SpriteRenderer>();
        normal = spriteRenderer.sprite;
    }

    // Update is called once per frame
    void Update()
    {
        Glitch_Check();
        if (mouseOver && Input.GetMouseButtonDown(0) && objectHelper.afk && !objectHelper.busy)
        {
            // objectHelper.start picks WalkToDeskWithCup over WalkToDesk.
            if (objectHelper.start)
            {
                objectHelper.guy.WalkToDeskWithCup();
            }
            else
            {
                objectHelper.guy.WalkToDesk();
            }
        }
    }

    void OnMouseEnter()
    {
        if (objectHelper.afk && !objectHelper.busy)
        {
            spriteRenderer.sprite = high;
        }
        mouseOver = true;
    }

    void OnMouseExit()
    {
        // Restores unconditionally, so leaving during a glitch flick also ends the glitch sprite
        // early.
        spriteRenderer.sprite = normal;
        mouseOver = false;
    }

    /// <summary>
    /// True only on the frame the left button goes down while hovering; unlike Update, it ignores
    /// afk and busy.
    /// </summary>
    public bool Clicked()
    {
        if(mouseOver && Input.GetMouseButtonDown(0))
        {
            return true;
        }
        return false;
    }

    void Glitch_Check()
    {
        if (!glitching)
        {
            if(objectHelper.gameManager.Glitching(glitchStart))
            {
                glitching = true;
            }
        }
        if(glitching && flicking == false)
        {
            glitchTimer += Time.deltaTime;
            // Same two-phase timer as the other props: 4.3 s showing the normal sprite, then 0.1 s
            // showing glitchSprite.
            if(glitchTimer >= glitchPeriod)
            {
                objectHelper.gameManager.glitchPlayer.Play();
                spriteRenderer.sprite = glitchSprite;
                
                glitchTimer = 0;
                flicking = true;
            }
        }
        else if (glitching && flicking == true)
        {
            glitchTimer += Time.deltaTime;
            if (glitchTimer >= flickTime)
            {
                spriteRenderer.sprite = normal;

                glitchTimer = 0;
                flicking = false;
            }
        }
    }
}
