/*
 * Gives an object a random starting orientation, then slides it in a straight line at a fixed
 * speed every frame.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {
	public bool gravity = false;
	private Vector3 dir;
	public float speed = 30f;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;

	// Use this for initialization
	void Start()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		// Scale multiplies component by component, so the default forward rotation keeps only the
		// random z angle: (120, 45, 300) becomes (0, 0, 300).
		dir.Scale(rotation);

		transform.localEulerAngles = dir;
	}

	// Update is called once per frame
	void Update()
	{
		transform.Translate(axis * speed * Time.deltaTime, Space.World);
	}
}
