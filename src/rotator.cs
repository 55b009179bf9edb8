/*
 * Each frame turns the object 0.005 to 0.01 degrees per axis, at random.
 */
using UnityEngine;

public class rotator : MonoBehaviour
{


	void Update()
	{

		transform.Rotate(Random.Range(0.005f,0.01f), Random.Range(0.005f, 0.01f), Random.Range(0.005f, 0.01f));

	}
}
