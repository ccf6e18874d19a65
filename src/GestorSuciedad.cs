/*
 * Holds the slot pool that GestorRoom fills with room dirt.
 */
using UnityEngine;
using System.Collections.Generic;

public class GestorSuciedad : MonoBehaviour {

	public List<GameObject> listSuciedad = new List<GameObject>();

	// Use this for initialization
	void Start () 
	{

	}
}
