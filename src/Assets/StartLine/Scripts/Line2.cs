using UnityEngine;

public class Line2 : MonoBehaviour
{
		LineRenderer linerendrere;
		int index;//rope node mun
		int LengthOfLineRenderer;//rope node mun
		public GameObject end;//end of rope
		DistanceJoint2D hingejoint2d;
	// Use this for initialization
	void Start ()
		{
				hingejoint2d = GetComponent<DistanceJoint2D> ();
				linerendrere = GetComponent<LineRenderer> ();
				linerendrere.SetWidth (0.05f, 0.05f);
				linerendrere.SetVertexCount (2);
		
		}
		public void Swing(GameObject coll){
				hingejoint2d.connectedBody = coll.rigidbody2D;
				hingejoint2d.distance = Vector2.Distance (transform.position, GameObject.Find ("Hero").transform.position);
		
		}
		public void Down(){
				hingejoint2d.connectedBody =null;
		}
	// Update is called once per frame
	void Update ()
		{
				linerendrere.SetPosition (0, transform.position);
				linerendrere.SetPosition (1, end.transform.position);
		}
}
