/*
 * Holds the variation number in a static field, shared without an instance.
 */
using System;
using UnityEngine;

[Serializable]
public class menuScript : MonoBehaviour
{
	public static int variation;
}
