// Stands in for the components of an outside traffic package that can't be had here: only what tstest calls,
// written from that caller. The lanes are the lane objects in the scene.
using UnityEngine;

public class TSMainManager : MonoBehaviour
{
	public Transform[] lanes;
}

public class TSNavigation : MonoBehaviour
{
	public Transform[] lanes;
}

public class TSTrafficAI : MonoBehaviour
{
}
