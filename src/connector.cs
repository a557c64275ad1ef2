/*
 * Turns the positions of a pair of jacks into a drawn wire and into the contact state of the
 * caller outlet. Each frame it reads which outlets the two jacks sit in and moves the
 * LineRenderer's two points. It also writes the callee outlet's name into the caller's connected
 * field and sets inContact, which characterManager.CallTest reads.
 */
using UnityEngine;

public class connector : MonoBehaviour
{
    public jack jack1;
    public jack jack2;
    public outlet outlet1;
    public outlet outlet2;
    public bool correct;
    public gameManager checkManager;
    private LineRenderer phoneLine;
    public GameObject currentConvo;
    public bool connection;

    // Start is called before the first frame update
    void Start()
    {
        checkManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<gameManager>();
        correct = false;
        phoneLine = GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        //track the placement of the jacks and draw the wires
        if (jack1.pluggedIn)
        {
            outlet1 = jack1.currentOutlet;
            if (jack2.pluggedIn)
            {
                outlet2 = jack2.currentOutlet;
                phoneLine.SetPosition(0, outlet1.transform.position);
                phoneLine.SetPosition(1, outlet2.transform.position);
                outlet1.connected = outlet2.name;

                // Contact needs the callee outlet's GameObject name to equal the caller's talkTask
                // string exactly, with the task still open.
                if (outlet2.name == outlet1.talkTask && !outlet1.taskCompleted)
                {
                    outlet1.inContact = true;
                }
                else 
                {
                    outlet1.inContact = false;
                }
            }
            else
            {
                outlet2 = null;
                // Without the callee end the caller reaches no one.
                outlet1.connected = string.Empty;
                outlet1.inContact = false;
                // Both points at the caller outlet collapse the wire to nothing.
                phoneLine.SetPosition(0, outlet1.transform.position);
                phoneLine.SetPosition(1, outlet1.transform.position);
            }
        }
        else
        {
            outlet1 = null;
            // With no caller jack plugged in, both ends are parked at (500, 500, 500), and the
            // second jack is ignored.
            phoneLine.SetPosition(0, new Vector3(500, 500, 500));
            phoneLine.SetPosition(1, new Vector3(500, 500, 500));
        }
    }
}
