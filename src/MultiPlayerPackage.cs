/*
 * Serializable list of multiplayer level entries.
 */
using System;
using UnityEngine;

[Serializable]
public class MultiPlayerPackage
{
	public MultiPlayerWorlds[] Levels;
}
