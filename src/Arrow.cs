/*
 * Each frame, points this object at the target chosen by GameManager.instance.TargetId: -1000
 * hides it, -1 aims at HedefYolcu, and any other value indexes YolcuBirakmaAlanlari.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Once the object is hidden, Update stops running, so it stays hidden until something else
        // reactivates it.
        if (GameManager.instance.TargetId == -1000)
        {
            gameObject.SetActive(false);
        }
        else if (GameManager.instance.TargetId == -1)
        {
            transform.LookAt(GameManager.instance.HedefYolcu.transform);
        }
        else
        {
            transform.LookAt(GameManager.instance.YolcuBirakmaAlanlari[GameManager.instance.TargetId]);
        }
    }
}
