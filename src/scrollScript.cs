using UnityEngine;

public class scrollScript : MonoBehaviour
{
    // Start is called before the first frame update
    public float speed;
    Vector2 offset; 
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
         // The offset grows with Time.time: speed 0.5 at 3 s gives (1.5, 1).
         offset = new Vector2(Time.time * speed, 1);
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
