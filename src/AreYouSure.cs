/*
 * Shows a two-choice confirmation: each Update sets the sprite for the hovered button and records
 * a click on the first or second button as 1 or 2. Callers poll Check_And_Close, which returns 0
 * until a choice exists, then returns it and flags closing, so the next Update destroys the
 * children and this object.
 */
using UnityEngine;

public class AreYouSure : MonoBehaviour
{
    public Button[] buttons;

    public Sprite[] spriteList;

    SpriteRenderer spriteRenderer;
    int sure = 0;

    bool closing = false;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        bool mouseOver = false;
        for (int i = 0; i < buttons.Length; i++) {
            if (buttons[i].MouseOver()) {
                mouseOver = true;
                // spriteList needs one more entry than buttons, because index 0 is the idle
                // sprite.
                spriteRenderer.sprite = spriteList[i+1];
                if (buttons[i].Clicked()) {
                    if (i == 0) {
                        sure = 1;
                    } else if (i == 1) {
                        sure = 2;
                    }
                }
            }
        }
        if (!mouseOver) {
            spriteRenderer.sprite = spriteList[0];
        }
        if (closing) {
            Close();
        }
    }

    public int Check_And_Close() {
        if (sure == 0) {
            return 0;
        }
        closing = true;
        return sure;
    }

    public void Close() {
        for (int i = 0; i < transform.childCount; i++) {
            Object.Destroy(transform.GetChild(i).gameObject);
        }
        Object.Destroy(gameObject);
    }
}
