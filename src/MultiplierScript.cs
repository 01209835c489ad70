/*
 * Shows and applies a score multiplier that grows with repeated IncreaseMultiplier calls. When the
 * streak ends, RestartMultiplier adds the extra score earned since the streak began and resets the
 * multiplier to x1.
 */
using UnityEngine;

public class MultiplierScript : MonoBehaviour {

    public DistanceCounter score;

    public float maxMultiplier;
    public float multiplierHopSize;
    public int acumHopSize;
    [HideInInspector]
    public float multiplier;
    int initialAmmount;
    int ammount;

    int acum;
   
    UILabel label;
    UIPlayTween tweener;

    void Start () {
	    label = gameObject.GetComponent<UILabel>();
	    tweener = gameObject.GetComponent<UIPlayTween>();
	    label.alpha = 0f;
	    multiplier = 1f;
	    acum = 0;
	}

	public void IncreaseMultiplier ()
	{
	    acum++;
	    // The score is sampled only while still at x1, so the baseline is the score when the
	    // streak started.
	    if(multiplier == 1f)
	    {
	        initialAmmount = int.Parse(score.GetActualScore());
	    }

        if (multiplier < maxMultiplier && acum >= acumHopSize)
	    {
            multiplier += multiplierHopSize;
            acum = 0;
            tweener.Play(true);
            label.alpha = 255f;
            label.text = "x" + multiplier;
        }
       
	}

    public void RestartMultiplier()
    {
        // Bonus is the rounded gain times the multiplier minus the gain itself: a baseline of 100,
        // a score of 150 and x1.5 give round(75) - 50 = 25 added.
        int ammountFactor = int.Parse(score.GetActualScore()) - initialAmmount;
        ammount = Mathf.RoundToInt(ammountFactor*multiplier);
        ammount -= ammountFactor;
        score.AddScore(ammount);
        multiplier = 1f;
        label.alpha = 0f;
        label.text = "x" + multiplier;
    }

    public void GameOver()
    {
        gameObject.SetActive(false);
    }
}
