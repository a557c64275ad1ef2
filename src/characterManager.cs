/*
 * Handles one step of an incoming call. gameManager calls CallTest every frame for the active
 * caller outlet. It marks the outlet as ringing and shows the caller's request while a jack sits
 * in it. Once the wire reaches the outlet named in talkTask, it turns on the chosen conversation
 * object.
 */
using UnityEngine;

public class characterManager : MonoBehaviour
{
    public float time;
    public GameObject currentConvo;
    public bool connected;
    public gameManager checkManager;
    // Start is called before the first frame update
    void Start()
    {
        connected = false;
        checkManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<gameManager>();
    }

    public bool CallTest(outlet caller, int convo)
    {
        // Set on every call and cleared below only in the frame the connection is made, so the
        // outlet keeps ringing until then.
        caller.calling = true;
        if (caller.hasJack)
        {
            checkManager.currentRequest = "Can you connect me to " + caller.talkTask + "?";
            if (caller.inContact && !caller.taskCompleted && caller.talkTask == caller.connected)
            {
                currentConvo = caller.currentConvo[convo];
                caller.currentConvo[convo].SetActive(true);
                checkManager.currentRequest = string.Empty;
                connected = true;
            }
        }
        else
        {
            checkManager.currentRequest = string.Empty;
        }
        if (connected)
        {
            caller.calling = false;
            connected = false;
        }
        // Returns the outlet's taskCompleted as it stands; CallTest never changes that flag
        // itself.
        if (caller.taskCompleted)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
