/*
 * Pause menu drawn as one sprite that changes with the hovered button. Stage 1 is the main page
 * with close, restart, options and quit; stage 2 is the options page with music and sound mute
 * toggles. Restart and quit open a confirmation dialog. While it is open the button colliders are
 * off and Update only polls the dialog for an answer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {
    public Button[] buttons;
    public Sprite[] spriteList;
    public Sprite[] optionsSpriteList;

    private SpriteRenderer spriteRenderer;

    AreYouSure areYouSure;

    int stage = 1;
    bool checking = false;
    bool checkRestart = false;
    bool checkQuit = false;

	void Start () {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update() {
        if (checking == true) {
            // 0 means no answer yet, 2 means go back, and any other value confirms: restart resets
            // the game and loads build scene 1, quit loads build scene 0.
            int sureness = areYouSure.Check_And_Close();
            if (sureness == 0) {
                // do nothing

            } else if (sureness != 2) {
                if (checkRestart == true) {
                    objectHelper.Reset_Game();
                    SceneManager.LoadScene(1);
                } else if (checkQuit == true) {
                    SceneManager.LoadScene(0);
                }
   
            } else if (sureness == 2) {
                Go_Back();
            }

        } else {
            // Escape only leaves the options page; it does nothing on the main page.
            if (Input.GetKeyDown(KeyCode.Escape) == true) {
                if (stage == 2) {
                    stage = 1;
                    spriteRenderer.sprite = spriteList[0];
                }
            }

            if (stage == 1) {
                 // first stage - main

                bool noInput = true;

                for (int i = 0; i < buttons.Length; i++) {
                    if (buttons[i].MouseOver() == true) {
                        noInput = false;
                        // spriteList[0] is the idle page and entry i+1 highlights button i, so the
                        // list needs one more entry than buttons.
                        spriteRenderer.sprite = spriteList[i + 1];

                        if (buttons[i].Clicked() == true) {
                            // Button order: 0 close, 1 restart, 2 options, 3 quit.
                            if (i == 0) {
                                Close();
                            }
                            else if (i == 1) {
                                checkRestart = true;
                                CheckSureness();
                            }
                            else if (i == 2) {
                                stage = 2;
                                spriteRenderer.sprite = optionsSpriteList[0];
                            }
                            else if (i == 3) {
                                checkQuit = true;
                                CheckSureness();
                            }
                        }
                    }
                }

                if (noInput == true) {
                    spriteRenderer.sprite = spriteList[0];
                }

            } else if (stage == 2) {
                // second stage - options

                int sprite = 0;
                // Mute state picks a block of three options sprites: 0 none muted, 3 music, 6
                // sounds, 9 both. Within a block the first is idle and the next two highlight
                // buttons 0 and 1; with music muted and button 1 hovered the index is 1+3+1 = 5.
                if (soundHelper.musicMuted == true && soundHelper.soundsMuted == true) {
                    sprite = 9;
                }
                else if (soundHelper.musicMuted == true) {
                    sprite = 3;
                }
                else if (soundHelper.soundsMuted == true) {
                    sprite = 6;
                }

                bool noInput = true;

                // The options page reuses the first two main buttons as the music and sound
                // toggles.
                for (int i = 0; i < 2; i++) {
                    if (buttons[i].MouseOver() == true) {
                        noInput = false;
                        spriteRenderer.sprite = optionsSpriteList[i + sprite + 1];

                        if (buttons[i].Clicked() == true) {
                            if (i == 0) {
                                soundHelper.Switch_Music_Mute();
                            } else if (i == 1) {
                                soundHelper.Switch_Sounds_Mute();
                            }
                        }
                    }
                }

                if (noInput == true) {
                    spriteRenderer.sprite = optionsSpriteList[sprite];
                }
            }
        }
    }

    public void Close() {
        // Destroys its children before itself, then hands control back to the scene.
        for (int i = 0; i < transform.childCount; i++) {
            Destroy(transform.GetChild(i).gameObject);
        }

        objectHelper.gameManager.inMenu = false;
        objectHelper.Enable_Scene();
        Destroy(gameObject);
    }

    void CheckSureness() {
        foreach (Button button in buttons) {
            button.GetComponent<BoxCollider2D>().enabled = false;
        }

        checking = true;
        areYouSure = Instantiate(objectHelper.areYouSure, new Vector3(0, 0, 0), new Quaternion());
    }

    void Go_Back() {
        // Re-enables the buttons and clears both pending choices; stage is left as it was.
        foreach (Button button in buttons) {
            button.GetComponent<BoxCollider2D>().enabled = true;

        }
        checking = false;
        checkRestart = false;
        checkQuit = false;
    }
}
