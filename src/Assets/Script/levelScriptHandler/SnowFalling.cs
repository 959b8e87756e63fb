/*
 * An empty behaviour; attaching it adds only its type to an object.
 */
using UnityEngine;

public class SnowFalling : MonoBehaviour {
}
