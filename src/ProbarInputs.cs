using UnityEngine;

/// <summary>
/// Has no behaviour; the Unity callbacks are empty.
/// </summary>
public class ProbarInputs : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
