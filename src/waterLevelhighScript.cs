using UnityEngine;

public class waterLevelhighScript : MonoBehaviour
{
    /// <summary>
    /// Static, so one flag drives every instance and keeps its value across scene loads.
    /// </summary>
    public static bool waterUp;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(waterUp)
        {
            WaterLvlUp();
        }
        
    }
    public void WaterLvlUp()
    {
        // Rises at 1 unit per second toward the fixed point (370, -7.36). z becomes 0 through the
        // Vector2 conversion.
        this.gameObject.transform.position = Vector2.MoveTowards(this.gameObject.transform.position,new Vector2(370f,-7.36f), 1f * Time.deltaTime);
    }
}
