using UnityEngine;

/// <summary>
/// Holds inspector-assigned level arrays only; Start and Update do nothing.
/// </summary>
public class GameManager : MonoBehaviour {
	public GameObject[] LEVEL_CHOOSE;
	public int[] LEVEL_COUNT;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
