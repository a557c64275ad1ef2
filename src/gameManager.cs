/*
 * Holds the shared game state and runs the scripted calls of the current day. Update sets which
 * outlet each caller wants, then uses currentCallTask to choose one caller outlet that
 * characterManager.CallTest rings each frame. fancyText raises currentCallTask when a
 * conversation's text ends; some day 2 and 3 steps also advance on CallTest's result. When a day's
 * calls are done, FadeToBlack darkens the screen and loads a scene. It also tracks the jack the
 * player holds, which jack and outlet share.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class gameManager : MonoBehaviour
{
    /// <summary>
    /// Caller outlets by index; day 1 writes indices 0 to 5, so this needs at least six entries.
    /// </summary>
    public outlet[] setCalls = new outlet[0];
    /// <summary>
    /// Set by jack on pickup and cleared here or by outlet on placement; holdingJack mirrors
    /// whether it is still held.
    /// </summary>
    public jack currentJack;
    public Text displayRequest;
    public string currentRequest;
    public int currentCallTask;
    public Image fade;
    public float lastTimer;
    public bool doneForDay;
    public characterManager scriptedSeq;
    public int day;
    public float timer;
    public bool soundOn;
    public List<int> myOrder = new List<int>();
    public int[] day1RAND = new int[5];
    public bool holdingJack;
    // Start is called before the first frame update
    void Start()
    {
        soundOn = false;
        lastTimer = 15;
        doneForDay = false;
        currentCallTask = 0;
        scriptedSeq = GameObject.FindGameObjectWithTag("characters").GetComponent<characterManager>();
        currentRequest = string.Empty;
        //order for the day 1
        for (int i = 0; i < 5; i++)
        {
            // Draws five distinct entries from myOrder without replacement by removing each pick.
            // myOrder needs at least five values, since Range(0, 0) returns 0 and indexing an
            // empty list throws.
            int pick = UnityEngine.Random.Range(0, myOrder.Count);
            day1RAND[i] = myOrder[pick];
            myOrder.RemoveAt(pick);
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (day == 1)
        {
            // Each talkTask must equal the GameObject name of the target outgoing outlet, since
            // connector compares them.
            setCalls[0].talkTask = "George";
            setCalls[1].talkTask = string.Empty;
            setCalls[2].talkTask = "Mildred";
            setCalls[3].talkTask = "Charlie";
            setCalls[4].talkTask = "Dorothy";
            setCalls[5].talkTask = "Charlie";
            // Day 1 waits for soundOn, which disappearText sets when Space is pressed.
            if (currentCallTask == 0 && soundOn)
            {
                // The active caller's flag is cleared every frame before CallTest; the second
                // argument picks its conversation from outlet.currentConvo.
                setCalls[4].taskCompleted = false;
                scriptedSeq.CallTest(setCalls[4], 0);
            }
            if (currentCallTask == 1)
            {
                setCalls[2].taskCompleted = false;
                scriptedSeq.CallTest(setCalls[2], 0);
            }
            if (currentCallTask == 2)
            {
                setCalls[5].taskCompleted = false;
                scriptedSeq.CallTest(setCalls[5], 0);
            }
            if (currentCallTask == 3)
            {
                setCalls[3].taskCompleted = false;
                scriptedSeq.CallTest(setCalls[3], 0);
            }
            if (currentCallTask == 4)
            {
                setCalls[0].taskCompleted = false;
                scriptedSeq.CallTest(setCalls[0], 0);
            }
            if (currentCallTask == 5)
            {
                FadeToBlack();
            }
        }
        else if (day == 2)
        {
            soundOn = true;
            if (currentCallTask == 0)
            {
                setCalls[1].talkTask = "Walter";
                setCalls[1].taskCompleted = false;
                // A true result moves straight on in the same frame, because the next if reads the
                // new currentCallTask.
                if (scriptedSeq.CallTest(setCalls[1], 0))
                {
                    currentCallTask = 1;
                }
            }
            if (currentCallTask == 1)
            {
                setCalls[1].taskCompleted = false;
                setCalls[1].talkTask = "Charlie";
                if (scriptedSeq.CallTest(setCalls[1], 1))
                {
                    currentCallTask = 2;
                }
            }
            if (currentCallTask == 2)
            {
                setCalls[3].taskCompleted = false;
                setCalls[3].talkTask = "Dorothy";
                scriptedSeq.CallTest(setCalls[3], 1);
            }
            if (currentCallTask == 3)
            {
                setCalls[1].taskCompleted = false;
                setCalls[1].talkTask = "Irene";
                scriptedSeq.CallTest(setCalls[1], 2);
            }
            if (currentCallTask == 4)
            { 
                setCalls[4].taskCompleted = false;
                setCalls[4].talkTask = "Dorothy";
                scriptedSeq.CallTest(setCalls[4], 1);
            }
            if (currentCallTask == 5)
            {
                FadeToBlack();
            }
        }
        else if (day == 3)
        {
            soundOn = true;
            setCalls[4].talkTask = "Dorothy";
            setCalls[0].talkTask = "George";
            if (currentCallTask == 0)
            {
                setCalls[4].taskCompleted = false;
                if (scriptedSeq.CallTest(setCalls[4], 2))
                {
                    currentCallTask = 1;
                }
            }
            if (currentCallTask == 1)
            {
                setCalls[0].taskCompleted = false;
                scriptedSeq.CallTest(setCalls[0], 1);
            }
            if (currentCallTask == 2)
            {
                setCalls[3].taskCompleted = false;
                setCalls[3].talkTask = "Dorothy";
                scriptedSeq.CallTest(setCalls[3], 2);
            }
            if (currentCallTask == 3)
            {
                setCalls[3].taskCompleted = false;
                setCalls[3].talkTask = "Walter";
                scriptedSeq.CallTest(setCalls[3], 3);
            }

            // Day 3 has four calls, so its fade starts at 4 rather than 5.
            if (currentCallTask == 4)
            {
                FadeToBlack();
            }
        }
        else if (day == 4)
        {
            soundOn = true;
            setCalls[4].talkTask = "Mildred";
            setCalls[1].talkTask = "Charlie";
            if (currentCallTask == 0)
            {
                setCalls[4].taskCompleted = false;
                scriptedSeq.CallTest(setCalls[4], 3);
            }
            if (currentCallTask == 1)
            {
                setCalls[1].taskCompleted = false;
                scriptedSeq.CallTest(setCalls[1], 3);
                lastTimer -= Time.deltaTime;
                // The last day ends once the second caller reaches its target; the fade only
                // advances on frames where contact holds.
                if (setCalls[1].inContact)
                {
                    FadeToBlack();
                }
            }
        }
        displayRequest.text = currentRequest;
        if (currentJack)
        {
            // Once the jack is no longer held, the reference is dropped so another jack can be
            // picked up.
            if (currentJack.holdingJack)
            {
                holdingJack = true;
            }
            else
            {
                holdingJack = false;
                currentJack = null;
            }
        }
    }

    private void FadeToBlack()
    {
        // Alpha grows by 0.2 per second and is fully black after 5 seconds; the scene loads once
        // timer passes 2, about 10 seconds after the fade starts.
        timer += Time.deltaTime/5;

        fade.color = new Color(0, 0, 0, timer);
        if (timer > 2)
        {
            // Loads the scene whose build index equals the day number, e.g. index 1 on day 1.
            SceneManager.LoadScene(day);
        }
    }
}
