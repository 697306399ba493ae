/*
 * Runs the throwing loop: each physics step an arrow sweeps between -4.7 and 4.7 on x, and
 * pressing Fire1 spends one available shot to launch a ball clone with an impulse shifted by the
 * arrow's x. When the clone falls below -16 it is destroyed and the throw resets; after the last
 * shot a game-over object appears and the app quits two seconds later. Start fetches the current
 * Android activity, which CallJavaFunc uses to call Java methods by name; SetJavaLog shows text
 * sent back and can set shots to five.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class Shoot : MonoBehaviour {
	public GameObject ball;
	public Vector3 ballPos;
	private bool thrown;
	private GameObject ballClone;
	public GameObject availableShotsGO;
	private int availableShots;
	public GameObject meter;
	public GameObject arrow;
	public GameObject theScore;
	private static int score;
	public GameObject gameOver;

	AndroidJavaObject curActivity;
	static Shoot _instance;
	public Text _text;

	/// <summary>
	/// Base impulse; FixedUpdate adds to it per throw and restores it when the ball drops.
	/// </summary>
	Vector3 throwSpeed = new Vector3 (0.0f, 26.0f, 40.0f);
	float arrowSpeed = 0.4f;
	bool right = true;
	AndroidJavaClass jc;
	AndroidJavaObject jo;
	public string strLog = "No Java Log";

	void Start () {
		jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		curActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		availableShots = 3;
		availableShotsGO.GetComponent<GUIText> ().text = availableShots.ToString();
		Physics.gravity = new Vector3 (0.0f, -20.0f, 0.0f); 
	}

	public static Shoot GetInstance() {
		if (_instance == null) {
			_instance = new GameObject ("Shoot").AddComponent<Shoot> ();
		}
		return _instance;
	}


	public void CallJavaFunc(string strFuncName, string strParam){
		if( curActivity == null ){
			strLog = curActivity + " is null";
			return;
		}

		strLog = "Before call " + strFuncName;
		curActivity.Call (strFuncName, strParam);
		strLog = strFuncName + " is Called with param " + strParam;
	}

	public void SetJavaLog(string strJavaLog){
		strLog = strJavaLog;
		_text.text = strLog;
		if (strJavaLog.Equals ("Hello world")) {
			availableShots = 5;
		}
	}

	void FixedUpdate () {
		// Moves 0.4 per step: at x=4.5 it steps to 4.9, which flips the direction so it heads
		// back.
		if (arrow.transform.position.x < 4.7f && right == true) {
			arrow.transform.position += new Vector3 (arrowSpeed, 0.0f, 0.0f);
		}
		if (arrow.transform.position.x >= 4.7f) {
			right = false;
		}
		if (right == false) {
			arrow.transform.position -= new Vector3 (arrowSpeed, 0.0f, 0.0f);
		}
		if (arrow.transform.position.x <= -4.7f) {
			right = true;
		}
	
		// Only one ball at a time: thrown stays true until the clone is destroyed below.
		if (Input.GetButton("Fire1") && !thrown && availableShots > 0) {
			thrown = true;
			availableShots--; 
			availableShotsGO.GetComponent<GUIText> ().text = availableShots.ToString ();
			ballClone = Instantiate (ball, ballPos, transform.rotation);
			// Arrow at x=2 turns the impulse into (0, 28, 42); at x=-2 it becomes (0, 24, 38).
			throwSpeed.y += arrow.transform.position.x;
			throwSpeed.z += arrow.transform.position.x;
	
			ballClone.GetComponent<Rigidbody> ().AddForce (throwSpeed, ForceMode.Impulse);
			GetComponent<AudioSource> ().Play ();
		}

		if (ballClone != null) {
			if (ballClone.transform.position.y < -16.0f) {
				Destroy (ballClone);
				thrown = false;
				throwSpeed = new Vector3(0.0f, 26.0f, 40.0f);
				if (availableShots == 0) {
					arrow.GetComponent<Renderer> ().enabled = false;
					Instantiate(gameOver, new Vector3(0.31f, 0.2f, 0.0f), transform.rotation);
					Invoke ("endOfGame", 2);
				}
			}
		}
	}

	/// <summary>
	/// Overwrites the file, since append is false, with the score on one line.
	/// </summary>
	static void WriteToFile(int score) {
		string path = "Assets/Resources.score.txt";
		StreamWriter writer = new StreamWriter(path, false);
		writer.WriteLine(score);
		writer.Close();
	}

	private int ReadFile(string path) {
		StreamReader sr = new StreamReader (path);
		string fileContents = sr.ReadLine ();
		Debug.Log (fileContents);
		sr.Close ();
		// Convert.ToInt32 gives 0 for an empty file's null line and throws on non-numeric text.
		return System.Convert.ToInt32 (fileContents);
	}

	void endOfGame() {
		Debug.Log ("Game over");
		Application.Quit ();
	}
}
