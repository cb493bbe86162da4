using UnityEngine;

public class lv29WaTERuP : MonoBehaviour
{
    private bool waterUp;

    public GameObject Water;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // waterUp is never cleared, so the water keeps rising until it reaches its target.
        if(waterUp)
        WaterLvlUp();
    }

    public void WaterLvlUp(){
        // This moves at 4.1 units per second toward the fixed point (320, 110.24). The Vector2
        // result sets z to 0.
        Water.transform.position = Vector2.MoveTowards(Water.transform.position,new Vector2(320f,110.24f),4.1f*Time.deltaTime);
    }

    void OnCollisionEnter2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            waterUp = true;
        }
    }
}
