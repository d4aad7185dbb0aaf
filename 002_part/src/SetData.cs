/*
 * Component that holds a single public Vector3, PositionData.
 */
using UnityEngine;

public class SetData : MonoBehaviour
{

	public Vector3 PositionData;
}
