/*
 * Each frame, shows the calendar sprite for gameManager.day, one of four sprites for days 1 to 4;
 * any other day value leaves the last sprite in place.
 */
using UnityEngine;

public class controlCalendar : MonoBehaviour
{
    public gameManager checkManager;
    public Sprite day1;
    public Sprite day2;
    public Sprite day3;
    public Sprite day4;
    public SpriteRenderer changeDay;
    // Start is called before the first frame update
    void Start()
    {
        checkManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<gameManager>();
        changeDay = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Reading the day every frame lets the sprite follow a day change without any call into
        // this script.
        switch (checkManager.day)
        {
            case 1:
                changeDay.sprite = day1;
                break;
            case 2:
                changeDay.sprite = day2;
                break;
            case 3:
                changeDay.sprite = day3;
                break;
            case 4:
                changeDay.sprite = day4;
                break;
        }
    }
}
