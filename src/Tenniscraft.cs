/*
 * Runs a single-screen paddle game on a 640×480 area through a string state machine. The "title"
 * and "winner" screens wait for a key, then after a 120-frame delay move to "game" or back to
 * "title". Update does all per-frame logic in a fixed order: timeouts, input, scoring, paddle
 * tracking, wall and paddle bounces, then ball movement. OnGUI only reads the shared rects, scores
 * and state to draw the current screen. After each point the ball sits at speed zero until Fire1
 * serves it again.
 */
using UnityEngine;

[System.Serializable]
public class Tenniscraft : MonoBehaviour {
	public Texture2D titleScreen;
	public Texture2D courtTex;
	public Texture2D leftWins;
	public Texture2D rightWins;
	public AudioClip ping;
	public AudioClip pong;
	public AudioClip cheer;
	public AudioClip boo;
	public Rect fullscreenRect = new Rect(0, 0, 640, 480);
	public Texture2D paddle;
	
	public string gameState =  "title";
	/// <summary>
	/// Frame countdown: while it is nonzero, further key presses are ignored, so each screen change
	/// happens only once per wait.
	/// </summary>
	public int transitionTimeout;
	
	public Rect playerRect =  new Rect(0, 208, 32, 96);
	public Rect enemyRect = new Rect(608, 208, 32, 96);
	public Rect ballRect = new Rect(312, 232, 16, 16);
	public Texture2D ballTex; 
	
	public int ballDirectionX; // 0 = left, 1 = right
	public int ballDirectionY; // 0 = down, 1 = up
	public int ballSpeed;
	
	public int scoreLeft;
	public int scoreRight;
	
	private int exitTimeout;
	
public void initGame () {
	gameState = "game";
	playerRect =  new Rect(0, 208, 32, 96);
	enemyRect = new Rect(608, 208, 32, 96);
	ballRect = new Rect(312, 232, 16, 16);
	scoreLeft = 0;
	scoreRight = 0;
	ballDirectionX =  (int)Mathf.Round (Random.value);
	ballDirectionY =  (int)Mathf.Round (Random.value);
}
	
public void Update () {
	if (Input.anyKeyDown){
		if (gameState == "title" || gameState == "winner"){
			if (transitionTimeout == 0){
				transitionTimeout = 120;
			}
		}
	}	
	
	if (transitionTimeout > 0){
		transitionTimeout -=1;
		
		if (transitionTimeout == 0){
			if (gameState == "title"){
				initGame();
			} else if (gameState == "winner"){
				gameState = "title";
			}
		}
	}
	
	
	// Holding escape during play re-arms the exit countdown every frame, so the game quits about
	// 120 frames after the key is released, or at once on the title screen.
	if (Input.GetKey("escape")){
		if (gameState != "title")
			exitTimeout = 120;
		else
			Application.Quit();
	}
	
	if (exitTimeout > 0){
		exitTimeout -=1;
		if (exitTimeout == 0){
			Application.Quit();
		}
	}
	
	if (Input.GetAxis("Vertical") > 0 && ballRect.y > 32){
		ballDirectionY = 1;
	}
	if (Input.GetAxis("Vertical") < 0 && ballRect.yMax < 448){
		ballDirectionY = 0;
	}
	
	if (Input.GetButton("Fire1") && ballSpeed == 0 && gameState == "game"){
		ballDirectionY =  (int)Mathf.Round (Random.value);
		// Round(Random.value * 7) gives 0 to 7, so a serve speed is 1 to 8 pixels per frame.
		ballSpeed = (int)(1 + Mathf.Round ( Random.value * 7 ));
	}
	
	
	// scoring 
	if (ballRect.xMax <= 0){
		scoreRight = scoreRight + 1;
		ballDirectionX = 1;
		ballSpeed = 0;
		ballRect = new Rect(312, 232, 16, 16);
		
		// More than 4 means the fifth point ends the match; OnGUI then picks the winner screen by
		// comparing the two scores.
		if (scoreRight > 4){
			gameState = "winner";
			audio.clip = boo;
			audio.Play ();
		}
	}
	
	if (ballRect.x >= 640){
		scoreLeft += 1;
		ballDirectionX = 0;
		ballSpeed = 0;
		ballRect = new Rect(312, 232, 16, 16);
		if (scoreLeft > 4){
			gameState = "winner";
			audio.clip = cheer;
			audio.Play ();
		}
	}
	
	//ai
	if (ballDirectionX == 0 && ballRect.y < playerRect.y){
		playerRect.y = playerRect.y - (1 + Mathf.Floor(ballSpeed * 0.5f));
	}
	else if (ballDirectionX == 0 && ballRect.y > playerRect.yMax){
		playerRect.y = playerRect.y + (1 + Mathf.Floor(ballSpeed * 0.5f));
	}
	else if (ballDirectionX == 1 && ballRect.y < enemyRect.y){
		enemyRect.y = enemyRect.y - (1 + Mathf.Floor(ballSpeed * 0.5f));
	}
	else if (ballDirectionX == 1 && ballRect.y > enemyRect.yMax){
		enemyRect.y = enemyRect.y + (1 + Mathf.Floor(ballSpeed * 0.5f));
	}
	
	// top or bottom wall collision
	if (ballRect.y <= 32 && ballDirectionY == 1){
		ballDirectionY = 0;
		audio.clip = pong;
		audio.Play ();
	}
	if (ballRect.yMax >= 448 && ballDirectionY == 0){
		ballDirectionY = 1;
		audio.clip = pong;
		audio.Play ();
	}
	
	//bounce on paddle
	if ( ballRect.xMax >= 608
		&& 	enemyRect.y <= ballRect.y 
		&& ballRect.y <= enemyRect.yMax
		&& ballDirectionX == 1
		){
		ballDirectionX = 0;
		// Each return adds 2 to the speed, so a serve at 3 becomes 5, then 7, with no upper limit.
		ballSpeed = ballSpeed + 2;
		audio.clip = ping;
		audio.Play ();
	}
	
	//bounce left 
	if ( 	ballRect.x <= 32
		&& 	playerRect.y <= ballRect.y 
		&& ballRect.y <= playerRect.yMax
		&& ballDirectionX == 0
		){
		ballDirectionX = 1;
		ballSpeed = ballSpeed + 2;
		audio.clip = ping;
		audio.Play ();
	}
	
	if (ballDirectionX == 1){
		ballRect.x = ballRect.x + ballSpeed;
	}
	else{
		ballRect.x = ballRect.x - ballSpeed;
	}
	
	// Direction 1 is up, which lowers y because GUI coordinates grow downward.
	if (ballDirectionY == 1){
		ballRect.y = ballRect.y - ballSpeed;
	}
	else{
		ballRect.y = ballRect.y + ballSpeed;
	}
}


public void OnGUI () {
	if (gameState == "title"){
		GUI.DrawTexture(fullscreenRect, titleScreen);
	}
	else if (gameState == "winner"){
		if (scoreLeft > scoreRight){
			GUI.DrawTexture(fullscreenRect, leftWins);
		}
		else{
			GUI.DrawTexture(fullscreenRect, rightWins);
		}
	}
	else if (gameState == "game"){
		GUI.DrawTexture(fullscreenRect, courtTex);
		
		GUI.DrawTexture(playerRect, paddle);
		GUI.DrawTexture(enemyRect, paddle);
		GUI.DrawTexture(ballRect, ballTex);
		
		// Score pips are 24 pixels apart: left ones grow rightward from x 32 and right ones grow
		// leftward from x 584.
		for (int p = 0; p < scoreLeft; p++){
			GUI.DrawTexture(new Rect(32 + 24 * p, 8, 16, 16), ballTex);
		}
		
		for (int q = 0; q < scoreRight; q++){
			GUI.DrawTexture(new Rect(584 - 24 * q, 8, 16, 16), ballTex);
		}
	}
}
}
