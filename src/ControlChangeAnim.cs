/*
 * An empty MonoBehaviour: it has no fields or methods, so attaching it adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlChangeAnim : MonoBehaviour
{


}
