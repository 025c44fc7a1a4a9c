/*
 * Declares an empty MonoBehaviour with no fields, methods or behaviour.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class LevelDebugger : MonoBehaviour
{

}
