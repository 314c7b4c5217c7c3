/*
 * Drives the visitor who comes to the door. Walk_To_Door looks up the conversation's character
 * name, loads that character's front, side and arm sprites, and plays the walking or floating
 * animation. Ring_Doorbell later switches to the front pose and opens the door conversation with
 * the same index. The sprite source Set_Character uses depends on the scene prepared in Start, so
 * the two must agree. Walk_To_Door must run before Ring_Doorbell, because it stores conversationN.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Character : MonoBehaviour
{
    Sprite sideSprite;
    Sprite armSprite;
    public Sprite frontSprite;
    public Sprite frontFlickerSprite;
    SpriteRenderer spriteRenderer;
    SpriteRenderer armSpriteRenderer;
    SpriteRenderer flickerSpriteRenderer;
    Animator animator;
    public Sprite[] spriteSets;
    Sprite[][] spriteSheets;
    bool isAcolyte = false;
    bool isDeliveryman = false;
    public bool active = false;
    int conversationN;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        armSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        // The past scene adds a flicker overlay on child 1; the other two scenes instead group
        // spriteSets into front, side and arm triples.
        if(SceneManager.GetActiveScene() == SceneManager.GetSceneByName("past"))
        {
            flickerSpriteRenderer = transform.GetChild(1).GetComponent<SpriteRenderer>();
        }
        else if(SceneManager.GetActiveScene() == SceneManager.GetSceneByName("present"))
        {
            spriteSheets = new Sprite[][] { new Sprite[0], new Sprite[0], new Sprite[0], new Sprite[0], new Sprite[0] };
            for (int i = 0; i < 5; i++)
            {
                // Sheet i takes spriteSets 3i to 3i+2, so the present scene needs 15 entries;
                // sheet 4, for example, is entries 12 to 14.
                spriteSheets[i] = new Sprite[] { spriteSets[i * 3], spriteSets[i * 3 + 1], spriteSets[i * 3 + 2] };
            }
        }
        else if(SceneManager.GetActiveScene() == SceneManager.GetSceneByName("future"))
        {
            // The future scene builds only sheet 0, from the first three entries.
            spriteSheets = new Sprite[][] { new Sprite[0] };
            for (int i = 0; i < 1; i++)
            {
                spriteSheets[i] = new Sprite[] { spriteSets[i * 3], spriteSets[i * 3 + 1], spriteSets[i * 3 + 2] };
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Walk_To_Door(int N)
    {
        conversationN = N;
        Set_Character(DialogueHelper.characters[conversationN]);
        active = true;
        armSpriteRenderer.enabled = true;
        spriteRenderer.sprite = sideSprite;
        armSpriteRenderer.sprite = armSprite;
        // Only set in the past scene; clearing it hides the flicker while walking.
        if(flickerSpriteRenderer != null)
        {
            flickerSpriteRenderer.sprite = null;
        }
        if (isAcolyte)
        {
            animator.Play("Floating");
        }
        else
        {
            animator.Play("NPCWalking");
        }
    }

    public void Ring_Doorbell()
    {
        animator.Play("Standing");
        armSpriteRenderer.enabled = false;
        spriteRenderer.sprite = frontSprite;
        if(flickerSpriteRenderer != null)
        {
            print("YES");
            flickerSpriteRenderer.sprite = frontFlickerSprite;
        }
        // Passes on the index stored by Walk_To_Door.
        objectHelper.door.Activate(conversationN);
    }

    public void Set_Character(string character)
    {
        // Flags reset first, so a name with no branch, such as "Caller", clears them but keeps the
        // previous sprites.
        isAcolyte = false;
        isDeliveryman = false;
        if (character == "Acolyte")
        {
            frontSprite = spriteSheets[0][0];
            sideSprite = spriteSheets[0][1];
            armSprite = spriteSheets[0][2];
            isAcolyte = true;
        }
        else if (character == "Salesman")
        {
            frontSprite = spriteSheets[1][0];
            sideSprite = spriteSheets[1][1];
            armSprite = spriteSheets[1][2];
        }
        else if (character == "Delivery Man")
        {
            frontSprite = spriteSheets[2][0];
            sideSprite = spriteSheets[2][1];
            armSprite = spriteSheets[2][2];
            isDeliveryman = true;
        }
        else if (character == "Hoodlum")
        {
            // Hoodlum reads sheet 4 and also sets isDeliveryman; no name here uses sheet 3.
            frontSprite = spriteSheets[4][0];
            sideSprite = spriteSheets[4][1];
            armSprite = spriteSheets[4][2];
            isDeliveryman = true;
        }
        else if (character == "Interdimentional Being")
        {
            frontSprite = spriteSheets[0][0];
            sideSprite = spriteSheets[0][1];
            armSprite = spriteSheets[0][2];
        }
        else if (character == "Old Acolyte")
        {
            // Past-scene characters read spriteSets directly in groups of four, the fourth being
            // the flicker sprite, so these three names need 12 entries.
            frontSprite = spriteSets[0];
            sideSprite = spriteSets[1];
            armSprite = spriteSets[2];
            frontFlickerSprite = spriteSets[3];
            isAcolyte = true;
        }
        else if (character == "Witch")
        {
            frontSprite = spriteSets[4];
            sideSprite = spriteSets[5];
            armSprite = spriteSets[6];
            frontFlickerSprite = spriteSets[7];
        }
        else if (character == "Dung Salesman")
        {
            frontSprite = spriteSets[8];
            sideSprite = spriteSets[9];
            armSprite = spriteSets[10];
            frontFlickerSprite = spriteSets[11];
        }
    }
}
