/*
 * Only holds a reference to a UI Text; it has no behaviour of its own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class Clock:MonoBehaviour
{
	public Text textField;
}
