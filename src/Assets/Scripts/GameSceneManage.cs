/*
 * Shows Hero.score every frame and keeps the hero hidden until the first tap. That tap slides the
 * help panel 15 units up from its starting place and activates the hero.
 */
using UnityEngine;

public class GameSceneManage : MonoBehaviour
{
		public tk2dTextMesh Score;
		public GameObject help;
		public GameObject hero;
		
		Vector3 helpposition;
	void Awake(){
		Score.text = "0000";
		hero.SetActive(false);
		helpposition=help.transform.position;
	}
	// Update is called once per frame
	void Update ()
		{
				Score.text = Hero.score.ToString ();
			if (Input.GetMouseButtonDown(0))
			{
				iTween.MoveTo(help,new Vector3(helpposition.x,helpposition.y+15,helpposition.z),0.6f);
				hero.SetActive(true);
			}
		}
		
}
