using UnityEngine;

/// <summary>
/// Per-button data read by Level; an empty sceneName marks a level that is not available yet.
/// </summary>
public class InfoLevel : MonoBehaviour {

	//UILabel thiển thị tên level hiện tại
	public string levelName;
	//level hiện tại
	public int intLevel; 
	//Scene được chuyển đến khi click vào
	public string sceneName;

	public string helpString;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

}
