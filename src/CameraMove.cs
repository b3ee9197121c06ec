/*
 * Pans a camera object and plays its sound effects. Start must run before Update or playSound,
 * because it finds the audio sources on the object and on its children "clickSound", "hitSound"
 * and "moneySound". Each frame Update copies the music and effect volumes from PlayerPrefs onto
 * those sources. While GUIScript.isRunning is true, it moves the camera by one-unit key steps that
 * repeat while a key is held, by right-button mouse drag, or both, keeping the camera inside
 * limits taken from WorldGenerator.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
    private float timeVert;
    private float timeHori;
    /// <summary>
    /// Seconds between repeated key steps; Update recomputes it every frame from camSpeed.
    /// </summary>
    private float timeDelay = 0.2f;
    
    /// <summary>
    /// Mouse position from the previous frame, used for the drag delta; it is refreshed even when
    /// no button is held, so a new drag does not jump.
    /// </summary>
    private float lastX;
    private float lastY;
    
    private AudioSource ASmusic;
    private AudioSource ASsfxClick;
    private AudioSource ASsfxHit;
    private AudioSource ASsfxMoney;
    
    void Start(){
        ASmusic = GetComponent<AudioSource>();
        ASsfxClick = gameObject.transform.FindChild( "clickSound" ).GetComponent<AudioSource>();
        ASsfxHit = gameObject.transform.FindChild( "hitSound" ).GetComponent<AudioSource>();
        ASsfxMoney = gameObject.transform.FindChild( "moneySound" ).GetComponent<AudioSource>();
    }
    
    void Update () {
        ASmusic.volume = PlayerPrefs.GetFloat("musicVol", 0.5f);
        ASsfxClick.volume = PlayerPrefs.GetFloat("sfxVol", 1);
        ASsfxHit.volume = PlayerPrefs.GetFloat("sfxVol", 1);
        ASsfxMoney.volume = PlayerPrefs.GetFloat("sfxVol", 1);
		if(GUIScript.isRunning){
            if(PlayerPrefs.GetInt("camWASD", 1) == 1){

	            float vert = Input.GetAxisRaw("Vertical");
	    	    float hori = Input.GetAxisRaw("Horizontal");
    	    
		        float time = Time.deltaTime;
        
                // camSpeed 100 gives 0.2 s, 200 gives 0.1 s and 50 gives 0.4 s.
                timeDelay = 0.2f / (PlayerPrefs.GetFloat("camSpeed", 100) / 100);

		        // A step happens only once the timer has run out; it then restarts at timeDelay
		        // minus this frame's time, so a held key repeats every timeDelay seconds.
		        if(vert == 1 && timeVert <= 0) {
		            // The upward step is only taken while it ends at or below worldHeight - 3, the
		            // same top limit the mouse drag uses.
		            if((WorldGenerator.worldHeight - 4) >= gameObject.transform.position.y){
		                gameObject.transform.Translate(new Vector3(0, 1, 0));
		                timeVert = timeDelay;
		                timeVert -= time;
						Debug.Log("Camera moved up");
		            }
		        }else if(vert == -1 && timeVert <= 0) {
                    // Stepping down only from 11.5 or above keeps y at 10.5 or more, the same
                    // floor the drag uses.
                    if(11.5 <= gameObject.transform.position.y){
                        gameObject.transform.Translate(new Vector3(0, -1, 0));
                        timeVert = timeDelay;
                        timeVert -= time;
						Debug.Log("Camera moved down");
                    }
                }else if (vert != 0){
    	            timeVert -= time;
                }else{
                	timeVert = 0;
		        }
    	    
		        if(hori == 1 && timeHori <= 0) {
		            // Stepping right only up to worldWidth - 16.5 ends at most at worldWidth -
		            // 15.5, the drag's right limit.
		            if((WorldGenerator.worldWidth - 16.5) >= gameObject.transform.position.x){
		                gameObject.transform.Translate(new Vector3(1, 0, 0));
		                timeHori = timeDelay;
		                timeHori -= time;
						Debug.Log("Camera moved right");
		            }
		        }else if(hori == -1 && timeHori <= 0) {
                    // Stepping left only from 17.5 ends at 16.5 or more, the drag's left limit.
                    if(17.5 <= gameObject.transform.position.x){
                        gameObject.transform.Translate(new Vector3(-1, 0, 0));
                        timeHori = timeDelay;
                        timeHori -= time;
						Debug.Log("Camera moved left");
                    }
                }else if (hori != 0){
    	            timeHori -= time;
                }else{
                	timeHori = 0;
		        }
			}

            if(PlayerPrefs.GetInt("camMouse", 1) == 1){
                float x = Input.mousePosition.x;
                float y = Input.mousePosition.y;
                
                if (Input.GetMouseButton(1)){
                    // The camera moves against the mouse, 0.0275 units per pixel at camSpeed 100;
                    // a 100-pixel drag to the right moves it 2.75 units left.
                    gameObject.transform.Translate(new Vector3((x - lastX) * -((0.0275f * PlayerPrefs.GetFloat("camSpeed", 100) / 100)), 0, 0));
                    gameObject.transform.Translate(new Vector3(0, (y - lastY) * -((0.0275f * PlayerPrefs.GetFloat("camSpeed", 100) / 100)), 0));
                    // Any overshoot past a limit is translated back, which keeps x within [16.5,
                    // worldWidth - 15.5] and y within [10.5, worldHeight - 3].
                    if(gameObject.transform.position.x < 16.5f){
                    	gameObject.transform.Translate(new Vector3((16.5f - gameObject.transform.position.x), 0, 0));
                    }
                    if(gameObject.transform.position.x > WorldGenerator.worldWidth - 15.5f){
                    	gameObject.transform.Translate(new Vector3((-gameObject.transform.position.x + WorldGenerator.worldWidth - 15.5f), 0, 0));
                    }
                    if(gameObject.transform.position.y < 10.5f){
                    	gameObject.transform.Translate(new Vector3(0, (10.5f - gameObject.transform.position.y), 0));
                    }
                    if(gameObject.transform.position.y > WorldGenerator.worldHeight - 3){
                    	gameObject.transform.Translate(new Vector3(0, (-gameObject.transform.position.y + WorldGenerator.worldHeight - 3), 0));
                    }
                }
                
                lastX = x;
                lastY = y;
            }
        }
    }

    /// <summary>
    /// Id 1 plays click, 2 plays hit and 3 plays money; any other id does nothing.
    /// </summary>
    public void playSound(byte id){
        switch (id) {
            case 1:
                ASsfxClick.Play();
                break;
            case 2:
                ASsfxHit.Play();
                break;
            case 3:
                ASsfxMoney.Play();
                break;
        }
    }
} // End of class
