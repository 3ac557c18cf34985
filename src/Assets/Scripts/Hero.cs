using UnityEngine;
using System.Collections;

public class Hero : MonoBehaviour
{
	public tk2dTextMesh Nubber;
	public tk2dTextMesh windpoint;
	public tk2dSprite windsprite;
	float distanceofheroandcamerax;
	float distanceofheroandcameray;
	float xx;
	float yy;
	bool isswing = false;
	float endxx;
	float endyy;
	public static int score;
	int wind;
	int ii;
	public GameObject End;
	public GameObject GameOver;
	public GameObject OO;
	public AudioClip Scoresound;
	public AudioClip death;
	public AudioClip defeat;

	void Awake ()
	{
		iTween.Init (GameObject.Find ("tk2dCamera"));
		iTween.Init (Nubber.gameObject);
	}
	// Use this for initialization
	void Start ()
	{
		//initial cube location
		xx = GameObject.Find ("Cube2").transform.position.x - GameObject.Find ("Cube").transform.position.x;
		yy = GameObject.Find ("Cube").transform.position.y - GameObject.Find ("Cube2").transform.position.y;

		distanceofheroandcamerax = GameObject.Find ("tk2dCamera").transform.position.x - GameObject.Find ("Cube").transform.position.x;
		distanceofheroandcameray = GameObject.Find ("Cube").transform.position.y - GameObject.Find ("tk2dCamera").transform.position.y;
		rigidbody2D.velocity = new Vector2 (1, 0);
		GetComponent<tk2dSpriteAnimator> ().Play ("Walk");
		rigidbody2D.gravityScale = 0;


		endxx = GameObject.Find ("Head").transform.position.x - GameObject.Find ("End").transform.position.x;
		endyy = GameObject.Find ("Head").transform.position.y - GameObject.Find ("End").transform.position.y;
		GameObject.Find ("Head1").transform.position = new Vector3 (GameObject.Find ("End1").transform.position.x + endxx, GameObject.Find ("End1").transform.position.y + endyy, GameObject.Find ("End1").transform.position.z);
		GameObject.Find ("Head2").transform.position = new Vector3 (GameObject.Find ("End2").transform.position.x + endxx, GameObject.Find ("End2").transform.position.y + endyy, GameObject.Find ("End2").transform.position.z);

		FindObjectOfType<GameSceneManage> ().Score.text = "0000";//reset score
		score = 0;
	}
	
	void OnCollisionEnter2D (Collision2D coll)
	{//collsion 
		if (coll.gameObject.tag == "line") {
			StopCoroutine ("Distance");
			isswing = true;
			rigidbody2D.fixedAngle = true;
			rigidbody2D.velocity = new Vector2 (0, 0);
			GetComponent<tk2dSpriteAnimator> ().Play ("herostop");
			GameObject.Find ("Head").SendMessage ("Swing", gameObject);
			rigidbody2D.gravityScale = 2;
			GameObject.Find ("End").collider2D.enabled = false;
			GameObject.Find ("cube").collider2D.enabled = false;
			GameObject.Find ("Cube").collider2D.enabled = false;
			coll.gameObject.transform.parent = gameObject.transform;
			coll.gameObject.transform.position = gameObject.transform.position;
		}
		
		if (coll.gameObject.tag == "cube") {
			isswing = false;
			GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("App").transform;
		}
		
		if (coll.gameObject.tag == "line1") {
			
			StopCoroutine ("Distance");
			isswing = true;
			rigidbody2D.fixedAngle = true;
			rigidbody2D.velocity = new Vector2 (0, 0);
			GetComponent<tk2dSpriteAnimator> ().Play ("herostop");
			GameObject.Find ("Head1").SendMessage ("Swing", gameObject);
			rigidbody2D.gravityScale = 2;
			GameObject.Find ("End1").collider2D.enabled = false;
			GameObject.Find ("cube1").collider2D.enabled = false;
			GameObject.Find ("Cube1").collider2D.enabled = false;
			coll.gameObject.transform.parent = gameObject.transform;
			coll.gameObject.transform.position = gameObject.transform.position;
			transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
		}
		
		if (coll.gameObject.tag == "cube1") {
			
			Cube2 (GameObject.Find ("Cube1"));
			
			isswing = false;
			Vector3 aaa = new Vector3 ((GameObject.Find ("Cube1").transform.position.x + distanceofheroandcamerax), 
			                           (GameObject.Find ("Cube1").transform.position.y - distanceofheroandcameray), -10);
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("position", aaa));
			
			GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("App").transform;
			
			GameObject.Find ("End1").collider2D.enabled = true;
			StartCoroutine ("Distance",GameObject.Find("Cube1"));
		}
		
		if (coll.gameObject.tag == "line2") {
			transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
			StopCoroutine ("Distance");
			isswing = true;
			rigidbody2D.fixedAngle = true;
			rigidbody2D.velocity = new Vector2 (0, 0);
			GetComponent<tk2dSpriteAnimator> ().Play ("herostop");
			GameObject.Find ("Head2").SendMessage ("Swing", gameObject);
			rigidbody2D.gravityScale = 2;
			GameObject.Find ("End2").collider2D.enabled = false;
			GameObject.Find ("cube2").collider2D.enabled = false;
			GameObject.Find ("Cube2").collider2D.enabled = false;
			coll.gameObject.transform.parent = gameObject.transform;
			coll.gameObject.transform.position = gameObject.transform.position;
			
			
		}
		
		if (coll.gameObject.tag == "cube2") {
			Cube1 (GameObject.Find ("Cube2"));
			
			isswing = false;
			GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("App").transform;
			Vector3 aaa = new Vector3 ((GameObject.Find ("Cube2").transform.position.x + distanceofheroandcamerax), 
			                           (GameObject.Find ("Cube2").transform.position.y - distanceofheroandcameray), -10);
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("position", aaa));
			
			GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("App").transform;
			
			GameObject.Find ("End2").collider2D.enabled = true;
			StartCoroutine ("Distance",GameObject.Find("Cube2"));
		}
		
		if (coll.gameObject.tag == "cube" || coll.gameObject.tag == "cube1" || coll.gameObject.tag == "cube2" || 
				coll.gameObject.tag == "Cube" || coll.gameObject.tag == "Cube1" || coll.gameObject.tag == "Cube2") {
			isswing = false;
			GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("App").transform;
		}
		
		if (coll.gameObject.tag == "Cube" || coll.gameObject.tag == "Cube1" || coll.gameObject.tag == "Cube2") {//come to the end, game over!
			audio.PlayOneShot (death);//play sound effect
			StopCoroutine ("Distance");
			rigidbody2D.fixedAngle = true;
			rigidbody2D.velocity = new Vector2 (0, 0);
			rigidbody2D.gravityScale = 1;
			StartCoroutine ("gamerover");
		}
		
		if (coll.gameObject.tag == "cube1" || coll.gameObject.tag == "cube2") {
			audio.PlayOneShot (Scoresound);//play sound effect
		}
	}

	IEnumerator gamerover(){
		yield return new WaitForSeconds(.4f);
		iTween.MoveTo(GameOver,OO.transform.position,.7f);
		
	}
	
	void Cube1 (GameObject gg)
	{//New obstacle
		GameObject.Find ("End1").transform.position = new Vector3 ((GameObject.Find ("Head1").transform.position.x - endxx), 
		                                                           (GameObject.Find ("Head1").transform.position.y - endyy), 
		                                                           GameObject.Find ("End1").transform.position.z);
		GameObject.Find ("End1").collider2D.enabled = false;
		
		
		Destroy (GameObject.Find ("Cube1").GetComponent<BoxCollider2D> ());
		GameObject.Find ("Cube1").transform.position = new Vector3 (gg.transform.position.x + xx, gg.transform.position.y - yy, gg.transform.position.z);
		float gray;
		if (score <= 4000) {
			
			gray = Random.RandomRange (0.7f, 1.4f);
			ii = Random.Range (0, 2);
			wind = Random.Range (10, 20);
		} else if (score > 4000 && score <= 9000) {
			ii = Random.Range (0, 2);
			gray = Random.RandomRange (0.5f, 1.2f);
			wind = Random.Range (15, 60);
		} else {
			ii = Random.Range (0, 2);
			gray = Random.RandomRange (0.3f, 0.7f);
			wind = Random.Range (15, 60);
		}
		
		
		
		GameObject.Find ("Cube1").transform.localScale = new Vector3 (gray, 1, 1);
		GameObject.Find ("Head1").transform.position = new Vector3 (GameObject.Find ("End1").transform.position.x + endxx,
		                                                            GameObject.Find ("End1").transform.position.y + endyy, GameObject.Find ("Head1").transform.position.z);
		
		BoxCollider2D collidersss = GameObject.Find ("Cube1").AddComponent<BoxCollider2D> ();
		collidersss.sharedMaterial = new PhysicsMaterial2D ("cube");
		collidersss.size = new Vector2 (collidersss.size.x, 7.873137f);
		GameObject.Find ("cube1").collider2D.enabled = true;
		
		if (ii == 0) {
			windsprite.SetSprite (26);
		} else {
			windsprite.SetSprite (28);
		}
		windpoint.text = string.Empty + wind;
	}
	
	void Cube2 (GameObject gg)
	{//again...
		GameObject.Find ("End2").transform.position = new Vector3 ((GameObject.Find ("Head2").transform.position.x - endxx), 
		                                                           (GameObject.Find ("Head2").transform.position.y - endyy),
		                                                           GameObject.Find ("End2").transform.position.z);
		GameObject.Find ("End2").collider2D.enabled = false;
		
		Destroy (GameObject.Find ("Cube2").GetComponent<BoxCollider2D> ());
		GameObject.Find ("Cube2").transform.position = new Vector3 (gg.transform.position.x + xx, gg.transform.position.y - yy, gg.transform.position.z);
		float gray;
		if (score <= 4000) {
			ii = Random.Range (0, 2);
			gray = Random.RandomRange (0.7f, 1.4f);
			wind = Random.Range (10, 20);
		} else if (score > 4000 && score <= 9000) {
			ii = Random.Range (0, 2);
			gray = Random.RandomRange (0.5f, 1.2f);
			wind = Random.Range (15, 30);
		} else if (score > 9000) {
			ii = Random.Range (0, 2);
			gray = Random.RandomRange (0.3f, 0.7f);
			wind = Random.Range (35, 50);
		} else {
			ii = Random.Range (0, 2);
			gray = Random.RandomRange (0.3f, 0.7f);
			wind = Random.Range (35, 50);
		}
		
		
		GameObject.Find ("Cube2").transform.localScale = new Vector3 (gray, 1, 1);
		GameObject.Find ("Head2").transform.position = new Vector3 (GameObject.Find ("End2").transform.position.x + endxx,
		                                                            GameObject.Find ("End2").transform.position.y + endyy, GameObject.Find ("Head2").transform.position.z);
		
		
		
		BoxCollider2D collidersss = GameObject.Find ("Cube2").AddComponent<BoxCollider2D> ();
		collidersss.sharedMaterial = new PhysicsMaterial2D ("cube");
		collidersss.size = new Vector2 (collidersss.size.x, 7.873137f);
		GameObject.Find ("cube2").collider2D.enabled = true;
		
		if (ii == 0) {
			
			windsprite.SetSprite (26);
		} else {
			windsprite.SetSprite (28);
		}
		windpoint.text = string.Empty + wind;
	}
	
	IEnumerator Distance (GameObject anchor)
	{
		rigidbody2D.velocity = new Vector2 (0, 0);
		Debug.Log (anchor.name);
		float hero = transform.position.x;
		float anchorxx = anchor.transform.position.x;
		float distance = Mathf.Abs (hero - anchorxx);
		Debug.Log (distance);
		if (distance <= 0.06f) {
			score += 1000;
			Nubber.text = "+1000";
			StartCoroutine ("Nubmermove",Nubber.gameObject);
		}
		if (distance > 0.06f && distance <= 0.277f) {
			score += 500;
			Nubber.text = "+500";
			StartCoroutine ("Nubmermove",Nubber.gameObject);
		}
		if (distance > 0.277f && distance <= 0.66f) {
			score += 100;
			Nubber.text = "+100";
			StartCoroutine ("Nubmermove",Nubber.gameObject);
		}
		if (distance > 0.66f) {
			Nubber.text = "+0";
			StartCoroutine ("Nubmermove",Nubber.gameObject);
		}
		Debug.Log (score);
		yield return new WaitForSeconds (1);
		
		rigidbody2D.fixedAngle = false;
		rigidbody2D.fixedAngle = true;
		rigidbody2D.velocity = new Vector2 (1, 0);
		GetComponent<tk2dSpriteAnimator> ().Play ("Walk");
		rigidbody2D.gravityScale = 0;
	}
	
	IEnumerator Nubmermove(GameObject num)
	{
		iTween.MoveTo (num, iTween.Hash ("position", new Vector3 (transform.position.x, num.transform.position.y + 0.6f, transform.position.z), "time", 0.7f));
		iTween.FadeTo (num, 0, 0.7f);
		yield return new WaitForSeconds (0.7f);
		Nubber.text = string.Empty;
		iTween.MoveTo (num, iTween.Hash ("position", new Vector3 (transform.position.x, num.transform.position.y - 0.6f, transform.position.z), "time", 0f));
		iTween.FadeTo (num, 1, 0f);
		
		
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {//When we hit the screen , will do this...

			if (isswing) {
				GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("Hero").transform;
				if (GameObject.Find ("Cube2").collider2D != null) {
					GameObject.Find ("Cube2").collider2D.enabled = true;
				}
				if (GameObject.Find ("Cube1").collider2D != null) {
					GameObject.Find ("Cube1").collider2D.enabled = true;
				}
				if (GameObject.Find ("Cube").collider2D != null) {
					GameObject.Find ("Cube").collider2D.enabled = true;			
				}
				
				rigidbody2D.fixedAngle = false;
				rigidbody2D.gravityScale = 1;
				if (GameObject.Find ("End1") != null) {
					GameObject.Find ("End1").transform.parent = GameObject.Find ("Cube1").transform;
					GameObject.Find ("Head1").SendMessage ("Down");
				}
				if (GameObject.Find ("End2") != null) {
					GameObject.Find ("End2").transform.parent = GameObject.Find ("Cube2").transform;	
					GameObject.Find ("Head2").SendMessage ("Down");
				}
				if (GameObject.Find ("End") != null) {
					GameObject.Find ("End").transform.parent = GameObject.Find ("Cube").transform;
					GameObject.Find ("Head").SendMessage ("Down");
				}
				if (ii == 0) {
					rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x + wind / 15f, 0);
				} else {
					rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x - wind / 20f, 0);
				}
			}
		}
		
		
		if (gameObject.transform.position.y < End.transform.position.y || 
				gameObject.transform.position.y < GameObject.Find ("Cube2").transform.position.y - 3) {// out of the screen
			Debug.Log ("GameOver!!");
			rigidbody2D.isKinematic = true;
			iTween.MoveTo (GameOver, OO.transform.position, 0.7f);
			
		}
	}
	
	IEnumerator defeatsound ()
	{
		audio.PlayOneShot (defeat);
		yield return new WaitForSeconds (3.7f);
		
	}
	
	void over ()
	{
		if (rigidbody2D.gravityScale == 1) {
			Debug.Log ("GameOver!!");
			iTween.MoveTo (GameOver, OO.transform.position, 0.7f);
		}
	}
}
