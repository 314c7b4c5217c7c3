/*
 * Makes the chair flicker. Once gameManager.Glitching(glitchStart) first returns true, every
 * glitchPeriod seconds it plays glitchPlayer and shows glitchSprite for 0.1 s, then restores the
 * sprite captured in Start.
 */
using UnityEngine;

public class Chair : MonoBehaviour
{
    public Sprite glitchSprite;
    public Sprite normal;
    float glitchTimer = 0;
    public float glitchStart = 41;
    public float glitchPeriod = 5;
    bool glitching = false;

    bool flicking = false;
    float flickTime = .1f;

    SpriteRenderer spriteRenderer;
    
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Overwrites the inspector value, so the restored sprite is whatever the renderer showed
        // at start.
        normal = spriteRenderer.sprite;
    }

    // Update is called once per frame
    void Update()
    {
        Glitch_Check();
    }

    void Glitch_Check()
    {
        if (!glitching)
        {
            if (objectHelper.gameManager.Glitching(glitchStart))
            {
                glitching = true;
            }
        }
        // One timer serves both phases and resets at each switch, for example 5 s waiting, then
        // 0.1 s glitched.
        if (glitching && flicking == false)
        {
            glitchTimer += Time.deltaTime;
            if (glitchTimer >= glitchPeriod)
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
