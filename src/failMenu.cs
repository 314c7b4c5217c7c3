/*
 * Drives a menu whose single sprite shows which button the cursor is over, and acts on clicks: the
 * first button resets the game and loads scene 1, and the second loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class failMenu : MonoBehaviour
{
    public Button[] buttons;
    public Sprite[] spriteList;
    public Sprite[] winSpriteList;

    SpriteRenderer spriteRenderer;


    private void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }


    private void Update()
    {
        bool overButton = false;
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].MouseOver())
            {
                overButton = true;
                // spriteList[0] is the idle image, so button i shows entry i + 1 and the list
                // needs buttons.Length + 1 entries.
                spriteRenderer.sprite = spriteList[i + 1];
                if (buttons[i].Clicked())
                {
                    if (i == 0)
                    {
                        objectHelper.Reset_Game();
                        SceneManager.LoadScene(1);
                    }
                    else if (i == 1)
                    {
                        SceneManager.LoadScene(0);
                    }
                }
            }
        }
        if (!overButton)
        {
            spriteRenderer.sprite = spriteList[0];
        }
    }


    public void Set_Win()
    {
        // The winning art must hold as many entries as spriteList.
        spriteList = winSpriteList;
    }


    public void Close()
    {
        // Destroy is deferred to the end of the frame, so childCount and the indexes stay stable
        // through the loop.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        objectHelper.gameManager.inMenu = false;
        objectHelper.Enable_Scene();
        Destroy(this.gameObject);
    }
}
