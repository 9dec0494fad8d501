/*
 * Times how long the player holds a drag that starts on the target widget's plane, and raises
 * isFly after more than one second of holding.
 */
using UnityEngine;

public class HoldObjectLevel11 : MonoBehaviour {
    public UIWidget target;
	Plane mPlane;
	Vector3 mRayPos;
	Vector3 mLocalPos;
	bool mDragging = false;
	public bool isJump;
	public bool isFly;
	private float delta;
	void Start () {
		delta = 0;
	}
	void Update(){
		if(mDragging == true){
			// delta is never reset here, so hold time adds up across separate drags, and isFly
			// stays true once set.
			delta+=Time.deltaTime;
			if(delta>1f){
				isFly = true;
			}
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
			mDragging = true;
		}
        
    }
    void OnDrag(Vector2 delta)
	{
		Debug.Log("OnDrag");
		if (mDragging && target != null)
		{
			float dist;
			Ray ray = UICamera.currentRay;
			
			if (mPlane.Raycast(ray, out dist))
			{
				
			}
		}
	}
	void OnDragEnd()
    {
		Debug.Log("OnDragEnd");
        mDragging = false;
    }

}
