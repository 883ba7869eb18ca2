/*
 * Moves a prompt along its local up axis at a speed that rises with the score, and scores it when
 * the matching key is pressed over its instrument zone. Update appends each new Q, W, E or R press
 * to pressed. FixedUpdate moves those presses into held and clears pressed, so OnTriggerStay2D
 * sees each press for one physics step. A match plays that instrument, destroys the prompt and
 * adds 5 morale and 10 score. Touching a Finish zone destroys the prompt and costs morale.
 */
using UnityEngine;

public class SoundPromptScript : MonoBehaviour
{
    public AudioSource Bagpipe;
    public AudioSource Drum;
    public AudioSource Cymbal;
    public AudioSource Horn;
    public SCORE score;
    private int speed;
    private string pressed = "", held = "";
    // Start is called before the first frame update
    void Start()
    {
        score = GameObject.Find("Image").GetComponent<SCORE>();
        
        Bagpipe = GameObject.Find("Bagpipes").GetComponent<AudioSource>();
        Drum = GameObject.Find("Drum").GetComponent<AudioSource>();
        Cymbal = GameObject.Find("Cymbals").GetComponent<AudioSource>();
        Horn = GameObject.Find("Horn").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Integer division means speed rises only once per 50 points, so score 120 gives 10 + 2 =
        // 12.
        speed = 10+(score.score / 50 );
        this.gameObject.GetComponent<Rigidbody2D>().velocity = transform.up * speed;
        foreach (KeyCode key in new[] { KeyCode.Q, KeyCode.W, KeyCode.E, KeyCode.R })
            if (Input.GetKeyDown(key)) pressed += key;
    }

    void FixedUpdate()
    {
        held = pressed;
        pressed = "";
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Finish")
        {
            Destroy(this.gameObject);
            // The integer overload of Random.Range excludes its upper bound, so the loss is 5 to
            // 14.
            score.morale -= Random.Range(5, 15);
        }
        // A hit only counts on the first physics step after the key goes down while the prompt
        // overlaps the matching zone; holding the key does nothing.
        if (other.tag == "Bagpipes" && held.Contains("Q"))
        {
            Bagpipe.Play();
            Destroy(this.gameObject);
            score.morale += 5;
            score.score += 10;
        }
        if (other.tag == "Drum" && held.Contains("R"))
        {
            Drum.Play();
            Destroy(this.gameObject);
            score.morale += 5;
            score.score += 10;
        }
        if (other.tag == "Cymbals" && held.Contains("E"))
        {
            Cymbal.Play();
            Destroy(this.gameObject);
            score.morale += 5;
            score.score += 10;
        }
        if (other.tag == "Horn" && held.Contains("W"))
        {
            Horn.Play();
            Destroy(this.gameObject);
            score.morale += 5;
            score.score += 10;
        }
    }
}
