/*
 * Drags this object between x 8.6 and 9.75 on the target widget's plane, growing it as it moves
 * right and shrinking it otherwise. It records progress in the PlayerPrefs keys LEVEL9_DATA and
 * LEVEL9_ISDRAG.
 */
using UnityEngine;

public class DragOblectTest : MonoBehaviour {
    public UIWidget target;
	Plane mPlane;
	Vector3 mRayPos;
	Vector3 mLocalPos;
	bool mDragging = false;
	private Vector3 offset;
	public bool enddrag;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
	void OnDragStart()
	{
		Debug.Log("OnDragStart");
		PlayerPrefs.SetInt("LEVEL9_DATA",1);
        Vector3[] corners = target.worldCorners;
		mPlane = new Plane(corners[0], corners[1], corners[3]);
		
		Ray ray = UICamera.currentRay;
		float dist;
		
		if (mPlane.Raycast(ray, out dist))
		{
			mRayPos = ray.GetPoint(dist);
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
				if(mLocalPos.x > 9.75f)
                {
					PlayerPrefs.SetInt("LEVEL9_DATA",2);
				    return;
				}
				else if(mLocalPos.x < 8.6f)
                {
                	return;
				}
				else
				{
					// Scaling runs on every drag event and compounds, so ten rightward events
					// multiply the scale by about 1.083. An unchanged x counts as leftward and
					// shrinks it.
					if(mLocalPos.x > transform.position.x)
					{
						transform.localScale *= 1.008f;
					}
					else
					{
						transform.localScale *= 0.988f;
					}
					transform.position = mLocalPos;
				}				
			}
		}
	}
	void OnDragEnd()
    {
		// This is set on every drag end, even when the drag never entered the band.
		enddrag = true;
		PlayerPrefs.SetInt("LEVEL9_ISDRAG",1);
        mDragging = false;
    }
}
