/*
 * Checks the previously selected challenges and then saves coins. Each challenge's validation
 * delegate runs after the difficulty is set from that challenge's reward. Each challenge that
 * passes starts a coroutine on chList to select a replacement by its full id.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ChallengeValidation : MonoBehaviour
{
    public ChallengeList chList;
    private object selectedChallenges;
    private bool coinsSaved;

    public virtual void Awake() => coinsSaved = false;

    public virtual void ValidateChallenges()
    {
        chList.CloneOldSelected();
        selectedChallenges = chList.GetOldSelected();
        
        int i = 0;
        IEnumerator iterator = UnityRuntimeServices.GetEnumerator(selectedChallenges);
        while (iterator.MoveNext())
        {
            Challenge ch;
            {
                object current = iterator.Current;
                if (!(current is Challenge))
                    current = RuntimeServices.Coerce(current, typeof(Challenge));
                ch = (Challenge) current;
            }

            // The delegate is fetched here but only invoked after SetDifficulty, so it runs under
            // this challenge's reward.
            System.Func<bool> validation = ch.getValidation();
            UnityRuntimeServices.Update(iterator, ch);
            ChallengesValidations.SetDifficulty(ch.reward);
            UnityRuntimeServices.Update(iterator, ch);

            if (validation())
            {
                coinsSaved = true;
                StartCoroutine_Auto(chList.SelectNewChallenge(ch.getFullId()));
                UnityRuntimeServices.Update(iterator, ch);
                i++;
            }
        }

        // coinsSaved is reset only in Awake, so SaveCoins runs at most once per Awake, and only if
        // no challenge has passed before then; every other call uses SaveCoinsAfterChallenges.
        if (!coinsSaved)
        {
            coinsSaved = true;
            chList.SaveCoins();
        }
        else
            chList.SaveCoinsAfterChallenges();
    }
}
