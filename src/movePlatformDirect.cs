using UnityEngine;

/// <summary>
/// Moves the platform object toward the waypoints in array order at movespeed units per second. It
/// advances when it reaches a point exactly and wraps from the last back to the first, so the path
/// is 0, 1, 2, 0 rather than reversing.
/// </summary>
public class movePlatformDirect : MonoBehaviour
{
    public GameObject platForm;
    public float movespeed;
    public Transform currentPoint;
    public Transform[] wayPoints;
    public int pointSelection;
    // Start is called before the first frame update
    void Start()
    {
        currentPoint = wayPoints[pointSelection];
    }

    // Update is called once per frame
    void Update()
    {
        platForm.transform.position = Vector3.MoveTowards(platForm.transform.position, currentPoint.position, Time.deltaTime * movespeed);
        if (platForm.transform.position == currentPoint.position)
        {
            pointSelection++;
            if (pointSelection == wayPoints.Length)
            {
                pointSelection = 0;
            }
            currentPoint = wayPoints[pointSelection];
        
        }

    }
}
