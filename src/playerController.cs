/*
 * Moves a 2D player left and right and ends the game when it hits an object tagged "enemy". Awake
 * sets the platform flag to true, so keyboard input in Update is skipped. Movement then comes from
 * moveLeft, moveRight and setVelocityZero, which set the Rigidbody2D velocity. Update clamps x
 * every frame, and gameOver freezes time, shows the panel and swaps the sounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerController : MonoBehaviour
{
    
    public float playerspeed;
    Vector3 position;
    Rigidbody2D rb;
    bool currentPlatformAndroid;
    public GameObject panel;
    bool gameover;
    public float maxPos = 7.15f; 
    public UIsounds ss;

    void Awake() {
    	rb = GetComponent<Rigidbody2D>();
    	currentPlatformAndroid = true;
    }

    // Start is called before the first frame update
    void Start()
    {	

    	if(currentPlatformAndroid){
    		Debug.Log("Android");
    	}
    	else{
    		Debug.Log("Windows");
    	}

         position = transform.position;
         gameover = false;
         // Restores normal time, since gameOver leaves timeScale at 0.
         Time.timeScale = 1;
   
    }

    // Update is called once per frame
    void Update()
    {	if(currentPlatformAndroid){
    		
    	}
    	else{
    		position.x += Input.GetAxis("Horizontal") * playerspeed * Time.deltaTime;
             position.x = Mathf.Clamp(position.x, -maxPos, maxPos);
             transform.position = position;
    	}	
         // Re-reads the position after physics has moved the body, so velocity-driven movement is
         // also kept within ±maxPos; for example, x = 7.3 becomes 7.15.
         position = transform.position;
         position.x = Mathf.Clamp(position.x, -maxPos, maxPos);
         transform.position = position;
    }

    void OnCollisionEnter2D(Collision2D col){
    	if(col.gameObject.tag == "enemy"){
             gameOver();
    	}
    }


public void gameOver(){
    	Time.timeScale = 0;

            panel.gameObject.SetActive(true);
            
            ss.playerdie.Play();
            ss.gameSound.Stop();
    }

    public void moveLeft(){
        rb.velocity = new Vector2(-playerspeed, 0);
    }

    public void moveRight(){
    	rb.velocity = new Vector2(playerspeed, 0);
    }

    public void setVelocityZero(){
        rb.velocity = Vector2.zero;
    }
}
