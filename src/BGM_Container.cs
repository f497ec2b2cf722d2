/*
 * Component with no members of its own; it adds no behaviour.
 */
using UnityEngine;
using SerializableClasses;


public class BGM_Container : MonoBehaviour {
}
