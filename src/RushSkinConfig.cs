/*
 * Skin asset listing entries, each with a name, a rotation vector that defaults to (0, 90, 0), and
 * a rotation speed.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class RushSkinConfig : ScriptableObject
{
    public List<SkinClass> m_SkinNameList = new List<SkinClass>();
}

[Serializable]
public class SkinClass
{
    public string name;
    public Vector3 rotetionVec = new Vector3(0, 90, 0);
    public float rotationSpeed;
}
