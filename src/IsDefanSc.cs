/*
 * Each physics step, shows or hides the first three objects in Defan to match isDefan: at 3 or
 * more all are shown, at 2 the third is hidden, at 1 the second is hidden, and at 0 all are
 * hidden.
 */
using UnityEngine;

public class IsDefanSc : MonoBehaviour
{
    public GameObject[] Defan;
    /// <summary>
    /// Values below zero match no branch, so the objects keep their current state.
    /// </summary>
    public int isDefan;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void FixedUpdate()
    {
        if (isDefan >= 3)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Defan[i].activeSelf == false)
                {
                    Defan[i].SetActive(true);
                }
            }
        }
        else if(isDefan >=2)
        {
            if(Defan[2].activeSelf == true)
            {
                Defan[2].SetActive(false);
            }
        }
        else if (isDefan >= 1)
        {
            if (Defan[1].activeSelf == true)
            {
                Defan[1].SetActive(false);
            }
        }
        else if (isDefan == 0)
        {
            for(int i = 0; i < 3; i++)
            {    
                if (Defan[i].activeSelf == true)
                {
                    Defan[i].SetActive(false);
                }
            }
        }

    }
}
