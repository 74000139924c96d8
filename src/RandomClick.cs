/*
 * Jitters its object around the position it had at Start. Every half second it moves to a random
 * offset of up to 0.3 units on x and y and keeps z. The offset is always measured from StartPos,
 * so the object never drifts.
 */
using UnityEngine;

public class RandomClick : MonoBehaviour {

    float delayTime = 0;
    Vector3 StartPos;
	// Use this for initialization
	void Start () {
		
        StartPos=transform.position;

        float random_x = Random.Range(-0.3f, 0.3f);
        float random_y = Random.Range(-0.3f, 0.3f);

        transform.position = new Vector3(StartPos.x+random_x, StartPos.y+random_y, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {

        delayTime += Time.deltaTime;

        if (delayTime >= 0.5f)
        {
            float random_x = Random.Range(-0.3f, 0.3f);
            float random_y = Random.Range(-0.3f, 0.3f);
            transform.position = new Vector3(StartPos.x + random_x, StartPos.y + random_y, transform.position.z);
            delayTime = 0;
        }
	
	}
}
