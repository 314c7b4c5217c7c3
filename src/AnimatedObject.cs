using UnityEngine;

public class AnimatedObject : MonoBehaviour {
    public Sprite[] sprites;

    float timer = 0;

    int frame = 0;

    SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start() {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update() {
        timer += Time.deltaTime;
        // Advances one frame per animation interval; the timer restarts at zero, so time beyond
        // the interval is dropped.
        if (timer > objectHelper.animationRate) {
            frame += 1;
            if (frame == sprites.Length) {
                frame = 0;
            }
            spriteRenderer.sprite = sprites[frame];
            timer = 0;
        }
    }
}
