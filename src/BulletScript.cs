/*
 * Moves the object along its local x axis at 35 units per second, destroying it about two seconds
 * later.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    GameObject GunPostion;
    
	void Start ()
    {
		
	}
	
	void Update () {

        transform.Translate(35f * Time.deltaTime, 0f, 0f);//عشان تروح للامام
        Destroy(gameObject, 2);
	}
}
