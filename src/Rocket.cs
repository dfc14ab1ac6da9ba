using UnityEngine;

public class Rocket : MonoBehaviour
{
	
	void Start ()
    {
	
	}
	
	void Update () {

        transform.Translate(30f * Time.deltaTime, 0f, 0f);//ينطلق الى الجهه اليمين
        // The rocket is removed three seconds after its first frame, about 90 units of travel at
        // 30 units per second.
        Destroy(gameObject, 3);//بعد ثلاثه ثواني ينادمر
	}
}
