using UnityEngine;

public class Line : MonoBehaviour
{
		LineRenderer linerenderer;
		int index;//rope node mun
		int LengthOfLineRenderer;//rope node mun
		public GameObject end;//end of rope
		DistanceJoint2D distancejoint2d;
	// Use this for initialization
	void Start ()
		{
				distancejoint2d = GetComponent<DistanceJoint2D> ();
				linerenderer = GetComponent<LineRenderer> ();
				linerenderer.SetWidth (0.05f, 0.05f);
				linerenderer.SetVertexCount (2);
		
		}
	/// <summary>
	/// The joint length is fixed at the current head-to-hero gap, so the rope stays as long as it
	/// was at the moment of contact.
	/// </summary>
	public void Swing(GameObject hero){
				distancejoint2d.connectedBody = hero.rigidbody2D;
				distancejoint2d.distance = Vector2.Distance (transform.position, GameObject.Find ("Hero").transform.position);
		
	}
	/// <summary>
	/// Clearing the connected body lets the hero fall free.
	/// </summary>
	public void Down(){
		distancejoint2d.connectedBody =null;
	}
	// Update is called once per frame
	void Update ()
		{
				// Two vertices, head to end, refreshed every frame so the drawn rope follows both.
				linerenderer.SetPosition (0, transform.position);
				linerenderer.SetPosition (1, end.transform.position);
		}
}
