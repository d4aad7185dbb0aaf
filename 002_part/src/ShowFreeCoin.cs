using UnityEngine;

/// <summary>
/// No behaviour; SetPress does nothing.
/// </summary>
public class ShowFreeCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void SetPress(){
	}

	// Update is called once per frame
	void Update () {
	
	}
}
