/*
 * Wraps a list so that JsonUtility, which cannot serialize a bare list, can save and load it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Serialization<T>
{
    [SerializeField]
    private List<T> _target;

    public Serialization(List<T> target)
    {
        _target = target;
    }

    public List<T> ToList()
    {
        return _target;
    }
}
