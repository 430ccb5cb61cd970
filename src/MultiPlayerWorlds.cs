/*
 * Serializable pair of a level object and a skybox material.
 */
using System;
using UnityEngine;

[Serializable]
public class MultiPlayerWorlds
{
    public GameObject Level;

    public Material SkyBox;
}
