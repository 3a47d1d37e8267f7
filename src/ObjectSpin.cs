using UnityEngine;

// SPINNER SCRIPT
// Attach this script to the objects that you want to spin.
// The degrees specified under DegreesX, DegreesY and DegreesZ
// are how many degrees in each direction to turn around each
// of the corresponding local axes per second.
[System.Serializable]
public class ObjectSpin : MonoBehaviour
{
	public float DegreesX;
	public float DegreesY;
	public float DegreesZ;

	public void Start ()
	{
   		// Clears any local rotation so spinning starts from a known orientation.
   		transform.localRotation = Quaternion.identity;
	}

	public void Update ()
	{
		// Multiplying by deltaTime turns the values into degrees per second, whatever the frame
		// rate.
		transform.Rotate( DegreesX*Time.deltaTime, 
						  DegreesY*Time.deltaTime, 
						  DegreesZ*Time.deltaTime );
	}
}
