/*
 * Serializable wrapper around a GameObject array; PrecastObjectArray keeps one per precast object
 * and activates its entries by part index.
 */
using System;
using UnityEngine;

[Serializable]
public class PrecastObjects
{
    #region Variables
    [SerializeField]
    private GameObject[] listObjects;
    #endregion

    #region Properties
    public GameObject[] ListObjects
    {
        get
        {
            return listObjects;
        }
        set
        {
            listObjects = value;
        }
    }
    #endregion
}
