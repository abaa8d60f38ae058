using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyInTime : MonoBehaviour {
    public float delay;
    // Start is called before the first frame update
    void Start()
    {
        // Countdown starts at Start, so a component disabled before its first frame never starts
        // it.
        StartCoroutine(Timer());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Timer() {
        yield return new WaitForSeconds (delay);
        // Destroys the whole GameObject, so every component and child goes with it, not only this
        // script.
        Destroy(transform.gameObject);
    }
}
