using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loops forever: after waitSeconds it plays the shoot animation. Half a second later it returns to
/// idle, plays its sound, spawns the arrow prefab at its own position and starts the next cycle, so
/// shots come every waitSeconds plus 0.5 s.
/// </summary>
public class ShootArrows : MonoBehaviour
{
    public GameObject arrowToShoot;
    public float waitSeconds;
    AudioSource audi;
    Animator anim;
    void Awake()
    {
        anim = GetComponent<Animator>();
        audi = GetComponent<AudioSource>();
    }
    void Start()
    {
        StartCoroutine(shootting());
    }

    // Update is called once per frame
    void Update()
    {
    }
    IEnumerator shootting()
    {
        yield return new WaitForSeconds(waitSeconds);
        anim.Play("mShoot");
        yield return new WaitForSeconds(0.5f);
        anim.Play("mIdle");
        audi.Play();
        Instantiate(arrowToShoot, this.transform.position, Quaternion.identity);
        StartCoroutine(shootting());
    }
}
