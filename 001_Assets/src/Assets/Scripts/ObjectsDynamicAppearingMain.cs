/*
 * Only holds a list of object references assigned in the inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectsDynamicAppearingMain : MonoBehaviour {

    public List<GameObject> preveousObjects;
}
