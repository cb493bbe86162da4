using UnityEngine;

/// <summary>
/// Scrolls a row of child background tiles. Each physics step it moves the parent by a fraction of
/// the camera's horizontal movement. When the camera comes within viewZone of the outermost tile,
/// the tile at the other end is moved past it, so the row wraps endlessly.
/// </summary>
public class bg1Paralax : MonoBehaviour
{
    public float backgroundSize;

    private Transform camTransform;
    private Transform[] layers;
    private float viewZone = 10f;
    private int leftIndex;
    private int rightIndex;
    private Vector3 previousCamPos;

    public float paralaxSpeed;
    void Awake()
    {
        camTransform = Camera.main.transform;
        previousCamPos = Camera.main.transform.position;
        layers = new Transform[transform.childCount];
    }
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            layers[i] = transform.GetChild(i);
        }
        leftIndex = 0;
        rightIndex = layers.Length - 1;
    }
    private void FixedUpdate()
    {
        Vector3 parallax = Camera.main.transform.position - previousCamPos;
        parallax.y = 0f;
        parallax.z = 0f;
        // With paralaxSpeed 2, a camera move of 4 units shifts the background 2 units; with 1 it
        // follows the camera exactly.
        transform.position += parallax/paralaxSpeed;
        previousCamPos = Camera.main.transform.position;

        if (camTransform.position.x < layers[leftIndex].transform.position.x + viewZone)
        {
            scrollLeft();
        }
        if (camTransform.position.x > layers[rightIndex].transform.position.x - viewZone)
        {
            scrollRight();
        }
    }
    void scrollLeft()
    {
        // Vector3.right times a scalar has only an x part, so the moved tile also gets y and z of
        // zero.
        layers[rightIndex].position = Vector3.right * (layers[leftIndex].position.x - backgroundSize);
        leftIndex = rightIndex;
        rightIndex--;
        if (rightIndex < 0)
        {
            rightIndex = layers.Length - 1;
        }
    }
    void scrollRight()
    {
        layers[leftIndex].position = Vector3.right * (layers[rightIndex].position.x + backgroundSize);
        rightIndex = leftIndex;
        leftIndex++;
        if (leftIndex == layers.Length)
        {
            leftIndex = 0;
        }

    }

}
