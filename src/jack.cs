/*
 * A draggable plug. A left click picks it up when no other jack is held, and it then follows the
 * mouse until outlet.OnMouseOver drops it into a socket. A right click while held returns it to
 * its start. Its sprite and click sound follow pluggedIn.
 */
using UnityEngine;

public class jack : MonoBehaviour
{
    public bool holdingJack;
    public bool pluggedIn;
    public outlet currentOutlet;
    public bool inPlace = true;
    public gameManager checkManager;
    public Vector3 origPos;
    public Sprite plugged;
    public Sprite notPlugged;
    public SpriteRenderer changeSprite;
    public AudioSource playSound;
    public bool wasPlugged;
    // Start is called before the first frame update
    void Start()
    {
        playSound = GetComponent<AudioSource>();
        origPos = transform.position;
        checkManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<gameManager>();
        changeSprite = GetComponent<SpriteRenderer>();
    }
    // Update is called once per frame
    void Update()
    {
        //track jack position if being held
        if (holdingJack)
        {
            // z -5 keeps the plug at a fixed depth, and the 1.1 offset sets it below the cursor's
            // world position.
            transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y - 1.1f, -5);
            if (Input.GetMouseButtonDown(1))
            {
                holdingJack = false;
                pluggedIn = false;
                inPlace = true;
                transform.position = origPos;
            }
        }

        //check plugged status for sprite placement
        if (pluggedIn)
        {
            
            // wasPlugged limits the sound to once per plug-in and resets only while the jack is
            // out.
            if (!playSound.isPlaying && !wasPlugged)
            {
                playSound.Play();
                wasPlugged = true;
            }
            changeSprite.sprite = plugged;
        }
        else
        {
            wasPlugged = false;
            changeSprite.sprite = notPlugged;
        }
    }

    
    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0) && !checkManager.holdingJack)
        {
            Debug.Log("picked up jack");
            holdingJack = true;
            // Clearing pluggedIn on a plugged jack is what makes its outlet treat it as pulled and
            // release it.
            pluggedIn = false;
            inPlace = false;
            checkManager.currentJack = this;
        }
    }
}
