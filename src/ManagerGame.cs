using UnityEngine;

/// <summary>
/// Holds the dialog panel so other code can reach it through the static Instance.
/// </summary>
public class ManagerGame : MonoBehaviour
{
	
	public GameObject mDialogPanel;
	
	public static ManagerGame Instance;
	public GameObject ShowPopUpPanel() 
	{
		
		return mDialogPanel;
		
	}


	void Awake()
	{
		// A second instance only logs an error and then replaces the first.
		if (Instance != null)
			Debug.LogError("Multiple instances of SoundEffectsHelper!");
		Instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
	
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
