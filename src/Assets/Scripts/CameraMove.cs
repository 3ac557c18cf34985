using UnityEngine;

public class CameraMove : MonoBehaviour
{
		public GameObject BG;

		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{	
				// Forces zero roll every frame, since the camera can be parented to the rotating
				// hero.
				transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
				BG.transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);

		}
}
