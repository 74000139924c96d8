/*
 * Holds one static list of strings, empty when the class loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class String_GARNEREL : MonoBehaviour {

	public static List<string> GUN_NAME = new List<string>();
}
