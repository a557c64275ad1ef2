/*
 * Slides the directory into view while the left mouse button is held over it, and back to its
 * resting spot otherwise.
 */
using UnityEngine;

public class directory : MonoBehaviour
{
    public bool looking;
    private void OnMouseOver()
    {
        if (Input.GetMouseButton(0))
        {
            Debug.Log("DIRECTOR");
            looking = true;
        }
        else
        {
            looking = false;
        }

    }
    private void OnMouseExit()
    {
        looking = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (looking)
        {
            // A t of 3 × deltaTime closes about 5% of the gap per frame at 60 fps, so it eases in
            // without overshooting.
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, 0, -8), 3 * Time.deltaTime);
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(-3.5f, -8.9f, -8), 5 * Time.deltaTime);
        }
    }
}
