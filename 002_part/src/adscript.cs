using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class adscript : MonoBehaviour {
	
	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
