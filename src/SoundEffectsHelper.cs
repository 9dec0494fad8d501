/*
 * Keeps a shared sound player in the static Instance, with one method per clip. Each method passes
 * its clip to MakeSound, which plays it once at this object's position.
 */
using UnityEngine;


public class SoundEffectsHelper : MonoBehaviour
{
	
	/// <summary>
	/// Singleton
	/// </summary>
	public static SoundEffectsHelper Instance;
	
	public AudioClip  BG_PanelSound;
	public AudioClip ButtonClickSound;
	public AudioClip  BG_StartLevel;
	public AudioClip EndLevelSound;
	public AudioClip CuoiDeuPart_1;
	public AudioClip CuoiDeuPart_2;
	public AudioClip QuyetDiem;
	public AudioClip BatLua;
	public AudioClip PhunLua;
	public AudioClip PhongSet;
	
	
	void Awake()
	{
		// A second instance logs an error but still replaces Instance, so the last object to wake
		// is the one other scripts reach.
		if (Instance != null)
			Debug.LogError("Multiple instances of SoundEffectsHelper!");
		Instance = this;
	}
	

	public void MakeEndLevelSound()
	{
		MakeSound(EndLevelSound);
	}
	

	public void MakePhongSetSound()
	{
		MakeSound(PhongSet);
	}
	public void MakePhunLuaSound()
	{
		MakeSound(PhunLua);
	}
	public void MakeQuetDiemSound()
	{
		MakeSound(QuyetDiem);
	}
	public void MakeBatLuaSound()
	{
		MakeSound(BatLua);
	}
	
	public void MakeBGPanelSound()
	{
		MakeSound(BG_PanelSound);	
	}
	
	public void MakeBGStartLevelSound()
	{
		MakeSound(BG_StartLevel);	
	}

	public void MakeButtonClickSound()
	{
		MakeSound(ButtonClickSound);
		
	}
	
	public void  MakeCuoiDeu_1Sound()
	{
		MakeSound(CuoiDeuPart_1);
	}
	
	public void  MakeCuoiDeu_2Sound()
	{
		MakeSound(CuoiDeuPart_2);
	}
	
	
	
	/// <summary>
	/// PlayClipAtPoint creates a temporary source for each call, so overlapping calls play together
	/// instead of cutting each other off.
	/// </summary>
	private void MakeSound(AudioClip originalClip)
	{
		// As it is not 3D audio clip, position doesn't matter.
		AudioSource.PlayClipAtPoint(originalClip, transform.position);
	}
}
