using UnityEngine;
using System.Collections.Generic;

public class Level : MonoBehaviour {
	//Biến để kiểm tra xem level tối đa mà người chơi đã qua, 
	//mặc định là 1, mỗi lần chuyển tới màn mới thì giá trị này tăng lên 1
	//Level mới đang được load. Mặc định khi mới chơi game thì giá trị này là 1
	public static int maxLevel;
	public static int numberClick;
	
	//List con chứa thành phần của level result
	public static List<InfoLevel> levelList;
	
	public static int currentLevel;
	public static int maxDalam = 12;

	public static bool isSoundOn = true;
 
	public GameObject grid;
	public GameObject panelNotice;

	// Use this for initialization
	void Start () {
		//nếu đã từng chơi rồi thì load giá trị level đạt được từ trước, nếu chưa thì cho giá trị là 1
		if(PlayerPrefs.HasKey("maxLevel"))
		{
			maxLevel = PlayerPrefs.GetInt("maxLevel");
			// A stored 0 is treated as 1, so the first level always stays unlocked.
			if(maxLevel == 0){
				maxLevel = 1;
			}
			Debug.Log(PlayerPrefs.GetInt("maxLevel"));
		}
		else 
		{
			Debug.Log("chua co");
			maxLevel = 1;
			PlayerPrefs.SetInt("maxLevel", 1);
			PlayerPrefs.Save();
		}

		levelList = new List<InfoLevel>();
		//Ds chứa các level gắn vào grid, các level chưa có scene đứng sế bị loại trừ
		foreach(Transform t in grid.transform){
			InfoLevel info = t.GetComponent<InfoLevel>();
			if(info.sceneName != string.Empty)
				levelList.Add(info);
		}

		Debug.Log(maxLevel);
		//Hiển thị màn chơi khi khởi động game
		int count = 0;

		// Unlocks buttons by child order: the first maxLevel children get sprites named 1, 2, 3
		// and so on. With maxLevel 3, the fourth child onward is left untouched.
		foreach (Transform t in grid.transform) {
			t.GetComponent<UIButton>().normalSprite = (count+1) + string.Empty;
			count ++;
			if(count >= maxLevel ){
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("Menu");
		}
	}

	public void OnLevelClick(){
		InfoLevel info = UIButton.current.GetComponent<InfoLevel>();

		// Locked levels ignore clicks. This is checked before sceneName, so a locked level with no
		// scene shows no notice.
		if(info.intLevel > maxLevel){
			return;
		}

		if(info.sceneName != string.Empty){
			currentLevel = info.intLevel;
			Application.LoadLevel(info.sceneName);
		}
		else 
		{
			// The panel is activated first so its Animation component can play.
			panelNotice.SetActive(true);
			panelNotice.GetComponent<Animation>().Play("panelNotice");
			}

	}

	public void OnClosePanel(){
		panelNotice.SetActive(false);
	}

	public void OnMoregameClick(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=EVRENIA+Studio");

	}

	public void OnBackClick(){
		Application.LoadLevel("Menu");
	}

	public void OnAdvanceGameClick(){
		Application.LoadLevel("promenu_list");
		
	}
}
