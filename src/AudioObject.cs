/*
 * Serializable value that pairs an AudioKey with an AudioSource and a volume, all set in the
 * inspector; Initialize copies the source's current volume into Volume.
 */
using System;
using UnityEngine;

[Serializable]
public struct AudioObject
{
    #region Variables
    [SerializeField]
    private AudioKey key;

    [SerializeField]
    private AudioSource source;

    [SerializeField]
    private float volume;
    #endregion

    #region Properties
    public AudioKey Key
    {
        get
        {
            return key;
        }
        set
        {
            key = value;
        }
    }

    public AudioSource Source
    {
        get
        {
            return source;
        }
        set
        {
            source = value;
        }
    }

    public float Volume
    {
        get
        {
            return volume;
        }
        set
        {
            volume = value;
        }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Reads Source.volume, so Source must be assigned. Because this is a struct, calling this on a
    /// copy, such as a List element, updates only that copy.
    /// </summary>
    public void Initialize()
    {
        Volume = Source.volume;
    }
    #endregion
}
