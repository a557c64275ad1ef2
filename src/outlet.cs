/*
 * A switchboard socket whose role comes from its parent's name. Sockets under incomingBoard are
 * callers with a ring and a light, and those under outgoingBoard take output jacks. OnMouseOver
 * takes the held jack when its tag matches the board, and Update frees the socket when its jack is
 * pulled. The call flags are written by characterManager, connector, fancyText and gameManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class outlet : MonoBehaviour
{
    public gameManager checkManager;
    public jack currentJack;
    public bool hasJack;
    public string talkTask = string.Empty;
    public bool calling;
    public bool inContact;
    public string connected = string.Empty;
    /// <summary>
    /// Conversation objects, indexed by the convo argument of CallTest.
    /// </summary>
    public GameObject[] currentConvo = new GameObject[0];
    public AudioSource call;
    public bool taskCompleted;
    public SpriteRenderer lightPic;
    // Start is called before the first frame update
    void Start()
    {
        taskCompleted = false;
        talkTask = string.Empty;
        hasJack = false;
        checkManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<gameManager>();
        calling = false;
        inContact = false;
        //set initial variables for how light and sound will work based on if it's output or input
        if (transform.parent.name == "incomingBoard")
        {
            lightPic.color = new Color(0.5f, 0.5f, 0.5f, 1);
            call = GetComponent<AudioSource>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        //sound and light logic
        if (transform.parent.name == "incomingBoard")
        {
            if (calling)
            {
                if (!call.isPlaying && checkManager.soundOn)
                {
                    call.Play();
                }
                // Pulses the red channel between 0 and 1 while the call waits to be answered.
                lightPic.color = new Color(Mathf.Sin(Time.time * 5) / 2 + 0.5f, 0.2f, 0.2f, 1);

            }
            else if (inContact && !taskCompleted)
            {
                call.Stop();
                lightPic.color = new Color(1, 0.2f, 0.2f, 1f);
            }
            else
            {
                call.Stop();
                lightPic.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
            }
        }
        
        //lose connection when jack is pulled off
        if (currentJack)
        {
            // A jack picked up from here has pluggedIn cleared and is checkManager.currentJack.
            // This block puts that jack back into the held state and resets the socket, including
            // taskCompleted.
            if (!currentJack.pluggedIn)
            {
                inContact = false;
                checkManager.currentJack.currentOutlet = null;
                checkManager.currentJack.pluggedIn = false;
                checkManager.currentJack.holdingJack = true;
                checkManager.holdingJack = true;
                currentJack = null;
                hasJack = false;
                taskCompleted = false;
            }
        }
    }

    private void OnMouseOver()
    {
        //insert jack during line of correct type -> telling the player that a jack has been plugged in
        if (Input.GetMouseButtonDown(0) && checkManager.holdingJack)
        {
            // Incoming sockets take only jacks tagged input and outgoing ones only output, never a
            // second jack; the parent names exclude each other, so at most one branch runs.
            if (transform.parent.name == "incomingBoard" && checkManager.currentJack.tag == "input" && !hasJack)
            {
                Debug.Log("placed in");
                hasJack = true;
                checkManager.currentJack.pluggedIn = true;
                checkManager.currentJack.currentOutlet = this;
                currentJack = checkManager.currentJack;
                checkManager.currentJack.holdingJack = false;
                checkManager.holdingJack = false;
                // Snaps the jack half a unit below the socket at z -5.
                checkManager.currentJack.transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, -5);
                // Clearing the manager's reference and holdingJack lets the next click pick up
                // another jack.
                checkManager.currentJack = null;
            }

            if (transform.parent.name == "outgoingBoard" && checkManager.currentJack.tag == "output" && !hasJack)
            {
                Debug.Log("placed out");
                hasJack = true;
                checkManager.currentJack.pluggedIn = true;
                checkManager.currentJack.currentOutlet = this;
                currentJack = checkManager.currentJack;
                checkManager.currentJack.holdingJack = false;
                checkManager.holdingJack = false;
                checkManager.currentJack.transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, -5);
                checkManager.currentJack = null;
            }
        }
    }
}
