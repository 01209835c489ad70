/*
 * Shows the finished run's score, merges it into five ranked high-score slots kept in PlayerPrefs,
 * and adds the run's overtaken count to a stored total. It then messages the main camera to update
 * the score and fetch the leaderboard.
 */
using UnityEngine;

public class RetryMenu : MonoBehaviour
{
		public TextMesh scoreMesh;
		public TextMesh[] top;

		// Use this for initialization
		public virtual void Start ()
		{
				validateSaveActualScore ();
				addOvertaken (RunningEffect.getOvertakenCounter ());

				Camera.main.SendMessage ("UpdateFBScore");
				Camera.main.SendMessage ("GetLeaderboard");
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
	
		}

		public virtual void addRubs (int increase)
		{
				int actualRubs = PlayerPrefs.GetInt ("ks_rubs", 0);
				actualRubs = increase + actualRubs;
				PlayerPrefs.SetInt ("ks_rubs", actualRubs);
		}

		public virtual void addOvertaken (int increase)
		{
				int overtaken = PlayerPrefs.GetInt ("ks_overtaken", 0);
				overtaken = increase + overtaken;
				PlayerPrefs.SetInt ("ks_overtaken", overtaken);
		}

		public virtual void validateSaveActualScore ()
		{
	
				var actualScore = RunningEffect.getScore ();
				scoreMesh.text = "" + actualScore;
	
				// A higher score takes the slot and the displaced value carries on down. For
				// example, slots 90,70,50,-1,-1 and a score of 80 give 90,80,70,50,-1.
				for (var i = 1; i <= 5; i++) {
						var storagedScore = PlayerPrefs.GetFloat ("ks_score_" + i, -1);
			
						if (actualScore > storagedScore) {
								PlayerPrefs.SetFloat ("ks_score_" + i, actualScore);
								actualScore = storagedScore;
						}
				}
		
				showScores ();
		}

		public static float getScore ()
		{
				return RunningEffect.getScore ();
		}

		public virtual void showScores ()
		{
	
				for (var i = 1; i <= 5; i++) {
						var storScore = PlayerPrefs.GetFloat ("ks_score_" + i, -1);
						var toPutScore = "";
						// -1 marks an empty slot and shows as a dash; top needs five entries.
						if (storScore == -1)
								toPutScore = "-";
						else
								toPutScore = "" + storScore;
			
						top [i - 1].text = toPutScore;
				}
	}
}
