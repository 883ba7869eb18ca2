using UnityEngine;
using UnityEngine.UI;


    public class SoldierMorale : MonoBehaviour
    {
        public SCORE score;
        // Start is called before the first frame update
        void Start()
        {
            // Finds the morale holder by the object name "Image"; renaming that object breaks this
            // lookup.
            score = GameObject.Find("Image").GetComponent<SCORE>();
        }

        // Update is called once per frame
        void Update()
        {
            // Same threshold where the bar turns red.
            if (score.morale < 25)
            {
                this.gameObject.GetComponent<Animator>().SetBool("moraleLow", true);
            }
            else
            {
                this.gameObject.GetComponent<Animator>().SetBool("moraleLow", false);
            }
        }
    }
