/*
 * Reveals a Text component's authored string one character at a time. When the reveal ends, it
 * advances gameManager.currentCallTask and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class fancyText : MonoBehaviour
{
    public float timer;
    public float speed;
    public int currentLetter;
    public string script;
    public Text scriptRead;
    public bool complete;
    public bool end;
    public gameManager checkManager;
    public string punctuation;
    public bool sendComplete;
    // Start is called before the first frame update
    void Start()
    {
        //set up time based text reveal
        complete = false;
        scriptRead = GetComponent<Text>();
        speed = 0.05f;
        // Caches the authored text and blanks the display so Update can rebuild it.
        script = scriptRead.text;
        sendComplete = false;
        scriptRead.text = string.Empty;
        punctuation = " .,?!:…";
        checkManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<gameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (currentLetter==script.Length){
            complete = true;
            Debug.Log("HELP");
        }
        else if (timer >= speed && currentLetter < script.Length)
        {
            scriptRead.text = scriptRead.text + script[currentLetter];
            currentLetter++;
            timer = 0;
        }
        //send information to gameManager about finished call
        if (currentLetter >= script.Length-3)
        {
            sendComplete = true;
            for (int i = 0; i < checkManager.setCalls.Length; i++)
            {
                checkManager.setCalls[i].taskCompleted = true;
            }
        }
        if (end)
        {
            speed = 0.1f;
        }
        // An empty script completes on its first frame; destroying the object keeps the counter
        // from rising more than once.
        if (complete)
        {
            checkManager.currentCallTask++;
            Destroy(gameObject);
        }
    }
}
