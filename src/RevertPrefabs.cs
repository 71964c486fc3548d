/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class RevertPrefabs : MonoBehaviour
{
    void Start ()
    {	
	}
	
	void Update ()
    {
	}
}
