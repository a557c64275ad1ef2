using UnityEngine;

/// <summary>
/// Draws a cable from the plug straight down to y = -10, keeping the x the plug started at.
/// </summary>
public class drawConnection : MonoBehaviour
{
    private LineRenderer drawLine;
    public GameObject plug;
    public float xPos;

    // Start is called before the first frame update
    void Start()
    {
        drawLine = GetComponent<LineRenderer>();
        // xPos is fixed at Start, so the bottom end stays put while the plug moves.
        xPos = plug.transform.position.x;
        drawLine.SetPosition(0, new Vector3(plug.transform.position.x, plug.transform.position.y , 1));
        drawLine.SetPosition(1, new Vector3(xPos, -10, 1));
    }

    // Update is called once per frame
    void Update()
    {
        drawLine.SetPosition(0, new Vector3(plug.transform.position.x, plug.transform.position.y, 1));
        drawLine.SetPosition(1, new Vector3(xPos, -10, 1));
    }
}
