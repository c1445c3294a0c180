/*
 * When an object tagged SuperBall enters this trigger, plays FireBull, spawns StonePartical at
 * this position and destroys both objects.
 */
using UnityEngine; 

public class superball : MonoBehaviour 
{
 

    public GameObject StonePartical;
    AudioSource audio;

    public AudioClip FireBull;  
 void Start () 
 {
        // Needs a scene object named SoundSettings with an AudioSource.
        audio = GameObject.Find("SoundSettings").GetComponent<AudioSource>();
    }
 
    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "SuperBall")
        {
            audio.PlayOneShot(FireBull, 0.8f);
            Destroy(this.gameObject);
            Instantiate(StonePartical, transform.position, Quaternion.identity);
            Destroy(col.gameObject);
        
        }
       
    }
} 
