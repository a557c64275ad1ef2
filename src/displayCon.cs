/*
 * Drives the warning lamp that reveals the current call's script while the player holds the mouse
 * button on it. When no script is set, Update picks a fancyText from specScript by day and
 * currentCallTask. While held, it shows the text at small scale under a solid red lamp. Otherwise
 * it hides the text by scaling it to zero under a pulsing lamp. The mouse handlers set held and
 * play the press and release sounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class displayCon : MonoBehaviour
{
    public connector convo;
    public SpriteRenderer warnPlayer;
    public fancyText currentScript;
    public gameManager checkManager;
    public bool showing;
    public bool held;
    public AudioSource holdDown;
    public AudioSource holdUp;
    /// <summary>
    /// Update indexes fixed slots up to 15, so this needs at least sixteen entries in that order.
    /// </summary>
    public List<fancyText> specScript = new List<fancyText>();
    // Start is called before the first frame update
    void Start()
    {
        warnPlayer = GetComponent<SpriteRenderer>();
        showing = false;
        currentScript = null;
        held = false;
        checkManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<gameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // fancyText destroys its own object when it finishes, and Unity's overloaded equality
        // makes the destroyed reference compare equal to null. The next frame then picks the
        // script for the advanced currentCallTask.
        if (currentScript == null)
        {
            // Each day maps call numbers to script slots; day 3 covers calls 0 to 3 and day 4
            // calls 0 and 1, and unlisted pairs leave currentScript unchanged.
            if (checkManager.day == 1)
            {
                switch (checkManager.currentCallTask)
                {
                    case 0:
                        currentScript = specScript[4];
                        break;
                    case 1:
                        currentScript = specScript[2];
                        break;
                    case 2:
                        currentScript = specScript[8];
                        break;
                    case 3:
                        currentScript = specScript[3];
                        break;
                    case 4:
                        currentScript = specScript[0];
                        break;
                }
            }
            else if (checkManager.day == 2)
            {
                switch (checkManager.currentCallTask)
                {
                    case 0:
                        currentScript = specScript[12];
                        break;
                    case 1:
                        currentScript = specScript[13];
                        break;
                    case 2:
                        currentScript = specScript[9];
                        break;
                    case 3:
                        currentScript = specScript[14];
                        break;
                    case 4:
                        currentScript = specScript[5];
                        break;
                }
            }
            else if (checkManager.day == 3)
            {
                switch (checkManager.currentCallTask)
                {
                    case 0:
                        currentScript = specScript[6];
                        break;
                    case 1:
                        currentScript = specScript[1];
                        break;
                    case 2:
                        currentScript = specScript[10];
                        break;
                    case 3:
                        currentScript = specScript[11];
                        break;
                }

            }
            else if (checkManager.day == 4)
            {
                switch (checkManager.currentCallTask)
                {
                    case 0:
                        currentScript = specScript[7];
                        break;
                    case 1:
                        currentScript = specScript[15];
                        break;
                }
            }
        }
        

        if (held)
        {
            warnPlayer.color = new Color(1, 0, 0, 1);
            // Scaling instead of disabling keeps fancyText updating, so the reveal runs on whether
            // the text is shown or not.
            currentScript.transform.localScale = new Vector3(0.2f, 0.2f, 1);
        }
        else if (currentScript.isActiveAndEnabled)
        {
            // The red channel sin(5t)/2 + 0.5 swings between 0 and 1, one cycle about every 1.26
            // seconds.
            warnPlayer.color = new Color(Mathf.Sin(Time.time*5)/2 + 0.5f, 0, 0, 1);
            currentScript.transform.localScale = new Vector3(0, 0, 0);
        }
    }

    private void OnMouseOver()
    {
        if (Input.GetMouseButton(0))
        {
            held = true;
            // GetMouseButtonDown is true only on the press frame, so keeping the button down does
            // not retrigger the sound.
            if (!holdDown.isPlaying && Input.GetMouseButtonDown(0))
            { 
                holdDown.Play();
            }
        }
        else
        {
            held = false;
            // GetMouseButtonUp is true in the release frame, the same frame that clears held.
            if (Input.GetMouseButtonUp(0) && !holdUp.isPlaying)
            {
                holdUp.Play();
            }
        }
    }

    private void OnMouseExit()
    {
        // Leaving always lets go; dragging off while pressed also plays the release sound.
        if (!holdUp.isPlaying && Input.GetMouseButton(0))
        {
            holdUp.Play();
        }
        held = false;
    }
}
