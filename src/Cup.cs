/*
 * Runs the shared glitch flicker for the cup every 4 s after gameManager.Glitching(glitchStart)
 * first returns true, and holds the cup in one place whenever it has no parent.
 */
using UnityEngine;

public class Cup : MonoBehaviour
{
    public Sprite glitchSprite;
    public Sprite normal;
    float glitchTimer = 0;
    public float glitchStart = 1;
    public float glitchPeriod = 4;
    bool glitching = false;

    bool flicking = false;
    float flickTime = .1f;
    bool detached = false;

    SpriteRenderer spriteRenderer;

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
        // While unparented and not detached, the cup snaps to (-7.25, 0.5, 0) with zero rotation
        // every frame, so any other movement is undone on the next frame.
        if(transform.parent == null && !detached)
        {
            transform.position = new Vector3(-7.25f, 0.5f, 0);
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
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
        if (glitching && flicking == false)
        {
            glitchTimer += Time.deltaTime;
            // glitchTimer counts both the 4 s wait and the 0.1 s flick, resetting at each switch.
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
