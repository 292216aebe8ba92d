using UnityEngine;

public class DummyEnemy : MonoBehaviour {
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position;
    }

    void OnTriggerEnter(Collider collider)
    {
        Debug.Log(collider.name);

        // Only reacts to the laser explosion, by the object's name, and only logs.
        if (collider.name.Equals("P_Explosion"))
        {
            Debug.Log("Damage=" + Constants.LASER_DAMAGE);
        }
    }
}
