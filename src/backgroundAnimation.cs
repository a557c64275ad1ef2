using UnityEngine;

public class backgroundAnimation : MonoBehaviour
{
    public AudioSource playSound;
    public float timer;
    public float randomTime;
    public ParticleSystem puff;
    // Start is called before the first frame update
    void Start()
    {
        playSound = GetComponent<AudioSource>();
        // Int overload, so the first delay is a whole number from 5 to 9 seconds.
        randomTime = Random.Range(5, 10);
    }

    // Update is called once per frame
    void Update()
    {
        //play random vfx and audio every some time
        if (timer > randomTime)
        {
            if (!playSound.isPlaying)
            {
                playSound.Play();
                Debug.Log("send Sound");
                if (!puff.isPlaying)
                { 
                    puff.Play();
                }
            }
            // Timer resets even if the sound was still playing, so that trigger is skipped rather
            // than queued.
            timer = 0;
            // Float overload, so later delays fall anywhere in 20 to 90 seconds.
            randomTime = Random.Range(20f, 90f);
        }
        timer += Time.deltaTime;

        //seperate headbob
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.06f * Mathf.Sin(Time.time / 2) * Time.deltaTime, transform.position.z);
    }
}
