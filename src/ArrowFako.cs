using UnityEngine;

public class ArrowFako : MonoBehaviour
{

    public Transform lookAt;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Locks onto the first object tagged Waypoint and keeps it until that object is destroyed.
        if (lookAt == null)
        {
            lookAt = GameObject.FindWithTag("Waypoint").transform;
        }
        // Uses the arrow's own height so it turns only around the vertical axis.
        transform.LookAt(new Vector3(lookAt.transform.position.x, transform.position.y, lookAt.transform.position.z));
    }
}
