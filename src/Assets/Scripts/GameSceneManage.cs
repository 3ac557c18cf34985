using UnityEngine;

public class GameSceneManage : MonoBehaviour
{
		public tk2dTextMesh Score;
		public GameObject help;
		public GameObject hero;
		
		Vector3 nn;
	void Awake(){
		Score.text = "0000";
		hero.SetActive(false);
		nn=help.transform.position;
	}
	// Update is called once per frame
	void Update ()
		{
				Score.text = string.Empty + Hero.score;
			if (Input.GetMouseButtonDown(0))
			{
				iTween.MoveTo(help,new Vector3(nn.x,nn.y+15,nn.z),0.6f);
				hero.SetActive(true);
			}
		}
		
}
