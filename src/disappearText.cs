using UnityEngine;

/// <summary>
/// Intro text removed with Space, which also enables ringing sounds.
/// </summary>
public class disappearText : MonoBehaviour
{
    public gameManager checkManager;
    // Start is called before the first frame update
    void Start()
    {
        checkManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<gameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            checkManager.soundOn = true;
            Destroy(gameObject);
        }
    }
}
