/*
 * Holds the running score, a per-stage score and the best score per name for the session, reached
 * through a lazily created singleton that survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreManager : MonoBehaviour {
	
	private static ScoreManager instance;
	private int Score;
	private int stageScore;
	private Dictionary<string,int> HighScores = new Dictionary<string,int>();
	
	/// <summary>
	/// The first instance becomes the singleton; each Awake zeroes both scores and keeps the
	/// GameObject across scene loads.
	/// </summary>
	private void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
		else if(instance != null && instance != this)
		{
			Destroy(gameObject);
		}
		
		Score = 0;
		stageScore = 0;
		
		LoadHighScore();
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ResetScore()
	{
		Score = 0;
		stageScore = 0;
	}
	
	#region Score Object
	/// <summary>
	/// Adding the component runs its Awake, which sets instance, so the newly created object is
	/// returned.
	/// </summary>
	public static ScoreManager Instance()
	{
		if(instance == null)
		{
			GameObject obj = new GameObject("ScoreManager");
			obj.AddComponent<ScoreManager>();
		}
		
		return instance;
	}
	
	public int GetStageScore()
	{
		return stageScore;
	}

	public void AddStageScore(int s)
	{
		stageScore += s;
	}
	
	public void SetStageScore(int s)
	{
		stageScore = s;
	}
	
	public int GetScore()
	{
		return Score;
	}

	public void AddScore(int _s)
	{
		Score += _s;
	}
	
	public void SetScore(int s)
	{
		Score = s;
	}

	public void LoadHighScore()
	{
	}
	
	public int GetHighScore(string s)
	{
		// A name with no recorded score has a high score of 0.
		int score;
		HighScores.TryGetValue(s, out score);
		return score;
	}
	
	/// <summary>
	/// Keeps the higher value: a new name is stored, and a known name is replaced only by a larger
	/// score.
	/// </summary>
	public void SetHighScore(string s, int score)
	{
		if(!HighScores.ContainsKey(s) || HighScores[s] < score)
		{
			HighScores[s] = score;
		}
	}
	
	#endregion
	
}
