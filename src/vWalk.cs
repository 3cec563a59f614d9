using UnityEngine;

public class vWalk : MonoBehaviour
{
    // Start is called before the first frame update
    public float Speed;
    public UIscoreAndPick sp;
    void Start()
    {	
    	// Needs an object tagged UIscore in the scene.
    	sp = GameObject.FindWithTag("UIscore").GetComponent<UIscoreAndPick>();
        
    }

    // Update is called once per frame
    void Update()
    {
    	// Moves along its own x axis at Speed units per second; each bullet hit adds 2.
    	transform.Translate(new Vector3(1,0,0) * Speed * Time.deltaTime);
    }


    void OnBecameInvisible(){
    	Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other){
        if(other.gameObject.tag =="bullet"){
           Destroy(other.gameObject);
           Speed += 2;
           sp.Vicesigaw.Play();
        }
    }
}
