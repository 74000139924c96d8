using UnityEngine;

public class Particle_Del : MonoBehaviour {

    float delayTime;

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

        delayTime += Time.deltaTime;

        // The object destroys itself after a little over one second.
        if (delayTime > 1.0f)
        {
            Destroy(this.gameObject);
        }
	}
}
