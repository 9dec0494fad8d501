using UnityEngine;

/// <summary>
/// Has no behaviour; it only gives buttons an OnClickButton target.
/// </summary>
public class PanelOption : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void  OnClickButton()
	{
	
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
