using UnityEngine; 

public class snowball : MonoBehaviour 
{
 

 void Start () 
 {

 }
 
 // Update is called once per frame 
 void Update () 
 {
   
 } 
 void OnCollisionEnter2D (Collision2D col)
    {
     // Only Water-tagged contacts remove the snowball; other collisions leave it.
     if (col.gameObject.tag == "Water")
        {
         Destroy(this.gameObject);
           }
}
} 
