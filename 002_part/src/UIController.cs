/*
 * Keeps a private list of UIPanel objects; Awake does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class  UIController:  MonoBehaviour
{
    private List<UIPanel> panelCollections=new List<UIPanel>();

    private void Awake()
    {
    }

}
