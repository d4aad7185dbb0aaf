/*
 * Serializable lists of string ids grouped under node names and held on a component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LocalNode
{
	public string NodeName;
	public List<string> LocalItemId = new List<string>();
}

public class XMLLocalData : MonoBehaviour
{
	public List<LocalNode> LocalNodes = new List<LocalNode>();
}
