using UnityEngine;

/// <summary>
/// Bobs vertically with a period of about 6.3 s.
/// </summary>
public class headBob : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves by a velocity times deltaTime, so the bob is the same at any frame rate.
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.06f * Mathf.Sin(Time.time) * Time.deltaTime, transform.position.z);
    }
}
