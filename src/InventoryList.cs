/*
 * An empty behaviour; the editor scene adds it only to hold the inventory list's object.
 */
using UnityEngine;

public class InventoryList : MonoBehaviour {
}
