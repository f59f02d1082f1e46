using UnityEngine;
public class tstest : MonoBehaviour {
	private TSTrafficAI ai;
	private TSNavigation nav;
	public TSMainManager manager;

	// Use this for initialization
	void Start () {
		ai = GetComponent<TSTrafficAI>();
		nav = GetComponent<TSNavigation>();
		// Needs manager assigned and a TSNavigation here, else this throws.
		nav.lanes = manager.lanes;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
