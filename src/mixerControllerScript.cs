/*
 * Declares an empty MonoBehaviour, so adding it gives a component with no behaviour.
 */
using UnityEngine;

public class mixerControllerScript : MonoBehaviour
{
}
