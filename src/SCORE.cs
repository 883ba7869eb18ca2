/*
 * Each frame, morale drives a bar's fill and colour and the score is written to a text element.
 * Morale is clamped to its maximum first, and reaching zero or below reloads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SCORE : MonoBehaviour
{
    private float fill;
    public Image bar;
    public Text txt;
    public float maxMorale = 100f;
    public float morale;
    public int score;
    // Start is called before the first frame update
    void Start()
    {
        morale = 50f;
    }

    // Update is called once per frame
    void Update()
    {
        updateBar();
        txt.text = score.ToString();
    }

    void updateBar()
    {
        if (morale > maxMorale)
        {
            morale = maxMorale;
        }

        if (morale < 25)
        {
            bar.color = Color.red;
        }else if (morale >= 25 && morale <= 75)
        {
            bar.color = Color.yellow;
        }else if (morale >75)
        {
            bar.color = Color.green;
            
        }
        // With maxMorale 100 and morale 30, fill is 0.3 and the bar turns yellow; both 25 and 75
        // also count as yellow.
        fill = morale / maxMorale;
        bar.fillAmount = fill;
        
        if (morale <= 0)
        {
            SceneManager.LoadScene(0);
        }

    }
}
