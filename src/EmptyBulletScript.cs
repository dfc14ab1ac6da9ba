/*
 * Gives the object one random sideways-and-upward impulse and a spin when it starts, then removes
 * it about a second later.
 */
using UnityEngine;

public class EmptyBulletScript : MonoBehaviour
{
    Rigidbody2D BulletRigidBody;
	
	void Start ()
    {
        BulletRigidBody = gameObject.GetComponent<Rigidbody2D>();//تعريف القوه
        // Integer Random.Range excludes its maximum, so x is -1 or 0 and y is 4 or 5.
        BulletRigidBody.AddForce(new Vector2(Random.Range(-1, 1), Random.Range(4, 6)), ForceMode2D.Impulse);//عشان الدوران
        BulletRigidBody.AddTorque(10f, ForceMode2D.Impulse);
        
    }
	
	void Update () {
   
        
        Destroy(gameObject, 1);//عشان المظروف يختفي
    }
}
