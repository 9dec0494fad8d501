/*
 * Lets the player drag this object sideways within a band of x positions. A drag that reaches past
 * the right edge plays a finishing animation and sound, and the level-complete popup opens a
 * second later. The NGUI drag callbacks share the plane, offset and dragging flag, and Update
 * picks up the enddrag flag they set.
 */
using UnityEngine;

public class DragObjectLevel11 : MonoBehaviour {
    public UIWidget target;
	Plane mPlane;
	Vector3 mRayPos;
	Vector3 mLocalPos;
	bool mDragging = false;
	private Vector3 offset;
	bool enddrag = false;
	private bool thefirst;
	public AudioClip nguoi_pass_end;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public GameObject mShowPopup;
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// GameObject.Find only finds active objects, so "back", "Trollvui" and "LabelFail" must still
	/// be active when this runs.
	/// </summary>
	public void ShowPopUpLevel(){
		mShowPopup.SetActive(true);
		AudioSource.PlayClipAtPoint(cuoi_chienthang,transform.position);		
		GameObject.Find("back").gameObject.SetActive(false);
		GameObject.Find("Trollvui").gameObject.SetActive(false);
		GameObject.Find("LabelFail").gameObject.SetActive(false);
		PlayerPrefs.SetInt("prolevel13",1);
	}
	void Update(){
		if( this.transform.gameObject.activeSelf == true && enddrag == true && thefirst == false){
			this.gameObject.GetComponent<Animation>().Play("nguoi_pass_end");
			AudioSource.PlayClipAtPoint(nguoi_pass_end,transform.position);
			thefirst = true;
			enddrag = false;			
			Invoke("ShowPopUpLevel",1f);
		}
	}
	void OnDragStart()
	{
		Debug.Log("OnDragStart");
        Vector3[] corners = target.worldCorners;
		mPlane = new Plane(corners[0], corners[1], corners[3]);
		
		Ray ray = UICamera.currentRay;
		float dist;
		
		if (mPlane.Raycast(ray, out dist))
		{
			mRayPos = ray.GetPoint(dist);
           // Zeroing y makes offset.y equal the target's height, so the dragged object keeps that
           // height throughout the drag.
           mRayPos.y = 0;
			mLocalPos = target.transform.position;
			offset = mLocalPos - mRayPos;
			mDragging = true;
		} 
    }
    void OnDrag(Vector2 delta)
	{
		if (mDragging && target != null)
		{
			float dist;
			Ray ray = UICamera.currentRay;
			
			if (mPlane.Raycast(ray, out dist))
			{
				 
				mRayPos = ray.GetPoint(dist);
                mRayPos.y = 0;
				mLocalPos = mRayPos + offset;
				// Example: a target at x 10.5 and a first hit at 10.0 give an offset of 0.5. A
				// later hit at 11.2 yields 11.7, which is past 11.5, so the object stays put and
				// the ending starts.
				if(mLocalPos.x < 10.2f)
				{
					return;
				}
				else if(mLocalPos.x > 11.5f)
                {
				    enddrag = true;
				    return;
				}
				else
				{
					transform.position = mLocalPos;					
				}				
			}
		}
	}
	void OnDragEnd()
    {

        mDragging = false;
    }
}
