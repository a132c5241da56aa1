/*
 * Shows an intro canvas until the player presses any key, then speeds up its animation. A static
 * flag keeps the intro hidden when the menu scene loads again later in the same process.
 */
using UnityEngine;

public class Menu_Manager : MonoBehaviour {

	public static bool intro=false;
    
    public GameObject Canvas_Intro ;
	
    void Start () {
        if(Canvas_Intro)
        {
            if (!intro)
            {
                Canvas_Intro.SetActive(true);
            }
            else
            {
                Canvas_Intro.SetActive(false);
            }
        }


    }
    void Update()
    {
        if (!intro)
        {          
          
                if (Input.anyKey)
                {
                    if(Canvas_Intro)
                    {
                        
                        // Needs an Animator on Canvas_Intro that has a float parameter named
                        // speedMultiplier.
                        Canvas_Intro.GetComponent<Animator>().SetFloat("speedMultiplier", 5f);
                    }
                    intro = true;
                }
            
        }
    }

}
