/*
 * Empty component with no members beyond MonoBehaviour.
 */
using UnityEngine;

public class UICamera : MonoBehaviour {
	
}
