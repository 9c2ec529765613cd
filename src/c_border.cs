/*
 * Snaps a border object's x to the camera's screen edges in Start according to me_side, optionally
 * placing it beyond an edge by its distance to delta.
 */
using UnityEngine;

public class c_border : MonoBehaviour {

    public GameObject delta;

	public enum borderSide
	{
		left,
		right, 
		center,
		leftOffScene,
		rightOffScene
	}
	
	public borderSide me_side;

	

	private float deltaX;
	private float m_left;
	private float m_right;
	
	
	void Start ()
	{
		// World point of the screen's lower-left corner; m_right mirrors its x, which matches the
		// right edge only when the camera is centred on x 0.
		Vector3 pos = Camera.main.ScreenToWorldPoint(Vector3.zero);
        m_left = Camera.main.ScreenToWorldPoint(Vector3.zero).x;
        m_right = -m_left;
        deltaX = Mathf.Abs(gameObject.transform.position.x - delta.transform.position.x);

		// Every side except left first takes the mirrored right edge; the checks below then
		// overwrite the position for center and the off-scene sides.
		if(me_side==borderSide.left)
		{
			transform.position = new Vector3(pos.x, 
											transform.position.y,
											transform.position.z);
		}
		else
		{
			transform.position = new Vector3(pos.x*-1, 
											transform.position.y,
											transform.position.z);
		}
		
		if (me_side == borderSide.center)
		{
		    transform.position = new Vector3(pos.x,
		                                     pos.y,
		                                     transform.position.z);
		}
		
		// Placed one deltaX beyond the edge, so an edge at -8 and a deltaX of 2 give -10.
		if (me_side == borderSide.leftOffScene)
		{
            transform.position = new Vector3(m_left - deltaX, 
		                                     transform.position.y,
		                                     transform.position.z); 
		}
		
		if (me_side == borderSide.rightOffScene)
		{
            transform.position = new Vector3(m_right + deltaX,
		                                     transform.position.y,
		                                     transform.position.z);
		}
	}
}
