/*
 * Empty component with no behavior beyond its empty constructor.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {
	
	public Magnet()
	{
	}
}
