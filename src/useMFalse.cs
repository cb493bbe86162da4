using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class useMFalse : MonoBehaviour
{
    HingeJoint2D hinge;
    // Start is called before the first frame update
    void Start()
    {
        hinge = GetComponent<HingeJoint2D>();
        StartCoroutine(stopMotor());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator stopMotor()
    {
        // The motor drives the hinge for 2.7 s of scaled time. After that the joint swings freely.
        yield return new WaitForSeconds(2.7f);
        hinge.useMotor = false;
    }
}
