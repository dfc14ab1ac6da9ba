/*
 * Moves the object down its local y axis at 7 units per second.
 */
using UnityEngine;

public class bombScript : MonoBehaviour
{

	
	void Start ()
    {
	
	}
	
	void Update ()
    {
        transform.Translate(0f, -7f * Time.deltaTime, 0f);//تنزل الى الاسفل
	}
}
